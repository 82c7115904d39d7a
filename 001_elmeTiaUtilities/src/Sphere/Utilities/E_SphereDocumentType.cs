/*
 * Document kinds accepted by AddDocument. Values are numbered from zero in declaration order, so
 * reordering them changes their integers.
 */
namespace elmeTia.Utilities.Sphere.Utilities
{
    /// <summary>
    /// Rodzaje dokumentów tworzonych przez Cl_Sphere.AddDocument.
    /// </summary>
    public enum E_SphereDocumentType
    {
        ZamowienieOdbiorcy,
        ZamowienieDostawcy,
        WydanieZewnetrzne,
        FakturaSprzedazy,
        Paragon,
        ParagonImienny,
        PrzyjecieZewnetrzne,
        PrzyjecieWstepne
    }
}
