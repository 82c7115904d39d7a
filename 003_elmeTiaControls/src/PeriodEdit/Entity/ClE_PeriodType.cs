/*
 * Describes one choice in the period-type lookup: an integer Id used as the lookup's value, plus a
 * Name and a Description for display. The parameterless constructor starts with Id 0 and empty
 * strings rather than null.
 */
namespace elmeTia.Controls.PeriodEdit.Entity
{
    public class ClE_PeriodType
    {
        #region Konstruktory

        public ClE_PeriodType()
        {
            Id = 0;
            Name = string.Empty;
            Description = string.Empty;
        }

        public ClE_PeriodType(int vrpId, string vrpName, string vrpDescription)
        {
            Id = vrpId;
            Name = vrpName;
            Description = vrpDescription;
        }

        #endregion

        #region Pola i właściwości

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        #endregion
    }
}
