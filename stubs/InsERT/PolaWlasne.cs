// Stand-in for the ERP's COM API (namespace InsERT) written for this project: only the members 004 calls.
using System.Linq;

namespace InsERT
{
    /// <summary>
    /// Definicje pól własnych obiektów (po kodzie obiektu ObiektId).
    /// </summary>
    public class PolaWlasneManager
    {
        private readonly Baza vrcBaza;

        internal PolaWlasneManager(Baza vrpBaza)
        {
            vrcBaza = vrpBaza;
        }

        public PoleWlasne Dodaj(int vrpObiektId, string vrpNazwa, bool vrpWymagane)
        {
            PoleWlasne vrlPole = new PoleWlasne { Id = vrcBaza.NowyId(), ObiektId = vrpObiektId, Nazwa = vrpNazwa, Wymagane = vrpWymagane };
            vrcBaza.DefinicjePol.Add(vrlPole);
            return vrlPole;
        }

        public PoleWlasne[] Definicje(int vrpObiektId)
        {
            return vrcBaza.DefinicjePol.Where(vrlPole => vrlPole.ObiektId == vrpObiektId).ToArray();
        }
    }

    public class PoleWlasne
    {
        public int Id { get; internal set; }

        public int ObiektId { get; internal set; }

        public string Nazwa { get; internal set; }

        public bool Wymagane { get; internal set; }
    }
}
