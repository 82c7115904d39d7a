namespace elmeTia.Controls.PeriodEdit.Utilities
{
    /// <summary>
    /// Typ okresu; wartości są identyfikatorami pozycji listy okresów.
    /// </summary>
    public enum E_PeriodType
    {
        NotSelected = 0,
        CurrentDay = 1,
        CurrentWeek = 2,
        CurrentMonth = 3,
        CurrentQuarter = 4,
        CurrentYear = 5,
        Last7Days = 6,
        Last30Days = 7,
        AnyMonth = 8,
        AnyPeriod = 9,
        CurrentFinancialYear = 10,
        NoLimit = 11
    }
}
