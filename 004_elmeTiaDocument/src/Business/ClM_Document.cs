/*
 * Loads documents through the sp_doc_DocumentList stored procedure and fills in their related
 * objects afterwards. Every DocumentLoad overload ends in the one taking a SqlConnection and a
 * Cl_DocumentFilter, which runs the procedure once per type and warehouse pair and maps each row
 * with GetDocumentData. GetPayer, GetRecipient, GetClient and GetWarehouse are separate calls made
 * on documents already loaded, and they depend on the id properties that GetDocumentData set. The
 * payer, recipient and client methods keep a cache that lives only for one call, so documents that
 * share an id cause a single lookup.
 */
namespace elmeTia.Document.Business
{
    using elmeTia.Customer.Business;
    using elmeTia.Customer.Entity;
    using elmeTia.Customer.Utilities;
    using elmeTia.Document.Entity;
    using elmeTia.Document.Utilities;
    using elmeTia.Utilities;
    using elmeTia.Warehouse.Business;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Data;
    using System.Linq;

    /// <summary>Klasa która  pobiera dokument do paragonu</summary>
    public class ClM_Document
    {
        #region Methods

        /// <summary>
        /// Uses an empty Cl_DocumentFilter. The connection must already be open, because the core
        /// overload executes the command without opening it.
        /// </summary>
        public IEnumerable<ClE_Document> DocumentLoad(SqlConnection vrpConnection)
        {
            return DocumentLoad(vrpConnection,new Cl_DocumentFilter());
        }

        public IEnumerable<ClE_Document> DocumentLoad(string vrpConnectionString)
        {
            // This connection is opened here and disposed when the block ends. That is fine
            // because the core overload returns a finished List, not a deferred query.
            using (SqlConnection vlConnection = new SqlConnection(vrpConnectionString))
            {
                vlConnection.Open();
                return DocumentLoad(vlConnection,new Cl_DocumentFilter());
            }
        }

        /// <summary>
        /// Hands off to the filter overload, which takes its connection from Cl_Connection.
        /// </summary>
        public IEnumerable<ClE_Document> DocumentLoad()
        {
            return DocumentLoad(new Cl_DocumentFilter());
        }

        public IEnumerable<ClE_Document> DocumentLoad(Cl_DocumentFilter vrpDocumentFilter)
        {
            // The list is complete before vlConnection is disposed, so the returned documents do not
            // depend on that connection.
            using (Cl_Connection vlConnection = new Cl_Connection())
            {
                return DocumentLoad(vlConnection.GetConnection(),vrpDocumentFilter);
            }
        }
         /// <summary>Public metoda klasy M_Document - która pobiera listę dokumentów za pomocą podanego połączenia</summary>
        /// <param name="vrpConnection">
        /// Parametr typu SqlConnection który zawiera połączenie do bazy danych y potwietdzeniem połączenia otwartego,System.Object</param>
        /// <param name="vrpDocumentFilter">Filtr dokumentów (Id, typy, zakres dat, magazyny),Cl_DocumentFilter</param>
        /// <returns>Zawiera listę dokumentów,Entity.ClE_Document</returns>
         public IEnumerable<ClE_Document> DocumentLoad(SqlConnection vrpConnection, Cl_DocumentFilter vrpDocumentFilter)
        {
             // Rows from every type and warehouse pass are added to this single list in execution
             // order. No duplicates are removed.
             List<ClE_Document> vlList = new List<ClE_Document>();

             ClE_Document vlDocument = null;

            //!Command!//
            SqlCommand vlCommand = new SqlCommand("sp_doc_DocumentList");
            vlCommand.CommandType = CommandType.StoredProcedure;

            //!Parametr_ID!//
            SqlParameter ParID = new SqlParameter("@dok_Id", SqlDbType.Int);
            ParID.Direction = ParameterDirection.Input;

            //!Parametr_Typ!//
            SqlParameter ParType = new SqlParameter("@dok_Type", SqlDbType.Int);
            ParType.Direction = ParameterDirection.Input;

            //!Parametr_DateFrom!//
            SqlParameter ParDateFrom = new SqlParameter("@dok_DateFrom", SqlDbType.DateTime);
            ParDateFrom.Direction = ParameterDirection.Input;

            //!Parametr_DateTo!//
            SqlParameter ParDateTo = new SqlParameter("@dok_DateTo", SqlDbType.DateTime);
            ParDateTo.Direction = ParameterDirection.Input;

            //!Parametr_Warehouse!//
            SqlParameter ParWarehouse = new SqlParameter("@dok_WarehouseId", SqlDbType.Int);
            ParWarehouse.Direction = ParameterDirection.Input;

            vlCommand.Connection = vrpConnection;
            // DocumentId is sent exactly as the filter holds it. Unlike the dates below, it is
            // never replaced by DBNull.
            ParID.Value = vrpDocumentFilter.DocumentId;

            // A missing date is sent as DBNull, so the procedure receives SQL NULL rather than a
            // default DateTime.
            if (vrpDocumentFilter.DateFrom.HasValue == true)
            {
                ParDateFrom.Value = vrpDocumentFilter.DateFrom;
            }
            else
            {
                ParDateFrom.Value = System.DBNull.Value;
            }

            if (vrpDocumentFilter.DateTo.HasValue)
            {
                ParDateTo.Value = vrpDocumentFilter.DateTo;
            }
            else
            {
                ParDateTo.Value = System.DBNull.Value;
            }

            // The parameters are added only once. The loops below change only the values of
            // ParType and ParWarehouse and run the same command again each time.
            vlCommand.Parameters.Add(ParID);
            vlCommand.Parameters.Add(ParType);
            vlCommand.Parameters.Add(ParDateFrom);
            vlCommand.Parameters.Add(ParDateTo);
            vlCommand.Parameters.Add(ParWarehouse);
            

            // One execution runs for each pair of filter type and warehouse. For example, 2 types
            // and 3 warehouses give 6 procedure calls. If Type or Warehouse is empty, nothing runs
            // and an empty list is returned. A row that comes back under several pairs is added
            // several times.
            foreach (E_Type vlDocumentType in vrpDocumentFilter.Type)
            {
                ParType.Value = vlDocumentType;
                foreach (int vlwarehouse in vrpDocumentFilter.Warehouse)
                {
                    ParWarehouse.Value = vlwarehouse;
                    // Only one open reader is allowed per connection. The using block closes each
                    // reader before the next ExecuteReader on the same command.
                    using (SqlDataReader vlReader = vlCommand.ExecuteReader())
                    {
                        while (vlReader.Read())
                        {
                            vlDocument = new ClE_Document();
                            GetDocumentData(vlReader, vlDocument);
                            vlList.Add(vlDocument);
                        }

                        vlReader.Close();
                    }
                }
            }

            return vlList;
        }

         /// <summary>
         /// Wraps the single document in an array so that the batch overload does the work.
         /// </summary>
         public void GetWarehouse(ClE_Document vrpDocument)
         {
            GetWarehouse(new ClE_Document[]{vrpDocument});
         }

         public void GetPayer(ClE_Document vrpDocument)
         {
            GetPayer(new ClE_Document[]{vrpDocument});
         }

         /// <summary>
         /// Resolves PayerId to a customer and caches each customer it finds. For example, with
         /// PayerId values 7, 7, 9, LoadCustomer runs for 7 and 9 only, and the second document
         /// with 7 reuses the cached object. Documents whose PayerId is 0 or less keep their
         /// current Payer.
         /// </summary>
         public void GetPayer(IEnumerable<ClE_Document> vrpDocuments)
         {
             List <ClE_Customer> vlCustomerList= new List<ClE_Customer>();
             foreach (ClE_Document vrlDocument in vrpDocuments)
             {
                 // The cache only ever gets a customer whose id is not yet in it, so
                 // SingleOrDefault here finds at most one match.
                 ClE_Customer vlCustomer = vlCustomerList.SingleOrDefault(vrlItem => vrlItem.Id == vrlDocument.PayerId);

                 if (vlCustomer == null)
                 {
                     if (vrlDocument.PayerId > 0)
                     {
                         // SingleOrDefault throws if the Id filter returns more than one customer.
                         // If it returns none, Payer becomes null and nothing is cached, so a
                         // later document with the same id queries again.
                         vlCustomer = ClM_Customer.LoadCustomer(new Cl_CustomerFilter(){Id=vrlDocument.PayerId}).SingleOrDefault();
                         vrlDocument.Payer = vlCustomer;
                         if (vlCustomer != null) vlCustomerList.Add(vlCustomer);
                     }
                 }
                 else
                 {
                     vrlDocument.Payer = vlCustomer;
                 }
             }
         }

         /// <summary>
         /// Loads the whole warehouse dictionary once per call, over the global connection or
         /// connection string depending on the connection type. Each document is then matched by
         /// WarehouseId.
         /// </summary>
         public void GetWarehouse(IEnumerable<ClE_Document> vrpDocuments)
         {
             IEnumerable<Warehouse.Entity.ClE_Warehouse> vlWarehouseList;
             if (Cl_Connection.ConnectionType == E_ConnectionType.ContinuousConnection)
             {
                 vlWarehouseList = ClM_Warehouse.LoadWarehouseDictionary(Cl_Connection.Connection);
             }
             else
             {
                 vlWarehouseList = ClM_Warehouse.LoadWarehouseDictionary(Cl_Connection.ConnectionString);
             }

             // If the dictionary comes back null, no document is touched.
             if (vlWarehouseList != null)
             {
                 foreach (ClE_Document vrlDocument in vrpDocuments)
                 {
                     // Documents with WarehouseId 0 or less keep their current Warehouse. An id
                     // that is not in the dictionary sets Warehouse to null.
                     if (vrlDocument.WarehouseId > 0)
                     {
                         // If the dictionary holds two warehouses with the same Id,
                         // SingleOrDefault throws.
                         vrlDocument.Warehouse = vlWarehouseList.SingleOrDefault(vrlWarehouse => vrlWarehouse.Id == vrlDocument.WarehouseId);
                     }
                 }
             }
         }

         public void GetRecipient(ClE_Document vrpDocument)
         {
             GetRecipient(new ClE_Document[] { vrpDocument });
         }

         /// <summary>
         /// Works the same way as GetPayer, but uses RecipientId and fills Recipient. The cache is
         /// separate and is discarded when the call ends.
         /// </summary>
         public void GetRecipient(IEnumerable<ClE_Document> vrpDocuments)
         {
             List<ClE_Customer> vlCustomerList = new List<ClE_Customer>();
             foreach (ClE_Document vrlDocument in vrpDocuments)
             {
                 ClE_Customer vlCustomer = vlCustomerList.SingleOrDefault(vrlItem => vrlItem.Id == vrlDocument.RecipientId);

                 if (vlCustomer == null)
                 {
                     if (vrlDocument.RecipientId > 0)
                     {
                         // If no customer is found, Recipient is set to null and the id is not
                         // cached, so every later document with that id triggers another lookup.
                         vlCustomer = ClM_Customer.LoadCustomer(new Cl_CustomerFilter() { Id = vrlDocument.RecipientId }).SingleOrDefault();
                         vrlDocument.Recipient = vlCustomer;
                         if (vlCustomer != null) vlCustomerList.Add(vlCustomer);
                     }
                 }
                 else
                 {
                     vrlDocument.Recipient = vlCustomer;
                 }
             }
         }

        /// <summary>
        /// Works the same way as GetPayer, but uses AddressHistoryId and LoadAddressHistory and
        /// stores the found address history in Client.
        /// </summary>
        public void GetClient(IEnumerable<ClE_Document> vrpDocuments)
         {
             List<ClE_AddresHistory> vlAddressList = new List<ClE_AddresHistory>();
             
             foreach (ClE_Document vrlDocument in vrpDocuments)
             {
                 ClE_AddresHistory vlAddress = vlAddressList.SingleOrDefault(vrlItem => vrlItem.Id == vrlDocument.AddressHistoryId);

                 if (vlAddress == null)
                 {
                     if (vrlDocument.AddressHistoryId>0)
                     {
                         // The first argument is the document's address history id.
                         // SingleOrDefault throws if more than one record comes back.
                         vlAddress = ClM_Customer.LoadAddressHistory(vrlDocument.AddressHistoryId,0).SingleOrDefault();
                         vrlDocument.Client = vlAddress;

                         if (vlAddress != null) vlAddressList.Add(vlAddress);
                     }
                 }
                 else
                 {
                     vrlDocument.Client = vlAddress;
                 }
             }
         }
         /// <summary>
         /// Copies one reader row into the document. A NULL column leaves the matching property at
         /// the value it already has. A missing column name makes the reader indexer throw, and a
         /// value of the wrong type makes the Convert call throw.
         /// </summary>
         private static void GetDocumentData(SqlDataReader vrpReader, ClE_Document vrpDocument)
         {
             //dok_Id 1
             if (vrpReader["dok_Id"] != System.DBNull.Value)
             {
                 vrpDocument.Id = Convert.ToInt32(vrpReader["dok_Id"]);
             }

             //dok_Typ 4
             if (vrpReader["dok_Typ"] != System.DBNull.Value)
             {
                 vrpDocument.Type = Convert.ToInt32(vrpReader["dok_Typ"]);
             }

             //dok_Podtyp 5
             if (vrpReader["dok_Podtyp"] != System.DBNull.Value)
             {
                 vrpDocument.Subtype = Convert.ToInt32(vrpReader["dok_Podtyp"]);
             }

             //dok_MagId 6
             if (vrpReader["dok_MagId"] != System.DBNull.Value)
             {
                 vrpDocument.WarehouseId = Convert.ToInt32(vrpReader["dok_MagId"]);
             }

             //dok_Nr 101
             if (vrpReader["dok_Nr"] != System.DBNull.Value)
             {
                 vrpDocument.Number = Convert.ToInt32(vrpReader["dok_Nr"]);
             }

             //dok_NrPelny 102
             if (vrpReader["dok_NrPelny"] != System.DBNull.Value)
             {
                 vrpDocument.FullNumber = Convert.ToString(vrpReader["dok_NrPelny"]);
             }

             //dok_DoDokId 103
             if (vrpReader["dok_DoDokId"] != System.DBNull.Value)
             {
                 vrpDocument.RelatedDocumentId = Convert.ToInt32(vrpReader["dok_DoDokId"]);
             }

             //dok_DoDokNrPelny 104
             if (vrpReader["dok_DoDokNrPelny"] != System.DBNull.Value)
             {
                 vrpDocument.RelatedDocumentFullNumber = Convert.ToString(vrpReader["dok_DoDokNrPelny"]);
             }

             //dok_PlatnikId 105
             if (vrpReader["dok_PlatnikId"] != System.DBNull.Value)
             {
                 vrpDocument.PayerId = Convert.ToInt32(vrpReader["dok_PlatnikId"]);
             }

             //dok_OdbiorcaId 106
             if (vrpReader["dok_OdbiorcaId"] != System.DBNull.Value)
             {
                 vrpDocument.RecipientId = Convert.ToInt32(vrpReader["dok_OdbiorcaId"]);
             }

             //dok_Wystawil 108
             if (vrpReader["dok_Wystawil"] != System.DBNull.Value)
             {
                 vrpDocument.Issued = Convert.ToString(vrpReader["dok_Wystawil"]);
             }

             //dok_Odebral 109
             if (vrpReader["dok_Odebral"] != System.DBNull.Value)
             {
                 vrpDocument.Received = Convert.ToString(vrpReader["dok_Odebral"]);
             }

             //dok_WartMag 202
             if (vrpReader["dok_WartMag"] != System.DBNull.Value)
             {
                 // The monetary columns are read as decimal, so the amounts are not rounded
                 // through floating point.
                 vrpDocument.WarehouseValue = Convert.ToDecimal(vrpReader["dok_WartMag"]);
             }

             //dok_WartNetto 203
             if (vrpReader["dok_WartNetto"] != System.DBNull.Value)
             {
                 vrpDocument.NetValue = Convert.ToDecimal(vrpReader["dok_WartNetto"]);
             }

             //dok_WartVat 204
             if (vrpReader["dok_WartVat"] != System.DBNull.Value)
             {
                 vrpDocument.VATValue = Convert.ToDecimal(vrpReader["dok_WartVat"]);
             }

             //dok_WartBrutto 205
             if (vrpReader["dok_WartBrutto"] != System.DBNull.Value)
             {
                 vrpDocument.GrossValue = Convert.ToDecimal(vrpReader["dok_WartBrutto"]);
             }

             //dok_Waluta 206
             if (vrpReader["dok_Waluta"] != System.DBNull.Value)
             {
                 vrpDocument.Currency = Convert.ToString(vrpReader["dok_Waluta"]);
             }

             //dok_Uwagi 251
             if (vrpReader["dok_Uwagi"] != System.DBNull.Value)
             {
                 vrpDocument.Notes= Convert.ToString(vrpReader["dok_Uwagi"]);
             }

             //dok_Tytul 256
             if (vrpReader["dok_Tytul"] != System.DBNull.Value)
             {
                 vrpDocument.Title = Convert.ToString(vrpReader["dok_Tytul"]);
             }

             //dok_Status 501
             if (vrpReader["dok_Status"] != System.DBNull.Value)
             {
                 vrpDocument.Status = Convert.ToInt32(vrpReader["dok_Status"]);
             }

             //dok_OdbiorcaAdreshId 804
             if (vrpReader["dok_OdbiorcaAdreshId"] != System.DBNull.Value)
             {
                 vrpDocument.AddressHistoryId = Convert.ToInt32(vrpReader["dok_OdbiorcaAdreshId"]);
             }

             // dok_MscWyst
             if (vrpReader["dok_MscWyst"] != System.DBNull.Value)
             {
                 vrpDocument.City = Convert.ToString(vrpReader["dok_MscWyst"]);
             }

             // dok_DataWyst
             if (vrpReader["dok_DataWyst"] != System.DBNull.Value)
             {
                 // If dok_DataWyst is NULL, Date keeps whatever value a new ClE_Document gives it.
                 vrpDocument.Date = Convert.ToDateTime(vrpReader["dok_DataWyst"]);
             }

             // dok_OdbiorcaAdreshId 804
             if (vrpReader["dok_OdbiorcaAdreshId"] != System.DBNull.Value)
             {
                 vrpDocument.AddressHistoryId = Convert.ToInt32(vrpReader["dok_OdbiorcaAdreshId"]);
             }
         }
         #endregion
    }
}
