/*
 * Wraps one InsERT stocktaking position (IWcPozycja) as I_StocktakingDocumentPosition. Its loosely
 * typed properties are converted to int, decimal or string on every read, and the counted quantity
 * and net price are written straight back to the wrapped object. The factory builds these wrappers
 * when it adds or reads positions. Dispose hands the InsERT object to Cl_Sphere.FreeResources and
 * drops the reference.
 */
using System;
using InsERT;
using elmeTia.SystemInterfaces.ObjectField;
using elmeTia.SystemInterfaces.Stocktaking;

namespace elmeTia.Document.Wrapper.Stocktaking
{
  class Cl_SferaStocktakingDocumentPosition : I_StocktakingDocumentPosition, IDisposable
  {
    /// <summary>
    /// The wrapped InsERT position; it is set in the constructor and cleared by Dispose.
    /// </summary>
    private IWcPozycja vrcInsertStocktakingDocumentPosition;
    /// <summary>
    /// Created on the first read of StocktakingPositionField and reused after that.
    /// </summary>
    private I_ObjectField vrcObjectField;

    public Cl_SferaStocktakingDocumentPosition(IWcPozycja vrpInsertStocktakingDocumentPosition)
    {
      vrcInsertStocktakingDocumentPosition = vrpInsertStocktakingDocumentPosition;
    }

    #region Implementacja I_StocktakingDocumentPosition

    public I_ObjectField StocktakingPositionField
    {
      get
      {
        if (vrcObjectField == null)
        {
          vrcObjectField = new Cl_ObjectFields<IWcPozycja>(InsertStocktakingDocumentPosition);
        }

        return vrcObjectField;
      }
    }

    public int Id
    {
      get
      {
        // Returns 0 instead of throwing when Identyfikator is missing or can't be converted to int.
        var strResult = 0;

        try
        {
          strResult = Convert.ToInt32(vrcInsertStocktakingDocumentPosition.Identyfikator);
        }
        catch (Exception)
        {
        }

        return strResult;
      }
    }

    public int SystemProductId
    {
      // Unlike Id, this lets conversion errors propagate; Convert.ToInt32 turns a null TowarId
      // into 0.
      get { return Convert.ToInt32(vrcInsertStocktakingDocumentPosition.TowarId); }
    }

    public string UoM
    {
      get { return Convert.ToString(vrcInsertStocktakingDocumentPosition.TowarJm); }
    }

    public int No
    {
      get { return Convert.ToInt32(vrcInsertStocktakingDocumentPosition.Lp); }
    }

    /// <summary>
    /// Read-only here: only QuantityOnWarehouse and Price are written back to the InsERT position.
    /// </summary>
    public decimal QuantityByComputer
    {
      get { return Convert.ToDecimal(vrcInsertStocktakingDocumentPosition.StanWgKomputera); }
    }

    public decimal QuantityOnWarehouse
    {
      get { return Convert.ToDecimal(vrcInsertStocktakingDocumentPosition.StanFaktyczny); }
      set { vrcInsertStocktakingDocumentPosition.StanFaktyczny = value; }
    }

    public decimal Price
    {
      get { return Convert.ToDecimal(vrcInsertStocktakingDocumentPosition.CenaNetto); }
      set { vrcInsertStocktakingDocumentPosition.CenaNetto = value; }
    }
    #endregion

    /// <summary>
    /// Exposes the raw InsERT object inside this assembly; StocktakingPositionField builds its
    /// Cl_ObjectFields from it.
    /// </summary>
    internal IWcPozycja InsertStocktakingDocumentPosition
    {
      get { return vrcInsertStocktakingDocumentPosition; }
    }

    #region Implementacja Idisposable
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected void Dispose(bool vrpDisposing)
    {
      // Because the reference is nulled after release, repeated Dispose calls, including the
      // finalizer's, release the object only once.
      if (vrcInsertStocktakingDocumentPosition != null)
      {
        elmeTia.Utilities.Sphere.Cl_Sphere.FreeResources(vrcInsertStocktakingDocumentPosition);
        vrcInsertStocktakingDocumentPosition = null;
      }
    }

    ~Cl_SferaStocktakingDocumentPosition()
    {
      Dispose(false);
    }
    #endregion
  }
}
