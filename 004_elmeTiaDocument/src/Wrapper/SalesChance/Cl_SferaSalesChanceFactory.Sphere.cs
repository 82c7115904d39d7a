namespace elmeTia.Document.Wrapper.SalesChance
{
    public partial class Cl_SferaSalesChanceFactory
    {
        /// <summary>Sesja Sfery tej fabryki.</summary>
        private elmeTia.Utilities.Sphere.Cl_Sphere vrcSfera;
    }
}
