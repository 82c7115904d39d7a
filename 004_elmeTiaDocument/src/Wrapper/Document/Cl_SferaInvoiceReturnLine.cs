using System;
using elmeTia.SystemInterfaces.Document;

namespace elmeTia.Document.Wrapper.Document
{
    /// <summary>
    /// Pozycja korekty faktury (KFS, KFZ); zwalnia obiekt pozycji przy Dispose.
    /// </summary>
    internal class Cl_SferaInvoiceReturnLine : I_DocumentPosition, IDisposable
    {
        public Cl_SferaInvoiceReturnLine(InsERT.SuPozycjaKorekty vrpInsertLine)
        {
            InsertLine = vrpInsertLine;
        }

        /// <summary>Obiekt pozycji korekty Sfery.</summary>
        internal InsERT.SuPozycjaKorekty InsertLine { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool vrpDisposing)
        {
            if (InsertLine != null)
            {
                elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(InsertLine);
                InsertLine = null;
            }
        }

        ~Cl_SferaInvoiceReturnLine()
        {
            Dispose(false);
        }
    }
}
