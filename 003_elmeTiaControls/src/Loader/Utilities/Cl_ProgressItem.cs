namespace elmeTia.Controls.Loader.Utilities
{
    /// <summary>
    /// Próbka postępu: chwila (ticki Stopwatch) i postęp jako ułamek zakresu.
    /// </summary>
    public class Cl_ProgressItem
    {
        public Cl_ProgressItem(long vrpCurrentTicks, float vrpProgress)
        {
            CurrentTicks = vrpCurrentTicks;
            Progress = vrpProgress;
        }

        public long CurrentTicks { get; private set; }

        public float Progress { get; private set; }
    }
}
