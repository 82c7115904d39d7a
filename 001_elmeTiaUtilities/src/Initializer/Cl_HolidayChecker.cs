using System;

namespace elmeTia.Utilities.Initializer
{
    /// <summary>
    /// Okres świąteczny: od 6 grudnia do 6 stycznia.
    /// </summary>
    public class Cl_HolidayChecker
    {
        public bool IsHoliday()
        {
            DateTime vrlToday = DateTime.Today;

            return (vrlToday.Month == 12 && vrlToday.Day >= 6) || (vrlToday.Month == 1 && vrlToday.Day <= 6);
        }
    }
}
