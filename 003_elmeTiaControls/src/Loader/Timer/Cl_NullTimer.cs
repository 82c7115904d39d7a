namespace elmeTia.Controls.Loader.Timer
{
    /// <summary>
    /// Timer, który nic nie robi (brak widoku lub kalkulatora ETA).
    /// </summary>
    public class Cl_NullTimer : I_Timer
    {
        public int Progress { get; set; }

        public void SetBounds(int vrpMinimum, int vrpMaximum)
        {
        }

        public void StartTimer()
        {
        }

        public void Stop()
        {
        }

        public void Dispose()
        {
        }
    }
}
