using System;

namespace elmeTia.Controls.Loader.Timer
{
    /// <summary>
    /// Co takt przekazuje postęp kalkulatorowi ETA i pokazuje pozostały czas w widoku.
    /// </summary>
    public interface I_Timer : IDisposable
    {
        int Progress { get; set; }

        void SetBounds(int vrpMinimum, int vrpMaximum);

        void StartTimer();

        void Stop();
    }
}
