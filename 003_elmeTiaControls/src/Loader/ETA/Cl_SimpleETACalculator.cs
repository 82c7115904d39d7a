/*
 * Estimates remaining time by assuming the rate seen so far continues: elapsed time is scaled by
 * the ratio of remaining to completed progress.
 */
using System;
using elmeTia.Utilities;

namespace elmeTia.Controls.Loader.ETA
{
    public class Cl_SimpleETACalculator : Cl_EtaCalculatorBase, I_ETACalculator 
    {
        public override void Update(int vrpProgress)
        {
            // Stores raw progress. The remaining amount is later taken as maximum minus progress,
            // so the minimum bound is not used.
            Progress = vrpProgress;
        }

        protected override bool DecideWhenETAISAvailable()
        {
            // This guards the division by Progress in CalculateETR.
            return Progress > 0;
        }

        protected override DateTime CaclucateETA()
        {
            return DateTime.Now.Add(ETR);
        }

        protected override TimeSpan CalculateETR()
        {
            // Integer math, multiplied first: 1500 ms at progress 2 with maximum 10 gives 1500 * 8 / 2 = 6000 ms.
            // Progress must be non-zero.
            return TimeSpan.FromMilliseconds(
                vrcTimer.ElapsedMilliseconds * (vrcMaximum - Progress) / Progress
            ).Round(0);
        }
    }
}
