/*
 * Estimates remaining time from a sliding window of progress samples timed by the base class
 * stopwatch. Each Update turns the raw progress into a fraction of the bounds range. It then drops
 * samples older than the allowed duration, keeping at least the minimum count, and queues a new
 * sample. CalculateETR extrapolates linearly between a reference sample and the newest one.
 */
using elmeTia.Controls.Loader.Utilities;
using elmeTia.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace elmeTia.Controls.Loader.ETA
{
    public class Cl_ComplexEtaCalculator : Cl_EtaCalculatorBase
    {
        readonly Queue<Cl_ProgressItem> vrcProgressItemsQueue;

        Cl_ProgressItem vrcCurrent;
        /// <summary>
        /// Reference sample for the rate. It is first the sample queued when the queue was empty,
        /// then each sample evicted by ClearExpired, so it is older than everything still queued.
        /// </summary>
        Cl_ProgressItem vrcOldest;

        protected long vrcMaximumTicks;
        protected int vrcMinimumData;

        /// <param name="minimumData">The minimum number of progress updates required before an estimate becomes available.</param>
        /// <param name="maximumDuration">The maximum number of seconds data should be stored for before being forgotten, starting from the most recent element being stored.</param>        
        public Cl_ComplexEtaCalculator(int minimumData, double maximumDuration)
        {
            this.vrcMinimumData = minimumData;
            // Converts seconds to Stopwatch ticks: 2.5 s with a Frequency of 10,000,000 gives
            // 25,000,000 ticks.
            this.vrcMaximumTicks = (long)(maximumDuration * Stopwatch.Frequency);
            this.vrcProgressItemsQueue = new Queue<Cl_ProgressItem>(minimumData * 2);
        }

        public override void Reset()
        {
            vrcProgressItemsQueue.Clear();
            base.Reset();
        }

        void ClearExpired()
        {
            long vrlcheckTicks = vrcTimer.ElapsedTicks - vrcMaximumTicks;
            // At least vrcMinimumData samples are kept even when all of them have expired, so an
            // available estimate is not lost.
            while (vrcProgressItemsQueue.Count > vrcMinimumData && vrcProgressItemsQueue.Peek().CurrentTicks < vrlcheckTicks)
            {
                vrcOldest = vrcProgressItemsQueue.Dequeue();
            }
        }

        public override void Update(int progress)
        {
            // Progress is not offset by vrcMinimum: progress 30 with bounds 0 and 120 gives 0.25.
            // Equal bounds make this a float division by zero, which gives infinity or NaN rather
            // than an exception.
            float vrlCurrentProgress = (float)progress / (vrcMaximum - vrcMinimum);
            ClearExpired();

            long vrlTicksNow = vrcTimer.ElapsedTicks;

            vrcCurrent = new Cl_ProgressItem(vrlTicksNow, vrlCurrentProgress);
            vrcProgressItemsQueue.Enqueue(vrcCurrent);

            if (vrcProgressItemsQueue.Count == 1)
            {
                vrcOldest = vrcCurrent;
            }
        }

        protected override DateTime CaclucateETA()
        {
            // When ETR is TimeSpan.MaxValue, DateTime.Add throws ArgumentOutOfRangeException, so
            // ETA is usable only once a real estimate exists.
            return DateTime.Now.Add(ETR);
        }

        protected override bool DecideWhenETAISAvailable()
        {
            return vrcProgressItemsQueue.Count >= vrcMinimumData;
        }

        protected override TimeSpan CalculateETR()
        {
            Cl_ProgressItem vrlOldProgressItem = vrcOldest;
            Cl_ProgressItem vrlNewProgressItem = vrcCurrent;

            // No change in progress would divide by zero below, so the estimate is reported as
            // unknown through TimeSpan.MaxValue.
            if (vrcProgressItemsQueue.Count < vrcMinimumData ||
                vrlOldProgressItem.Progress == vrlNewProgressItem.Progress)
            {
                return TimeSpan.MaxValue;
            }
            else
            {
                // p * x - t = 0 
                double vrlEstimatedTicks = ((1 - vrlNewProgressItem.Progress) * (vrlNewProgressItem.CurrentTicks - vrlOldProgressItem.CurrentTicks)) 
                    / (vrlNewProgressItem.Progress - vrlOldProgressItem.Progress);

                // Ticks back to seconds. Example: oldest sample at 0.2 and newest at 0.6 two
                // seconds later give 0.4 × 2 s / 0.4, so 2 s remain.
                return TimeSpan.FromSeconds(vrlEstimatedTicks / Stopwatch.Frequency).Round(0);
            }
        }
    }
}
