// Stand-in for the ERP's COM API (namespace InsERT) written for this project: only the members 004 calls.
using System;

namespace InsERT
{
    public class SzanseSprzedazyManager
    {
        private readonly Baza vrcBaza;

        internal SzanseSprzedazyManager(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
        }

        public SzansaSprzedazy DodajSzanse()
        {
            return new SzansaSprzedazy(vrcBaza) { Oferta = new Oferta { Pozycje = new SuPozycje(vrcBaza, false) } };
        }

        public object WczytajSzanse(int vrpId)
        {
            SzansaSprzedazy vrlSzansa;
            return vrcBaza.Szanse.TryGetValue(vrpId, out vrlSzansa) ? vrlSzansa.Kopia() : null;
        }
    }

    public class SzansaSprzedazy
    {
        private readonly Baza vrcBaza;

        internal SzansaSprzedazy(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
            Identyfikator = 0;
        }

        public object Identyfikator { get; private set; }

        public int Scenariusz { get; set; }

        public int Etap { get; set; }

        public Oferta Oferta { get; internal set; }

        /// <summary>
        /// Saving keeps a copy in session memory only, unlike the ERP, which writes the sales
        /// opportunity to its database.
        /// </summary>
        public void Zapisz()
        {
            if (Convert.ToInt32(Identyfikator) == 0)
            {
                Identyfikator = vrcBaza.NowyId();
            }
            vrcBaza.Szanse[(int)Identyfikator] = Kopia();
        }

        internal SzansaSprzedazy Kopia()
        {
            return new SzansaSprzedazy(vrcBaza)
            {
                Identyfikator = Identyfikator,
                Scenariusz = Scenariusz,
                Etap = Etap,
                Oferta = new Oferta { Pozycje = Oferta.Pozycje.Kopia() }
            };
        }
    }

    public class Oferta
    {
        internal Oferta() { }

        public SuPozycje Pozycje { get; internal set; }
    }
}
