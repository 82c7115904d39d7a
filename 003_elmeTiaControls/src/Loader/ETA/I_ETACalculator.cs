using System;

namespace elmeTia.Controls.Loader.ETA
{
    /// <summary>
    /// Szacuje pozostały czas (ETR) i czas zakończenia (ETA) operacji z postępu w zakresie SetBounds.
    /// </summary>
    public interface I_ETACalculator
    {
        void SetBounds(int vrpMinimum, int vrpMaximum);

        int Progress { get; set; }

        void Start();

        void Reset();

        void Update(int vrpProgress);

        bool ETAIsAvailable { get; }

        TimeSpan ETR { get; }

        DateTime ETA { get; }
    }
}
