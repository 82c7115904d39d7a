/*
 * Pairs a month number with its display name for the month selector. The parameterless constructor
 * starts with Id 0 and an empty name.
 */
namespace elmeTia.Controls.PeriodEdit.Entity
{
    class ClE_Month
    {
        #region Konstruktory

        public ClE_Month()
        {
            Id = 0;
            Name = string.Empty;
        }

        public ClE_Month(int vrpId, string vrpName)
        {
            Id = vrpId;
            Name = vrpName;
        }

        #endregion

        #region Pola i właściwości

        public int Id { get; set; }

        public string Name { get; set; }

        #endregion
    }
}
