// Stand-in for the ERP's COM API (namespace InsERT) written for this project: only the members 004 calls.
using System.Collections.Generic;

namespace InsERT
{
    /// <summary>
    /// Zalogowana sesja Subiekta (w zastępstwie obiektu aplikacji ERP). Trzyma w pamięci to, co program do niej zapisze.
    /// </summary>
    public class Subiekt
    {
        private readonly Baza vrcBaza = new Baza();

        public object MagazynId { get { return vrcBaza.MagazynId; } set { vrcBaza.MagazynId = value; } }

        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManager(vrcBaza); } }

        public SzanseSprzedazyManager SzanseSprzedazyManager { get { return new SzanseSprzedazyManager(vrcBaza); } }

        public InwentaryzacjaManager InwentaryzacjaManager { get { return new InwentaryzacjaManager(vrcBaza); } }

        public PolaWlasneManager PolaWlasneManager { get { return new PolaWlasneManager(vrcBaza); } }
    }

    /// <summary>
    /// Zalogowana sesja Navireo (w zastępstwie obiektu aplikacji ERP).
    /// </summary>
    public class Navireo
    {
        private readonly Baza vrcBaza = new Baza();

        public object MagazynId { get { return vrcBaza.MagazynId; } set { vrcBaza.MagazynId = value; } }

        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManager(vrcBaza); } }

        public SzanseSprzedazyManager SzanseSprzedazyManager { get { return new SzanseSprzedazyManager(vrcBaza); } }

        public InwentaryzacjaManager InwentaryzacjaManager { get { return new InwentaryzacjaManager(vrcBaza); } }

        public PolaWlasneManager PolaWlasneManager { get { return new PolaWlasneManager(vrcBaza); } }
    }

    /// <summary>
    /// Pamięć jednej sesji: zapisane obiekty (kopie z chwili zapisu), definicje pól własnych, bieżący magazyn.
    /// </summary>
    internal sealed class Baza
    {
        private int vrcOstatniId;

        internal object MagazynId = 1;

        internal readonly Dictionary<int, SuDokument> Dokumenty = new Dictionary<int, SuDokument>();

        internal readonly Dictionary<int, SzansaSprzedazy> Szanse = new Dictionary<int, SzansaSprzedazy>();

        internal readonly Dictionary<int, IWcDokument> Inwentaryzacje = new Dictionary<int, IWcDokument>();

        internal readonly List<PoleWlasne> DefinicjePol = new List<PoleWlasne>();

        internal int NowyId()
        {
            return ++vrcOstatniId;
        }
    }
}
