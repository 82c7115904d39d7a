using System;
using elmeTia.Controls.PeriodEdit.Utilities;

namespace elmeTia.Controls.PeriodEdit.View
{
    /// <summary>
    /// Carries the option chosen in Cl_PeriodEdit. It is null when the choice was cleared.
    /// </summary>
    public class PeriodEditValueChangedEventArgs: EventArgs
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="vrpEditValue">Wybrany okres.</param>
        public PeriodEditValueChangedEventArgs(Nullable<int> vrpEditValue)
        {
            EditValue = vrpEditValue;
        }

        /// <summary>
        /// Zdefiniowany okres czasu.
        /// </summary>
        /// <seealso cref="E_PeriodType"/>
        public Nullable<int> EditValue { get; private set; }
    }
}
