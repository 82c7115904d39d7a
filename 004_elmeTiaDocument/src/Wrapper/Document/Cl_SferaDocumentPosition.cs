using System;
using elmeTia.SystemInterfaces.Collection;
using elmeTia.SystemInterfaces.Document;
using elmeTia.SystemInterfaces.OwnField;

namespace elmeTia.Document.Wrapper.Document
{
    /// <summary>
    /// Pozycja dokumentu lub oferty Sfery; zwalnia obiekt pozycji przy Dispose.
    /// </summary>
    internal class Cl_SferaDocumentPosition : I_DocumentPosition, IDisposable
    {
        public Cl_SferaDocumentPosition(InsERT.SuPozycja vrpInsertPosition)
        {
            InsertPosition = vrpInsertPosition;
            OwnFields = new Cl_BaseCollection<I_OwnField>();
        }

        /// <summary>Obiekt pozycji Sfery.</summary>
        internal InsERT.SuPozycja InsertPosition { get; private set; }

        /// <summary>Pola własne pozycji.</summary>
        public Cl_BaseCollection<I_OwnField> OwnFields { get; internal set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool vrpDisposing)
        {
            // Null after freeing, so a second call does nothing.
            if (InsertPosition != null)
            {
                elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(InsertPosition);
                InsertPosition = null;
            }
        }

        ~Cl_SferaDocumentPosition()
        {
            Dispose(false);
        }
    }
}
