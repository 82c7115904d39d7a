/*
 * Wraps InsERT stocktaking documents behind I_StocktakingDocumentFactory. Documents are created
 * through vrcSfera or loaded through its InwentaryzacjaManager, then wrapped in
 * Cl_SferaStocktakingDocument with their positions read into Cl_SferaStocktakingDocumentPosition
 * objects. Showing, saving, deleting and printing are calls on the wrapped InsERT document. Each
 * created or loaded document is recorded in vrcObjectsToDispose, so disposing the factory disposes
 * those documents and then vrcSfera. Temporary InsERT collections and managers go to
 * Cl_Sphere.FreeResources in finally blocks, so they are released even when a call throws.
 */
using System;
using System.Collections.Generic;
using InsERT;
using elmeTia.SystemInterfaces.ObjectField;
using elmeTia.SystemInterfaces.Stocktaking;
using elmeTia.Utilities;

namespace elmeTia.Document.Wrapper.Stocktaking
{
  public partial class Cl_SferaStocktakingDocumentFactory : I_StocktakingDocumentFactory, IDisposable
  {
    /// <summary>
    /// Holds the documents this factory created or loaded; Dispose disposes each of them and then
    /// empties the list.
    /// </summary>
    private readonly ICollection<IDisposable> vrcObjectsToDispose;

    public Cl_SferaStocktakingDocumentFactory()
    {
      vrcObjectsToDispose = new List<IDisposable>();
      // vrcSfera is created only when it is still null, so an existing instance is reused rather
      // than replaced.
      if (vrcSfera == null)
      {
        vrcSfera = new elmeTia.Utilities.Sphere.Cl_Sphere(Cl_ProgramProperties.SystemType);
      }
    }

    #region Implementacja interfejsu I_StocktakingDocumentFactory

    /// <summary>
    /// A warehouse id of 0 or below leaves vrcSfera's current WarehouseID unchanged; see
    /// CreateDocument.
    /// </summary>
    public I_StocktakingDocument CreatePartialStocktakingDocument(int vrpWarehouseId = 0)
    {
      return CreateDocument(vrpWarehouseId);
    }

    public I_StocktakingDocumentPosition AddPositionToPartialStocktakingDocument(I_StocktakingDocument vrpStocktakingDocument, int vrpSystemProductId)
    {
      var strStocktakingDocument = vrpStocktakingDocument as Cl_SferaStocktakingDocument;
      I_StocktakingDocumentPosition strResult;

      if (strStocktakingDocument != null)
      {
        IWcPozycje strPositions = null;

        try
        {
          strPositions = strStocktakingDocument.InsertPartialStocktakingDocument.Pozycje;
          // Dodaj adds the product to the InsERT document's own position collection, and the
          // returned object is wrapped so callers see it as I_StocktakingDocumentPosition.
          var strNewPosition = new Cl_SferaStocktakingDocumentPosition((IWcPozycja)strPositions.Dodaj(vrpSystemProductId));
          // Positions is rebuilt as a new list with the new position appended, so the wrapper's
          // list stays in step with the InsERT collection; for example, a document holding 2
          // positions ends up with 3.
          var strPositionList = new List<I_StocktakingDocumentPosition>(strStocktakingDocument.Positions);

          strPositionList.Add(strNewPosition);
          strStocktakingDocument.Positions = strPositionList;

          strResult = strNewPosition;
        }
        finally
        {
          // Only the collection object is released here; the new position stays referenced by its
          // wrapper.
          elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(strPositions);
          strPositions = null;
        }
      }
      else
      {
        throw new ArgumentException("Dokument musi być typu Cl_SferaStocktakingDocument");
      }

      return strResult;
    }

    public I_StocktakingDocument LoadPartialStocktakingDocument(int vrpPartialStocktakingDocumentId)
    {
      InwentaryzacjaManager strStocktakingManager = null;

      try
      {
        strStocktakingManager = vrcSfera.InwentaryzacjaManager;

        // The document returned by Wczytaj is passed to the object overload for checking and
        // wrapping; the manager is released in finally whether or not that succeeds.
        return LoadPartialStocktakingDocument((object)(IWcDokument)strStocktakingManager.Wczytaj(vrpPartialStocktakingDocumentId));
      }
      finally
      {
        elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(strStocktakingManager);
        strStocktakingManager = null;
      }
    }

    public I_StocktakingDocument LoadPartialStocktakingDocument(object vrpPartialStocktakingDocument)
    {
      // Anything that is not an IWcDokument, including null, is rejected with ArgumentException.
      if (vrpPartialStocktakingDocument is IWcDokument)
      {
        var strPartialStocktakingDocument = new Cl_SferaStocktakingDocument(vrpPartialStocktakingDocument as IWcDokument);

        // A null InsertPartialStocktakingDocument is treated as a missing document, so no
        // positions are read.
        if (strPartialStocktakingDocument.InsertPartialStocktakingDocument == null)
        {
          throw new InvalidOperationException("Dokument nie istnieje");
        }
        
        strPartialStocktakingDocument.Positions = GetPositions(strPartialStocktakingDocument);

        // Loaded documents are tracked like created ones, so disposing the factory also disposes
        // them.
        vrcObjectsToDispose.Add(strPartialStocktakingDocument);

        return strPartialStocktakingDocument;
      }
      else
      {
        throw new ArgumentException("Obniekt musi być typu InsERT.IWcDokument");
      }
    }

    public void ShowPartialStocktakingDocument(int vrpPartialStocktakingDocumentId, bool vrpShowOnly = true)
    {
      // The loaded document is disposed right after Wyswietl returns, so the caller never gets a
      // handle to it.
      var strPartialStocktakingDocument = LoadPartialStocktakingDocument(vrpPartialStocktakingDocumentId) as Cl_SferaStocktakingDocument;

      if (strPartialStocktakingDocument != null)
      {
        strPartialStocktakingDocument.InsertPartialStocktakingDocument.Wyswietl(vrpShowOnly);
        strPartialStocktakingDocument.Dispose();
      }
    }

    public void ShowPartialStocktakingDocument(I_StocktakingDocument vrpPartialStocktakingDocument, bool vrpShowOnly = true)
    {
      var strStocktakingDocument = vrpPartialStocktakingDocument as Cl_SferaStocktakingDocument;

      if (strStocktakingDocument != null)
      {
        strStocktakingDocument.InsertPartialStocktakingDocument.Wyswietl(vrpShowOnly);
      }
      else
      {
        throw new ArgumentException("Dokument musi być typu Cl_SferaStocktakingDocument");
      }
    }

    public void SavePartialStocktakingDocument(I_StocktakingDocument vrpPartialStocktakingDocument)
    {
      var strStocktakingDocument = vrpPartialStocktakingDocument as Cl_SferaStocktakingDocument;

      if (strStocktakingDocument != null)
      {
        strStocktakingDocument.InsertPartialStocktakingDocument.Zapisz();
      }
      else
      {
        throw new ArgumentException("Dokument musi być typu Cl_SferaStocktakingDocument");
      }
    }

    public void DeletePartialStocktakingDocument(I_StocktakingDocument vrpPartialStocktakingDocument)
    {
      var strStocktakingDocument = vrpPartialStocktakingDocument as Cl_SferaStocktakingDocument;

      if (strStocktakingDocument != null)
      {
        strStocktakingDocument.InsertPartialStocktakingDocument.Usun(false);
      }
      else
      {
        throw new ArgumentException("Dokument musi być typu Cl_SferaStocktakingDocument");
      }
    }

    public void PrintPartialStocktakingDocument(I_StocktakingDocument vrpStocktakingDocument, bool vrpShowUI = true)
    {
      var strStocktakingDocument = vrpStocktakingDocument as Cl_SferaStocktakingDocument;

      if (strStocktakingDocument != null)
      {
        strStocktakingDocument.InsertPartialStocktakingDocument.Drukuj(vrpShowUI);
      }
      else
      {
        throw new InvalidOperationException("Dokument musi być typu Cl_SferaStocktakingDocument");
      }
    }
    #endregion

    #region Implementacja interfejsu IDisposable

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes the tracked documents first and vrcSfera last, since created documents come from
    /// vrcSfera.
    /// </summary>
    protected void Dispose(bool vrpDisposing)
    {
      foreach (var vrlObject in vrcObjectsToDispose)
      {
        vrlObject.Dispose();
      }

      vrcObjectsToDispose.Clear();

      if (vrcSfera != null)
      {
        vrcSfera.Dispose();
      }
    }

    ~Cl_SferaStocktakingDocumentFactory()
    {
      Dispose(false);
    }
    #endregion

    private I_StocktakingDocument CreateDocument(int vrpWarehouseId)
    {
      // Only positive ids change the warehouse; for example, 5 sets WarehouseID to 5, while 0
      // keeps whatever warehouse vrcSfera already uses.
      if (vrpWarehouseId > 0)
      {
        vrcSfera.WarehouseID = vrpWarehouseId;
      }

      // The new document is dated DateTime.Today, which is the current date with a zero time part.
      var strDocument = new Cl_SferaStocktakingDocument(vrcSfera.AddPartialStocktakingDocument(DateTime.Today));

      vrcObjectsToDispose.Add(strDocument);

      return strDocument;
    }
    /// <summary>
    /// Reads every position of the InsERT document into wrappers; LoadPartialStocktakingDocument
    /// uses this to fill Positions.
    /// </summary>
    private List<I_StocktakingDocumentPosition> GetPositions(Cl_SferaStocktakingDocument vrpDocument)
    {
      IWcPozycje strPositions = null;
      try
      {
        strPositions = vrpDocument.InsertPartialStocktakingDocument.Pozycje;

        var strResult = new List<I_StocktakingDocumentPosition>();

        // The InsERT collection is indexed from 1 to Liczba inclusive; for example, Liczba 3 reads
        // items 1, 2 and 3, and Liczba 0 gives an empty list.
        for(var strCounter = 1; strCounter <= strPositions.Liczba; strCounter++)
        {
          strResult.Add(new Cl_SferaStocktakingDocumentPosition((IWcPozycja)strPositions[strCounter]));
        }

        return strResult;
      }
      finally
      {
        if (strPositions != null)
        {
          elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(strPositions);
          strPositions = null;
        }
      }
    }
  }
}
