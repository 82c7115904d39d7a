/*
 * Tests Cl_Loader, which runs an action while showing a window titled with the text given to
 * Execute, and the two ETA calculators. The first test reads the window's controls from inside the
 * action through Invoke. It also checks that the window is gone after Execute returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using elmeTia.Controls.Loader.ETA;
using elmeTia.Controls.Loader.Utilities;
using Xunit;

namespace elmeTia.Tests
{
    public class LoaderTests
    {
        [Fact]
        public void LoaderRunsActionShowsProgressAndTextAndClosesItsWindow()
        {
            int vrlShownProgress = -1;
            bool vrlTextShown = false;

            new Cl_Loader(l =>
            {
                // Progress is reported before CreateProgress sets the range; the later value 7 is
                // what the bar is expected to show.
                l.ReportProgress(3);
                l.CreateProgress(0, 10);
                l.ReportProgress(7);
                l.SetText("Krok 7");

                // The window is found among the open forms by the title passed to Execute.
                Form vrlWindow = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Wczytywanie");
                vrlWindow.Invoke(new MethodInvoker(() =>
                {
                    vrlShownProgress = vrlWindow.Controls.OfType<ProgressBar>().Single(p => p.Visible).Value;
                    vrlTextShown = vrlWindow.Controls.Cast<Control>().Any(c => c.Text == "Krok 7");
                }));
            }).Execute("Wczytywanie");

            Assert.Equal(7, vrlShownProgress);
            Assert.True(vrlTextShown);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Wczytywanie");
        }

        [Fact]
        public void LoaderRethrowsTheActionsException()
        {
            InvalidOperationException vrlException = Assert.Throws<InvalidOperationException>(
                () => new Cl_Loader(l => { throw new InvalidOperationException("Błąd zapisu"); }).Execute());

            Assert.Equal("Błąd zapisu", vrlException.Message);
        }

        public static IEnumerable<object[]> Calculators()
        {
            yield return new object[] { new Cl_SimpleETACalculator() };
            // The complex calculator is built with the arguments 2 and 30 and must pass the same
            // checks as the simple one.
            yield return new object[] { new Cl_ComplexEtaCalculator(2, 30) };
        }

        [Theory]
        [MemberData(nameof(Calculators))]
        public void EtaCalculatorEstimatesOnlyAfterProgress(I_ETACalculator vrpCalculator)
        {
            vrpCalculator.SetBounds(0, 10);
            vrpCalculator.Start();

            // With bounds 0 to 10, an update at 0 gives no estimate, while an update at 5 gives
            // one.
            vrpCalculator.Update(0);
            Assert.False(vrpCalculator.ETAIsAvailable);

            vrpCalculator.Update(5);
            Assert.True(vrpCalculator.ETAIsAvailable);
            // The remaining time lies from zero up to one tick below TimeSpan.MaxValue.
            Assert.InRange(vrpCalculator.ETR, TimeSpan.Zero, TimeSpan.MaxValue - TimeSpan.FromTicks(1));
        }
    }
}
