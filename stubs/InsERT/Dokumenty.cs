// Stand-in for the ERP's COM API (namespace InsERT) written for this project: only the members 004 calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace InsERT
{
    public enum SubiektDokumentStatusEnum
    {
        gtaSubiektDokumentStatusWywolany = 1,
        gtaSubiektDokumentStatusOdlozony = 2,
        gtaSubiektDokumentStatusZrealizowany = 3,
        gtaSubiektDokumentStatusZarezerwowany = 4,
        gtaSubiektDokumentStatusBezRezerwacji = 5,
        gtaSubiektDokumentStatusWycofany = 6
    }

    /// <summary>
    /// Tworzy i wczytuje dokumenty. Typ to kod rodzaju dokumentu, ObiektId to kod obiektu (pola własne).
    /// </summary>
    public class SuDokumentyManager
    {
        private readonly Baza vrcBaza;

        internal SuDokumentyManager(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
        }

        public SuDokument DodajFZ() { return Nowy("FZ", 1, 45); }
        public SuDokument DodajFS() { return Nowy("FS", 2, 37); }
        public SuDokument DodajKFZ() { return Nowy("KFZ", 5, 65, true); }
        public SuDokument DodajKFS() { return Nowy("KFS", 6, 61, true); }
        public SuDokument DodajMM() { return Nowy("MM", 9, 51); }
        public SuDokument DodajPZ() { return Nowy("PZ", 10, 55); }
        public SuDokument DodajWZ() { return Nowy("WZ", 11, 11); }
        public SuDokument DodajPW() { return Nowy("PW", 12, 53); }
        public SuDokument DodajRW() { return Nowy("RW", 13, 9); }
        public SuDokument DodajZW() { return Nowy("ZW", 14, 0); }
        public SuDokument DodajZD() { return Nowy("ZD", 15, 25); }
        public SuDokument DodajZK() { return Nowy("ZK", 16, 27); }
        public SuDokument DodajPA() { return Nowy("PA", 21, 31); }
        public SuDokument DodajPAi() { return Nowy("PAi", 21, 35); }
        public SuDokument DodajPZw() { return Nowy("PZw", 10, 69); }

        public SuDokument DodajDokumentDefiniowalny(int vrpDefinicjaId)
        {
            return Nowy("DD" + vrpDefinicjaId, 0, 0);
        }

        public SuDokument WczytajDokument(int vrpId)
        {
            SuDokument vrlDokument;
            return vrcBaza.Dokumenty.TryGetValue(vrpId, out vrlDokument) ? new SuDokument(vrlDokument) : null;
        }

        public object Wczytaj(int vrpId)
        {
            return WczytajDokument(vrpId);
        }

        private SuDokument Nowy(string vrpSymbol, int vrpTyp, int vrpObiektId, bool vrpKorekta = false)
        {
            return new SuDokument(vrcBaza, vrpSymbol, vrpTyp, vrpObiektId, vrpKorekta);
        }
    }

    public class SuDokument
    {
        private readonly Baza vrcBaza;
        private readonly string vrcSymbol;
        private readonly Dictionary<string, object> vrcPola;
        private readonly Dictionary<string, object> vrcPolaWlasne;

        internal SuDokument(Baza vrpBaza, string vrpSymbol, int vrpTyp, int vrpObiektId, bool vrpKorekta)
        {
            vrcBaza = vrpBaza;
            vrcSymbol = vrpSymbol;
            vrcPola = new Dictionary<string, object>();
            vrcPolaWlasne = new Dictionary<string, object>();
            Pozycje = new SuPozycje(vrpBaza, vrpKorekta);
            Typ = vrpTyp;
            Ustaw(vrpObiektId, nameof(ObiektId));
            Identyfikator = 0;
            NumerPelny = string.Empty;
            DataWystawienia = DateTime.Today;
            StatusDokumentu = (int)SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
            AutoPrzeliczanie = true;
            Ustaw(new int[0], nameof(DokumentyZrodlowe));
        }

        /// <summary>Kopia dokumentu (zapis do pamięci sesji i wczytanie z niej).</summary>
        internal SuDokument(SuDokument vrpWzor)
        {
            vrcBaza = vrpWzor.vrcBaza;
            vrcSymbol = vrpWzor.vrcSymbol;
            vrcPola = new Dictionary<string, object>(vrpWzor.vrcPola);
            vrcPolaWlasne = new Dictionary<string, object>(vrpWzor.vrcPolaWlasne);
            Pozycje = vrpWzor.Pozycje.Kopia();
        }

        public object Identyfikator { get { return Daj(); } private set { Ustaw(value); } }
        public object Typ { get { return Daj(); } private set { Ustaw(value); } }
        public int ObiektId { get { return (int)Daj(); } }
        public object NumerPelny { get { return Daj(); } private set { Ustaw(value); } }
        public object DataWystawienia { get { return Daj(); } set { Ustaw(value); } }
        public object KategoriaId { get { return Daj(); } set { Ustaw(value); } }
        public object Wystawil { get { return Daj(); } set { Ustaw(value); } }
        public object Uwagi { get { return Daj(); } set { Ustaw(value); } }
        public object KontrahentId { get { return Daj(); } set { Ustaw(value); } }
        public object OdbiorcaId { get { return Daj(); } set { Ustaw(value); } }
        public object StatusDokumentu { get { return Daj(); } set { Ustaw(value); } }
        public object TerminRealizacji { get { return Daj(); } set { Ustaw(value); } }
        public object MagazynNadawczyId { get { return Daj(); } set { Ustaw(value); } }
        public object MagazynOdbiorczyId { get { return Daj(); } set { Ustaw(value); } }
        public object NumerOryginalny { get { return Daj(); } set { Ustaw(value); } }
        public object WalutaSymbol { get { return Daj(); } set { Ustaw(value); } }
        public object FlagaNazwa { get { return Daj(); } set { Ustaw(value); } }
        public object FlagaKomentarz { get { return Daj(); } set { Ustaw(value); } }
        public bool AutoPrzeliczanie { get { return (bool)Daj(); } set { Ustaw(value); } }
        public int[] DokumentyZrodlowe { get { return (int[])Daj(); } }

        public SuPozycje Pozycje { get; private set; }

        /// <summary>Pole własne po nazwie.</summary>
        public object this[string vrpNazwa]
        {
            get { object vrlWartosc; return vrcPolaWlasne.TryGetValue(vrpNazwa, out vrlWartosc) ? vrlWartosc : null; }
            set { vrcPolaWlasne[vrpNazwa] = value; }
        }

        /// <summary>
        /// Zapisz stores a copy in session memory. On the first save it takes the next session id,
        /// fills MagazynNadawczyId with the session warehouse when it is unset, and numbers the
        /// document as symbol, space, id (an FS saved as id 7 becomes "FS 7"). The ERP instead
        /// writes the document to its database with its own numbering.
        /// </summary>
        public void Zapisz()
        {
            if (Convert.ToInt32(Identyfikator) == 0)
            {
                Identyfikator = vrcBaza.NowyId();
                if (MagazynNadawczyId == null) MagazynNadawczyId = vrcBaza.MagazynId;
                NumerPelny = vrcSymbol + " " + Identyfikator;
            }
            vrcBaza.Dokumenty[(int)Identyfikator] = new SuDokument(this);
        }

        public void ZapiszSymulacja() { }

        /// <summary>
        /// vrpPytaj is ignored and the document is removed at once, unlike the ERP, which asks the
        /// user to confirm when it is true.
        /// </summary>
        public void Usun(bool vrpPytaj)
        {
            vrcBaza.Dokumenty.Remove(Convert.ToInt32(Identyfikator));
        }

        /// <summary>
        /// Zamknij, Wyswietl, Drukuj and Przelicz have empty bodies in this stub, so nothing is
        /// closed, shown, printed or recalculated, unlike the ERP document object, which does each
        /// of these.
        /// </summary>
        public void Zamknij() { }

        public void Wyswietl(bool vrpTylkoDoOdczytu) { }

        public void Drukuj(bool vrpPokazOkno) { }

        public void Przelicz() { }

        /// <summary>Przepisuje pozycje zapisanego dokumentu i dopisuje go do dokumentów źródłowych.</summary>
        public void NaPodstawie(int vrpDokumentId)
        {
            SuDokument vrlWzor = vrcBaza.Dokumenty[vrpDokumentId];
            foreach (SuPozycja vrlPozycja in vrlWzor.Pozycje.vrcLista)
            {
                SuPozycja vrlNowa = (SuPozycja)Pozycje.Dodaj(vrlPozycja.TowarId);
                vrlNowa.IloscJm = vrlPozycja.IloscJm;
                vrlNowa.Jm = vrlPozycja.Jm;
            }
            Ustaw(DokumentyZrodlowe.Concat(new[] { vrpDokumentId }).ToArray(), nameof(DokumentyZrodlowe));
        }

        private object Daj([CallerMemberName] string vrpNazwa = null)
        {
            object vrlWartosc;
            return vrcPola.TryGetValue(vrpNazwa, out vrlWartosc) ? vrlWartosc : null;
        }

        private void Ustaw(object vrpWartosc, [CallerMemberName] string vrpNazwa = null)
        {
            vrcPola[vrpNazwa] = vrpWartosc;
        }
    }

    /// <summary>Pozycje dokumentu lub oferty, numerowane od 1.</summary>
    public class SuPozycje
    {
        private readonly Baza vrcBaza;
        private readonly bool vrcKorekta;
        internal readonly List<SuPozycja> vrcLista = new List<SuPozycja>();

        internal SuPozycje(Baza vrpBaza, bool vrpKorekta)
        {
            vrcBaza = vrpBaza;
            vrcKorekta = vrpKorekta;
        }

        public int Liczba { get { return vrcLista.Count; } }

        public object this[int vrpNumer] { get { return vrcLista[vrpNumer - 1]; } }

        public object Dodaj(int vrpTowarId)
        {
            SuPozycja vrlPozycja = vrcKorekta ? new SuPozycjaKorekty() : new SuPozycja();
            vrlPozycja.Id = vrcBaza.NowyId();
            vrlPozycja.TowarId = vrpTowarId;
            vrlPozycja.vrcPozycje = this;
            vrcLista.Add(vrlPozycja);
            return vrlPozycja;
        }

        internal SuPozycje Kopia()
        {
            SuPozycje vrlKopia = new SuPozycje(vrcBaza, vrcKorekta);
            foreach (SuPozycja vrlPozycja in vrcLista)
            {
                SuPozycja vrlNowa = vrcKorekta ? new SuPozycjaKorekty() : new SuPozycja();
                vrlNowa.Id = vrlPozycja.Id;
                vrlNowa.TowarId = vrlPozycja.TowarId;
                vrlNowa.IloscJm = vrlPozycja.IloscJm;
                vrlNowa.Jm = vrlPozycja.Jm;
                vrlNowa.vrcPolaWlasne = new Dictionary<string, object>(vrlPozycja.vrcPolaWlasne);
                vrlNowa.vrcPozycje = vrlKopia;
                vrlKopia.vrcLista.Add(vrlNowa);
            }
            return vrlKopia;
        }
    }

    public class SuPozycja
    {
        internal SuPozycje vrcPozycje;
        internal Dictionary<string, object> vrcPolaWlasne = new Dictionary<string, object>();

        internal SuPozycja() { }

        public int Id { get; internal set; }

        internal int TowarId { get; set; }

        public object IloscJm { get; set; }

        public object Jm { get; set; }

        /// <summary>Pole własne po nazwie.</summary>
        public object this[string vrpNazwa]
        {
            get { object vrlWartosc; return vrcPolaWlasne.TryGetValue(vrpNazwa, out vrlWartosc) ? vrlWartosc : null; }
            set { vrcPolaWlasne[vrpNazwa] = value; }
        }

        public void Usun()
        {
            vrcPozycje.vrcLista.Remove(this);
        }
    }

    /// <summary>Pozycja korekty (dokumenty KFS, KFZ).</summary>
    public class SuPozycjaKorekty : SuPozycja
    {
        internal SuPozycjaKorekty() { }
    }
}
