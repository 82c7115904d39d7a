namespace elmeTia.Document.Wrapper.Stocktaking
{
    public partial class Cl_SferaStocktakingDocumentFactory
    {
        /// <summary>Sesja Sfery tej fabryki.</summary>
        private elmeTia.Utilities.Sphere.Cl_Sphere vrcSfera;
    }
}
