/*
 * Drives an ETA display from a periodic System.Timers.Timer. The owner sets bounds, starts the
 * timer and keeps Progress current. On each tick the progress is pushed into the calculator and
 * the view's remaining-time text is refreshed, until Stop shows zeros.
 */
using elmeTia.Controls.Loader.ETA;
using elmeTia.Controls.Summary.View;
using System.Timers;

namespace elmeTia.Controls.Loader.Timer
{
    public class Cl_Timer : I_Timer
    {
        readonly I_ETAView vrcView;
        System.Timers.Timer vrcTimer;
        readonly I_ETACalculator vrcETACalculator;

        public Cl_Timer(I_ETAView vrpView, I_ETACalculator vrpETACalculator)
        {
            vrcTimer = new System.Timers.Timer();
            vrcView = vrpView;
            vrcETACalculator = vrpETACalculator;

            // The default interval is one second; the other constructor overrides it in
            // milliseconds.
            vrcTimer.Interval = 1000;
            vrcTimer.Elapsed += new ElapsedEventHandler(vrcTimer_Elapsed);
        }

        public Cl_Timer(I_ETAView vrpView, I_ETACalculator vrpETACalculator, int vrpInterval)
            : this(vrpView, vrpETACalculator)
        {
            vrcTimer.Interval = vrpInterval;
        }

        public void StartTimer()
        {
            vrcTimer.Start();
            // Starting the calculator here restarts its stopwatch, so estimates are measured from
            // this call.
            vrcETACalculator.Start();
        }

        void vrcTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread, since no SynchronizingObject is set. Progress is
            // sampled once per tick.
            vrcETACalculator.Update(this.Progress);
            UpdateView();
        }

        void UpdateView()
        {
            if (vrcETACalculator.ETAIsAvailable)
            {
                // Uses TimeSpan's default format, such as 00:01:05.
                vrcView.TimeLeft = vrcETACalculator.ETR.ToString();
            }
            else
            {
                vrcView.TimeLeft = "Obliczanie...";
            }
        }

        public int Progress { get; set; }

        public void Dispose()
        {
            if (vrcTimer != null)
            {
                vrcTimer.Close();
                vrcTimer.Dispose();
            }
        }


        public void SetBounds(int vrpMinimum, int vrpMaximum)
        {
            vrcETACalculator.SetBounds(vrpMinimum, vrpMaximum);
            vrcView.ShowETAControls();
        }

        public void Stop()
        {
            vrcTimer.Stop();
            vrcView.TimeLeft = "00:00:00";
        }
    }
}
