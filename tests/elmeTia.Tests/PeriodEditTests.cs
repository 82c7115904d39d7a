/*
 * Checks the two period pickers, the general Cl_PeriodEdit and the accounting
 * Cl_PeriodEditAccounting, against ranges the test computes itself from today's date. Expected
 * builds the start and the exclusive end for period types 1 to 7. PeriodTypeGivesRange adds one
 * millisecond to the general picker's end so that both pickers are compared with the same tuple.
 * State reads the five values that the XML round trip must keep, from whichever picker it is
 * given, and StateRoundTripsAsXml saves one control's data and restores it into a fresh control of
 * the same kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using elmeTia.Controls.FormManager.Interface;
using elmeTia.Controls.PeriodEdit.View;
using Xunit;

namespace elmeTia.Tests
{
    public class PeriodEditTests
    {
        /// <summary>
        /// Start and exclusive end of each period type that needs no dialog, for the day the test runs.
        /// </summary>
        private static Tuple<DateTime, DateTime> Expected(int vrpType, DateTime vrpToday)
        {
            // Steps back to Monday. DayOfWeek numbers Sunday 0 to Saturday 6, so (n + 6) % 7 is
            // the number of days since Monday: Wednesday 3 gives 2, and Sunday 0 gives 6.
            DateTime vrlMonday = vrpToday.AddDays(-(((int)vrpToday.DayOfWeek + 6) % 7));
            DateTime vrlMonth = new DateTime(vrpToday.Year, vrpToday.Month, 1);
            // First month of the quarter by integer division. For May (5), (5 - 1) / 3 * 3 + 1 =
            // 4, which is April; for December, 11 / 3 * 3 + 1 = 10.
            DateTime vrlQuarter = new DateTime(vrpToday.Year, (vrpToday.Month - 1) / 3 * 3 + 1, 1);
            switch (vrpType)
            {
                case 1: return Tuple.Create(vrpToday, vrpToday.AddDays(1));
                case 2: return Tuple.Create(vrlMonday, vrlMonday.AddDays(7));
                case 3: return Tuple.Create(vrlMonth, vrlMonth.AddMonths(1));
                case 4: return Tuple.Create(vrlQuarter, vrlQuarter.AddMonths(3));
                case 5: return Tuple.Create(new DateTime(vrpToday.Year, 1, 1), new DateTime(vrpToday.Year + 1, 1, 1));
                // Type 6 is the last seven days including today. The default branch, used here
                // only for type 7, is the last thirty days. Both end at tomorrow's midnight.
                case 6: return Tuple.Create(vrpToday.AddDays(-6), vrpToday.AddDays(1));
                default: return Tuple.Create(vrpToday.AddDays(-29), vrpToday.AddDays(1));
            }
        }

        /// <summary>
        /// The general picker ends a period on its last millisecond, the accounting one on the next
        /// midnight. The general one tells listeners the new option.
        /// </summary>
        [Theory]
        [InlineData(1, false)] [InlineData(2, false)] [InlineData(3, false)] [InlineData(4, false)]
        [InlineData(5, false)] [InlineData(6, false)] [InlineData(7, false)]
        [InlineData(1, true)] [InlineData(2, true)] [InlineData(3, true)] [InlineData(4, true)]
        [InlineData(5, true)] [InlineData(6, true)] [InlineData(7, true)]
        public void PeriodTypeGivesRange(int vrpType, bool vrpAccounting)
        {
            // Today is read once and passed to Expected, so every expected value in one run comes
            // from the same date.
            DateTime vrlToday = DateTime.Today;
            Tuple<DateTime, DateTime> vrlExpected = Expected(vrpType, vrlToday);
            DateTime vrlFrom, vrlTo;

            if (vrpAccounting)
            {
                Cl_PeriodEditAccounting vrlEdit = new Cl_PeriodEditAccounting();
                // The dates, month 1 and year 2000 are passed, but the assertions below expect the
                // range to follow from the type and today alone.
                vrlEdit.SetEditorValues(vrpType, DateTime.MinValue, DateTime.MinValue, 1, 2000);
                vrlFrom = vrlEdit.PeriodFrom;
                vrlTo = vrlEdit.PeriodTo;
            }
            else
            {
                Cl_PeriodEdit vrlEdit = new Cl_PeriodEdit();
                List<int?> vrlEvents = new List<int?>();
                // Collects every option the picker announces during SetEditorValues. Assert.All
                // also passes on an empty list, so it only checks that no other value is
                // announced.
                vrlEdit.PeriodEditValueChanged += (s, e) => vrlEvents.Add(e.EditValue);
                vrlEdit.SetEditorValues(vrpType, DateTime.MinValue, DateTime.MinValue, 1, 2000);
                vrlFrom = vrlEdit.PeriodFrom;
                // One millisecond turns the picker's last-millisecond end into the next midnight,
                // for example 23:59:59.999 into 00:00 of the following day. That matches
                // Expected's exclusive end.
                vrlTo = vrlEdit.PeriodTo.AddMilliseconds(1);
                Assert.Equal(vrpType, vrlEdit.PeriodType);
                Assert.All(vrlEvents, e => Assert.Equal(vrpType, e));
            }

            Assert.Equal(vrlExpected.Item1, vrlFrom);
            Assert.Equal(vrlExpected.Item2, vrlTo);
        }

        /// <summary>
        /// Any editor that is not a Cl_PeriodEdit is cast to Cl_PeriodEditAccounting, and the cast
        /// throws InvalidCastException if it is neither.
        /// </summary>
        private static Tuple<int, DateTime, DateTime, int, int> State(LookUpEdit vrpEdit)
        {
            if (vrpEdit is Cl_PeriodEdit vrlGeneral)
                return Tuple.Create(vrlGeneral.PeriodType, vrlGeneral.PeriodFrom, vrlGeneral.PeriodTo, vrlGeneral.Month, vrlGeneral.Year);
            Cl_PeriodEditAccounting vrlAccounting = (Cl_PeriodEditAccounting)vrpEdit;
            return Tuple.Create(vrlAccounting.PeriodType, vrlAccounting.PeriodFrom, vrlAccounting.PeriodTo, vrlAccounting.Month, vrlAccounting.Year);
        }

        [Fact]
        public void NoLimitGivesWholeDatetimeRange()
        {
            Cl_PeriodEdit vrlEdit = new Cl_PeriodEdit();
            // Type 11 is expected to ignore the dates passed in and to span from 1753-01-01 to
            // 9999-12-30.
            vrlEdit.SetEditorValues(11, DateTime.Today, DateTime.Today, 1, 2000);

            Assert.Equal(new DateTime(1753, 1, 1), vrlEdit.PeriodFrom);
            Assert.Equal(new DateTime(9999, 12, 30), vrlEdit.PeriodTo);
        }

        /// <summary>
        /// Any month and any period keep the saved dates through the XML memento, restored from its text, and the list text
        /// names the chosen month or the days of the period (last day included).
        /// </summary>
        [Theory]
        [InlineData(false, 8, "2024-03-01", "2024-03-31T23:59:59.999", "Marzec 2024")]
        [InlineData(false, 9, "2024-03-01", "2024-03-15T23:59:59.999", "Od 2024-03-01 do 2024-03-15")]
        [InlineData(true, 8, "2024-03-01", "2024-04-01", "Marzec 2024")]
        [InlineData(true, 9, "2024-03-01", "2024-03-16", "Od 2024-03-01 do 2024-03-15")]
        public void StateRoundTripsAsXml(bool vrpAccounting, int vrpType, string vrpFrom, string vrpTo, string vrpText)
        {
            // The accounting cases give an exclusive end (2024-04-01 and 2024-03-16); the general
            // cases give the last millisecond of the same period.
            DateTime vrlFrom = DateTime.Parse(vrpFrom), vrlTo = DateTime.Parse(vrpTo);
            LookUpEdit vrlSource = vrpAccounting ? new Cl_PeriodEditAccounting() : (LookUpEdit)new Cl_PeriodEdit();
            LookUpEdit vrlTarget = vrpAccounting ? new Cl_PeriodEditAccounting() : (LookUpEdit)new Cl_PeriodEdit();
            vrlSource.CreateControl();
            vrlTarget.CreateControl();
            if (vrlSource is Cl_PeriodEdit vrlGeneral) vrlGeneral.SetEditorValues(vrpType, vrlFrom, vrlTo, 3, 2024);
            else ((Cl_PeriodEditAccounting)vrlSource).SetEditorValues(vrpType, vrlFrom, vrlTo, 3, 2024);

            // The saved data is wrapped in a Value element and handed over as XML text, which is
            // the form RestoreControlData takes here.
            XElement vrlSaved = new XElement("Value", ((I_PanelControlData)vrlSource).GetControlData());
            if (vrlTarget is Cl_PeriodEdit vrlRestored) vrlRestored.RestoreControlData(vrlSaved.ToString());
            else ((Cl_PeriodEditAccounting)vrlTarget).RestoreControlData(vrlSaved.ToString());

            Assert.Equal(Tuple.Create(vrpType, vrlFrom, vrlTo, 3, 2024), State(vrlTarget));
            // The ISO dates in the expected text are swapped for the current culture's short
            // dates; the month-name cases contain neither date, so their text stays as written.
            Assert.Equal(vrpText.Replace("2024-03-01", vrlFrom.ToShortDateString()).Replace("2024-03-15", new DateTime(2024, 3, 15).ToShortDateString()), vrlTarget.Text);
        }
    }
}
