/*
 * Holds the shared state for ETA calculators: bounds, a reported progress and a stopwatch. ETR,
 * ETA and ETAIsAvailable are recomputed through the abstract hooks on every read.
 */
using System;
using System.Diagnostics;
using elmeTia.Utilities;

namespace elmeTia.Controls.Loader.ETA
{
    public abstract class Cl_EtaCalculatorBase : I_ETACalculator
    {
        protected int vrcMaximum;
        protected int vrcMinimum;
        protected Stopwatch vrcTimer;

        public Cl_EtaCalculatorBase()
        {
            // This stopwatch does not run until Start or Reset, so elapsed time reads zero before
            // then.
            vrcTimer = new Stopwatch();
        }

        public void SetBounds(int vrpMinimum, int vrpMaximum)
        {
            vrcMaximum = vrpMaximum;
            vrcMinimum = vrpMinimum;
        }
        
        public int Progress { get; set; }

        public void Start()
        {
            // Replaces the stopwatch with a new running one instead of restarting the old one.
            vrcTimer = Stopwatch.StartNew();
        }

        public virtual void Reset()
        {
            vrcTimer.Reset();
            vrcTimer.Start();
        }

        public TimeSpan ETR { get { return CalculateETR(); } }
        public DateTime ETA { get { return CaclucateETA(); } }
        public bool ETAIsAvailable { get { return DecideWhenETAISAvailable(); } }

        protected abstract bool DecideWhenETAISAvailable();
        protected abstract DateTime CaclucateETA();
        protected abstract TimeSpan CalculateETR();
        public abstract void Update(int progress);
    }

}
