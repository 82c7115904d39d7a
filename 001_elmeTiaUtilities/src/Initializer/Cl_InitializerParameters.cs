/*
 * Holiday skin switch, kept as a text parameter in tb_par_Parameter.
 */
using elmeTia.Utilities.Parameter;

namespace elmeTia.Utilities.Initializer
{
    /// <summary>
    /// Parametry wyglądu programu.
    /// </summary>
    public class Cl_InitializerParameters : Cl_ParameterBase
    {
        private const string cnsUseHolidaySkins = "UseHolidaySkins";

        public bool UseHolidaySkinsParameter
        {
            // Only the exact text True counts, so a missing parameter, or true in lower case,
            // reads as false.
            get { return this[cnsUseHolidaySkins] == bool.TrueString; }
            set { this[cnsUseHolidaySkins] = value.ToString(); }
        }
    }
}
