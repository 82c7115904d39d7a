/*
 * Wraps an external stocktaking document object behind I_StocktakingDocument, and most properties
 * read or write its fields directly, using Convert to coerce the loosely typed values. Status is
 * translated through a static table that maps enum values to the numeric codes the document
 * stores. A field accessor over the document is built lazily on first use. The wrapper owns the
 * document and its positions: Dispose disposes each position, then passes the document to
 * Cl_Sphere.FreeResources and clears the reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using elmeTia.SystemInterfaces.ObjectField;
using elmeTia.SystemInterfaces.Stocktaking;
using elmeTia.Utilities.Sphere;

namespace elmeTia.Document.Wrapper.Stocktaking
{
	/// <summary>
	/// Sfera implementacja dokumentu.
	/// </summary>
	internal class Cl_SferaStocktakingDocument : I_StocktakingDocument, IDisposable
	{
		/// <summary>
		/// Maps each status to the numeric code stored by the wrapped document; Status searches it
		/// by value, so the codes must stay unique.
		/// </summary>
		private static readonly Dictionary<E_StocktakingDocumentStatus, int> vrsStatusConnector;

		private I_ObjectField vrcObjectField;

		static Cl_SferaStocktakingDocument()
		{
			vrsStatusConnector = new Dictionary<E_StocktakingDocumentStatus, int>();
			vrsStatusConnector.Add(E_StocktakingDocumentStatus.Stocktaking, 1);
			vrsStatusConnector.Add(E_StocktakingDocumentStatus.Finish, 2);
		}

		/// <summary>
		/// Sfera implementacja dokumentu.
		/// </summary>
		public Cl_SferaStocktakingDocument(InsERT.IWcDokument vrpInsertPartialStocktakingDocument)
		{
			InsertPartialStocktakingDocument = vrpInsertPartialStocktakingDocument;
			// Starts as an empty list so that Dispose can always iterate it; code with internal
			// access may replace it later.
			Positions = new List<I_StocktakingDocumentPosition>();
		}

		~Cl_SferaStocktakingDocument()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Cleanup has already run, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool vrpDisposing)
		{
			foreach (I_StocktakingDocumentPosition vrlPosition in Positions)
			{
				vrlPosition.Dispose();
			}
			// Clearing the reference after freeing means a repeated Dispose frees the wrapped
			// document only once.
			if (InsertPartialStocktakingDocument != null)
			{
				Cl_Sphere.FreeResources(InsertPartialStocktakingDocument);
				InsertPartialStocktakingDocument = null;
			}
		}

		public I_ObjectField StocktakingField
		{
			get
			{
				// Built on the first request and then cached, so every call returns the same
				// accessor over the wrapped document.
				if (vrcObjectField == null)
				{
					vrcObjectField = new Cl_ObjectFields<InsERT.IWcDokument>(InsertPartialStocktakingDocument);
				}
				return vrcObjectField;
			}
		}

		/// <summary>
		/// Id.
		/// </summary>
		public int Id
		{
			get
			{
				var vrlId = 0;
				// Any conversion failure is swallowed, and the identifier then reads as 0.
				try
				{
					vrlId = Convert.ToInt32(InsertPartialStocktakingDocument.Identyfikator);
				}
				catch (Exception)
				{
				}
				return vrlId;
			}
		}

		/// <summary>
		/// Data wystawienia.
		/// </summary>
		public DateTime IssueDate
		{
			get { return Convert.ToDateTime(InsertPartialStocktakingDocument.DataWystawienia); }
			set { InsertPartialStocktakingDocument.DataWystawienia = value; }
		}

		/// <summary>
		/// Osoba wystawiajaca.
		/// </summary>
		public string PersonIssuedName
		{
			get { return Convert.ToString(InsertPartialStocktakingDocument.Wystawil); }
			set { InsertPartialStocktakingDocument.Wystawil = value; }
		}

		/// <summary>
		/// Data dokumentu magazynowego.
		/// </summary>
		public DateTime WarehouseDate
		{
			get { return Convert.ToDateTime(InsertPartialStocktakingDocument.DataMagazynowa); }
			set { InsertPartialStocktakingDocument.DataMagazynowa = value; }
		}

		/// <summary>
		/// Uwagi.
		/// </summary>
		public string Remarks
		{
			get { return Convert.ToString(InsertPartialStocktakingDocument.Uwagi); }
			set { InsertPartialStocktakingDocument.Uwagi = value; }
		}

		/// <summary>
		/// Id.
		/// </summary>
		public int WarehouseId
		{
			get { return Convert.ToInt32(InsertPartialStocktakingDocument.MagazynId); }
		}

		/// <summary>
		/// Full document number.
		/// </summary>
		public string FullNumber
		{
			get { return InsertPartialStocktakingDocument.NumerPelny.ToString(); }
		}

		/// <summary>
		/// Status.
		/// </summary>
		public E_StocktakingDocumentStatus Status
		{
			get
			{
				// This is a reverse lookup, so a raw status of 2 yields Finish; a code with no
				// entry in the table makes Single throw InvalidOperationException.
				return vrsStatusConnector.Single(s => s.Value == Convert.ToInt32(InsertPartialStocktakingDocument.Status)).Key;
			}
		}

		/// <summary>
		/// Typ.
		/// </summary>
		public E_StocktakingDocumentType Type { get; internal set; }

		/// <summary>
		/// Pozycje.
		/// </summary>
		public IEnumerable<I_StocktakingDocumentPosition> Positions { get; internal set; }

		internal InsERT.IWcDokument InsertPartialStocktakingDocument { get; private set; }
	}
}
