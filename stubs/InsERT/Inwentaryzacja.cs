// Stand-in for the ERP's COM API (namespace InsERT) written for this project: only the members 004 calls.
using System;
using System.Collections.Generic;

namespace InsERT
{
    public class InwentaryzacjaManager
    {
        private readonly Baza vrcBaza;

        internal InwentaryzacjaManager(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
        }

        /// <summary>Nowa inwentaryzacja częściowa w bieżącym magazynie sesji.</summary>
        public IWcDokument DodajCzesciowa(DateTime vrpData)
        {
            return new WcDokument(vrcBaza)
            {
                DataWystawienia = vrpData,
                DataMagazynowa = vrpData,
                MagazynId = vrcBaza.MagazynId
            };
        }

        public object Wczytaj(int vrpId)
        {
            IWcDokument vrlDokument;
            return vrcBaza.Inwentaryzacje.TryGetValue(vrpId, out vrlDokument) ? ((WcDokument)vrlDokument).Kopia() : null;
        }
    }

    public interface IWcDokument
    {
        object Identyfikator { get; }
        object DataWystawienia { get; set; }
        object Wystawil { get; set; }
        object DataMagazynowa { get; set; }
        object Uwagi { get; set; }
        object MagazynId { get; }
        object NumerPelny { get; }
        object Status { get; }
        IWcPozycje Pozycje { get; }
        void Wyswietl(bool vrpTylkoDoOdczytu);
        void Zapisz();
        void Usun(bool vrpPytaj);
        void Drukuj(bool vrpPokazOkno);
    }

    public interface IWcPozycje
    {
        int Liczba { get; }
        object this[int vrpNumer] { get; }
        object Dodaj(int vrpTowarId);
    }

    public interface IWcPozycja
    {
        object Identyfikator { get; }
        object TowarId { get; }
        object TowarJm { get; }
        object Lp { get; }
        object StanWgKomputera { get; }
        object StanFaktyczny { get; set; }
        object CenaNetto { get; set; }
    }

    internal class WcDokument : IWcDokument
    {
        private readonly Baza vrcBaza;

        internal WcDokument(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
            Identyfikator = 0;
            NumerPelny = string.Empty;
            Status = 1;
            Pozycje = new WcPozycje(vrpBaza);
        }

        public object Identyfikator { get; private set; }
        public object DataWystawienia { get; set; }
        public object Wystawil { get; set; }
        public object DataMagazynowa { get; set; }
        public object Uwagi { get; set; }
        public object MagazynId { get; internal set; }
        public object NumerPelny { get; private set; }
        public object Status { get; private set; }
        public IWcPozycje Pozycje { get; private set; }

        /// <summary>
        /// Wyswietl and Drukuj do nothing in this stub, unlike the ERP, which shows and prints the
        /// stocktaking.
        /// </summary>
        public void Wyswietl(bool vrpTylkoDoOdczytu) { }

        public void Drukuj(bool vrpPokazOkno) { }

        /// <summary>
        /// Status stays 1, and saving only stores a copy in session memory, numbered "IW " plus the
        /// id, instead of in the ERP's database.
        /// </summary>
        public void Zapisz()
        {
            if (Convert.ToInt32(Identyfikator) == 0)
            {
                Identyfikator = vrcBaza.NowyId();
                NumerPelny = "IW " + Identyfikator;
            }
            vrcBaza.Inwentaryzacje[(int)Identyfikator] = Kopia();
        }

        /// <summary>
        /// vrpPytaj is ignored and the stocktaking is removed at once, without the confirmation the
        /// ERP asks for when it is true.
        /// </summary>
        public void Usun(bool vrpPytaj)
        {
            vrcBaza.Inwentaryzacje.Remove(Convert.ToInt32(Identyfikator));
        }

        internal WcDokument Kopia()
        {
            WcPozycje vrlPozycje = new WcPozycje(vrcBaza);
            foreach (WcPozycja vrlPozycja in ((WcPozycje)Pozycje).vrcLista)
            {
                vrlPozycje.vrcLista.Add(new WcPozycja
                {
                    Identyfikator = vrlPozycja.Identyfikator,
                    TowarId = vrlPozycja.TowarId,
                    Lp = vrlPozycja.Lp,
                    StanWgKomputera = vrlPozycja.StanWgKomputera,
                    StanFaktyczny = vrlPozycja.StanFaktyczny,
                    CenaNetto = vrlPozycja.CenaNetto
                });
            }
            return new WcDokument(vrcBaza)
            {
                Identyfikator = Identyfikator,
                DataWystawienia = DataWystawienia,
                Wystawil = Wystawil,
                DataMagazynowa = DataMagazynowa,
                Uwagi = Uwagi,
                MagazynId = MagazynId,
                NumerPelny = NumerPelny,
                Status = Status,
                Pozycje = vrlPozycje
            };
        }
    }

    internal class WcPozycje : IWcPozycje
    {
        private readonly Baza vrcBaza;
        internal readonly List<WcPozycja> vrcLista = new List<WcPozycja>();

        internal WcPozycje(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
        }

        public int Liczba { get { return vrcLista.Count; } }

        public object this[int vrpNumer] { get { return vrcLista[vrpNumer - 1]; } }

        public object Dodaj(int vrpTowarId)
        {
            // StanWgKomputera starts at 0 and TowarJm stays null here, whereas the ERP fills in
            // the product's book stock and unit.
            WcPozycja vrlPozycja = new WcPozycja { Identyfikator = vrcBaza.NowyId(), TowarId = vrpTowarId, Lp = vrcLista.Count + 1, StanWgKomputera = 0m, StanFaktyczny = 0m };
            vrcLista.Add(vrlPozycja);
            return vrlPozycja;
        }
    }

    internal class WcPozycja : IWcPozycja
    {
        public object Identyfikator { get; internal set; }
        public object TowarId { get; internal set; }
        public object TowarJm { get; internal set; }
        public object Lp { get; internal set; }
        public object StanWgKomputera { get; internal set; }
        public object StanFaktyczny { get; set; }
        public object CenaNetto { get; set; }
    }
}
