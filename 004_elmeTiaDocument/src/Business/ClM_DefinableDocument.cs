namespace elmeTia.Document.Business
{
    using System.Data.SqlClient;
    using System.Data;
    using System.Data.Common;
    using System.Collections.Generic;
    using elmeTia.Document.Utilities;
    using System;
    using elmeTia.Document.DefinableDocument.Entity;
    using elmeTia.Utilities;

    /// <summary>Klasa ClM_DefinajbleDocument odpowiedzialna za logike dokumentów</summary>
    public class ClM_DefinableDocument
    {

        #region Methods

        /// <summary>Public metoda klasy M_DefinableDocument - która pobiera połączenie zdefiniowane jako globalne</summary>
        /// <returns>Id dokumentów w obrębie danego podtypu,System.Int32</returns>
        public int GetDefinableDocumentId(string vrpAbbreviation)
        {
            // Dispatches on the global connection mode. In continuous mode the shared connection
            // is reused. Otherwise a connection is built from the connection string for this call
            // alone.
            if (Cl_Connection.ConnectionType == E_ConnectionType.ContinuousConnection)
            {
                return GetDefinableDocumentId(Cl_Connection.Connection, vrpAbbreviation);
            }
            else
            {
                return GetDefinableDocumentId(Cl_Connection.ConnectionString, vrpAbbreviation);
            }
        }

        /// <summary>Public metoda klasy M_DefinableDocument, która pobiera kolejne wartości dla poszczególnych dokumentów</summary>
        /// <param name="vrpConnection">
        /// Obiekt typu SqlConnection który zawiera połączenie do bazy danych. Obiekt OBOWIĄZKOWY jeżeli parametr <paramref name="vrpAbbreviation"/> ma wartość nie zerową lub nieNullową,System.Object</param>
        /// <param name="vrpAbbreviation">Skrócona nazwa (jednoznaczna) dla typu abstrakcyjnego w systemie definiowanym,AB</param>
        /// <returns>Id dokumentów w obrębie danego podtypu,System.Int32</returns>
        public int GetDefinableDocumentId(SqlConnection vrpConnection, string vrpAbbreviation)
        {
            // The caller owns vrpConnection. This overload opens it when it is closed and leaves
            // it open afterwards, so a shared connection stays usable by later calls.
            DbCommand vlCommand = vrpConnection.CreateCommand();
            vlCommand.CommandText = "select dbo.fn_doc_GetDefinableDocumentId(@abbreviation)";
            vlCommand.CommandType = CommandType.Text;
            // The abbreviation is sent as a parameter and is never concatenated into the SQL text,
            // so its content cannot change the statement.
            vlCommand.Parameters.Add(new SqlParameter("@abbreviation", vrpAbbreviation));

            if (vlCommand.Connection.State == ConnectionState.Closed)
            {
                vlCommand.Connection.Open();
            }

            // ExecuteScalar returns the first column of the first row. If the function yields SQL
            // NULL, the result is DBNull and Convert.ToInt32 throws InvalidCastException. A null
            // reference, from no row at all, would convert to 0.
            return Convert.ToInt32(vlCommand.ExecuteScalar());
        }

        /// <summary>Public metoda klasy M_DefinableDocument, która pobiera kolejne wartości dla poszczególnych dokumentów</summary>
        /// <param name="vrpConnectionString">
        /// String z ciągiem połączenia SQLClient. Obiekt OBOWIĄZKOWY jeżeli parametr <paramref name="vrpAbbreviation"/> ma wartość nie zerową lub nieNullową,System.String</param>
        /// <param name="vrpAbbreviation">Skrócona nazwa (jednoznaczna) dla typu abstrakcyjnego w systemie definiowanym,AB</param>
        /// <returns>Id dokumentów w obrębie danego podtypu,System.Int32</returns>
        public int GetDefinableDocumentId(string vrpConnectionString, string vrpAbbreviation)
        {
            int returnValue = 0;

            // This connection lives only for this call. The using block disposes it even when the
            // query throws.
            using (SqlConnection vlConnection = new SqlConnection(vrpConnectionString))
            {
                DbCommand vlCommand = vlConnection.CreateCommand();
                vlCommand.CommandText = "select dbo.fn_doc_GetDefinableDocumentId(@abbreviation)";
                vlCommand.CommandType = CommandType.Text;
                vlCommand.Parameters.Add(new SqlParameter("@abbreviation", vrpAbbreviation));

                // A newly constructed connection is always closed, so this branch always opens it
                // here.
                if (vlCommand.Connection.State == ConnectionState.Closed)
                {
                    vlCommand.Connection.Open();
                }

                // Same conversion rule as the other overload: SQL NULL from the function throws
                // InvalidCastException instead of producing 0.
                returnValue = Convert.ToInt32(vlCommand.ExecuteScalar());
            }

            return returnValue;
        }

        /// <summary>Public metoda klasy M_DefinableDocument - która pobiera definicję dokumentu (lista dokumentów definowalnych) za pomocą podanego połączenia</summary>
        /// <param name="vrpConnection">
        /// Parametr typu SqlConnection który zawiera połączenie do bazy danych y potwietdzeniem połączenia otwartego ,System.Object</param>
        /// <param name="vrpDefinableBaseDocument">
        /// Pobiera typ dokumentu definowalnego w systemie magazyn zawiera:
        ///   <list type="bullet">
        ///     <item>
        ///       <description>NoType,Wartość pusta (dokumenty nie są filtrowane po wartości typu dokumentu)</description>
        ///     </item>
        ///     <item>
        ///       <description>FZK,Przyjęcie</description>
        ///     </item>
        ///     <item>
        ///       <description>WZ,Wydanie</description>
        ///     </item>
        ///     <item>
        ///       <description>PZ,Zwrot</description>
        ///     </item>
        ///     <item>
        ///       <description>RW,Rozchód wewnętrzny</description>
        ///     </item>
        ///     <item>
        ///       <description>PW,Przychód wewnętrzny</description>
        ///     </item>
        ///     <item>
        ///       <description>MM,Przesunięcie międzymagazynowe</description>
        ///     </item>
        ///     <item>
        ///       <description>FS,Faktura sprzedaży</description>
        ///     </item>
        ///     <item>
        ///       <description>KF,Korekta faktury zakupu od</description>
        ///     </item>
        ///   </list>
        /// </param>
        /// <param name="vrpDokId">Filtruj dokumenty tylko o podanym DokId zerowa wartość wyklucza filtrownie po DokId,System.Int32</param>
        /// <returns>Zawiera listę dokumentów definowalnych,Entity.ClE_DefinableDocument</returns>
        public IEnumerable<ClE_DefinableDocument> DocumentDefinableLoad(SqlConnection vrpConnection, E_Type vrpDefinableBaseDocument, int vrpDokId)
        {
            // Entities are gathered into a list so the result is complete before the reader and
            // connection go away. Callers can enumerate it afterwards without a live connection.
            List<ClE_DefinableDocument> vlList = new List<ClE_DefinableDocument>();
            ClE_DefinableDocument vlDocument = null;

            SqlCommand vlCommand = new SqlCommand("sp_doc_DocumentDefinableList");
            vlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter ParID = new SqlParameter("@dd_id", SqlDbType.Int);
            ParID.Direction = ParameterDirection.Input;

            SqlParameter ParType = new SqlParameter("@dd_Type", SqlDbType.Int);
            ParType.Direction = ParameterDirection.Input;

            try
            {
                // This overload never opens the connection. It must already be open, or
                // ExecuteReader throws InvalidOperationException.
                vlCommand.Connection = vrpConnection;
                // Passed through unchanged. Per the parameter description, 0 means no filtering by
                // id.
                ParID.Value = vrpDokId;
                // The enum is sent as its underlying integer because the parameter is typed
                // SqlDbType.Int. E_Type.NoType is what the shorter overloads pass to mean no type
                // filter.
                ParType.Value = vrpDefinableBaseDocument;

                vlCommand.Parameters.Add(ParID);
                vlCommand.Parameters.Add(ParType);

                // The list is only filled while the reader is open. If the procedure fails
                // partway, the exception propagates and no partial list is returned.
                using (SqlDataReader vlReader = vlCommand.ExecuteReader())
                {
                    while (vlReader.Read())
                    {
                        vlDocument = new ClE_DefinableDocument();
                        // One entity per row, in the order the procedure returns them. NULL
                        // columns leave the matching property at its default value.
                        GetDefinableDokument(vlReader, vlDocument);
                        vlList.Add(vlDocument);
                    }

                    vlReader.Close();
                }

                return vlList;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>Public metoda klasy M_DefinableDocument - która pobiera definicję dokumentu (lista dokumentów definowalnych) za pomocą podanego ciągu połączenia</summary>
        /// <param name="vrpConnectionString">String z ciągiem połączenia SQLClient,System.String</param>
        /// <param name="vrpDefinableBaseDocument">
        /// Pobiera typ dokumentu definowalnego w systemie magazyn zawiera:
        ///   <list type="bullet">
        ///     <item>
        ///       <description>NoType,Wartość pusta (dokumenty nie są filtrowane po wartości typu dokumentu)</description>
        ///     </item>
        ///     <item>
        ///       <description>FZK,Przyjęcie</description>
        ///     </item>
        ///     <item>
        ///       <description>WZ,Wydanie</description>
        ///     </item>
        ///     <item>
        ///       <description>PZ,Zwrot</description>
        ///     </item>
        ///     <item>
        ///       <description>RW,Rozchód wewnętrzny</description>
        ///     </item>
        ///     <item>
        ///       <description>PW,Przychód wewnętrzny</description>
        ///     </item>
        ///     <item>
        ///       <description>MM,Przesunięcie międzymagazynowe</description>
        ///     </item>
        ///     <item>
        ///       <description>FS,Faktura sprzedaży</description>
        ///     </item>
        ///     <item>
        ///       <description>KF,Korekta faktury zakupu od</description>
        ///     </item>
        ///     <item>
        ///       <description>FZ,Faktura od</description>
        ///     </item>
        ///     <item>
        ///       <description>KK,Korekta zamówienia wewnętrznego</description>
        ///     </item>
        ///     <item>
        ///       <description>PZK,Zwrot do</description>
        ///     </item>
        ///     <item>
        ///       <description>ZW,Zamówienie wewnętrzne</description>
        ///     </item>
        ///   </list>
        /// </param>
        /// <param name="vrpDokId">Filtruj dokumenty tylko o podanym DokId zerowa wartość wyklucza filtrownie po DokId,System.Int32</param>
        /// <returns>Zawiera listę dokumentów definowalnych,Entity.ClE_DefinableDocument</returns>
        public IEnumerable<ClE_DefinableDocument> DocumentDefinableLoad(string vrpConnectionString, E_Type vrpDefinableBaseDocument, int vrpDokId)
        {
            List<ClE_DefinableDocument> vlList = new List<ClE_DefinableDocument>();
            ClE_DefinableDocument vlDocument = null;

            SqlCommand vlCommand = new SqlCommand("sp_doc_DocumentDefinableList");
            vlCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter ParID = new SqlParameter("@dd_id", SqlDbType.Int);
            ParID.Direction = ParameterDirection.Input;

            SqlParameter ParType = new SqlParameter("@dd_Type", SqlDbType.Int);
            ParType.Direction = ParameterDirection.Input;

            try
            {
                using (SqlConnection vlConnection = new SqlConnection(vrpConnectionString))
                {
                    // The connection is created inside the try so that a failure to open it also
                    // reaches the catch block.
                    vlCommand.Connection = vlConnection;
                    // A fresh connection is always closed, so it is opened explicitly before the
                    // reader is requested.
                    vlCommand.Connection.Open();
                    ParID.Value = vrpDokId;
                    ParType.Value = vrpDefinableBaseDocument;

                    vlCommand.Parameters.Add(ParID);
                    vlCommand.Parameters.Add(ParType);

                    // The list is built fully before the using blocks close the reader and dispose
                    // the connection, so the returned list does not depend on either.
                    using (SqlDataReader vlReader = vlCommand.ExecuteReader())
                    {
                        while (vlReader.Read())
                        {
                            vlDocument = new ClE_DefinableDocument();
                            GetDefinableDokument(vlReader, vlDocument);
                            vlList.Add(vlDocument);
                        }

                        vlReader.Close();
                    }
                }

                return vlList;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (vlCommand.Connection != null && vlCommand.Connection.State == ConnectionState.Open)
                {
                    vlCommand.Connection.Close();
                }
            }
        }

        /// <summary>Public metoda klasy M_DefinableDocument - która pobiera definicję dokumentu (lista dokumentów definowalnych) za pomocą połączenia zdefiniowanego jako globalne</summary>
        /// <param name="vrpDefinableBaseDocument">
        /// Pobiera typ dokumentu definowalnego w systemie magazyn zawiera:
        ///   <list type="bullet">
        ///     <item>
        ///       <description>NoType,Wartość pusta (dokumenty nie są filtrowane po wartości typu dokumentu)</description>
        ///     </item>
        ///     <item>
        ///       <description>FZK,Przyjęcie</description>
        ///     </item>
        ///     <item>
        ///       <description>WZ,Wydanie</description>
        ///     </item>
        ///     <item>
        ///       <description>PZ,Zwrot</description>
        ///     </item>
        ///     <item>
        ///       <description>RW,Rozchód wewnętrzny</description>
        ///     </item>
        ///     <item>
        ///       <description>PW,Przychód wewnętrzny</description>
        ///     </item>
        ///     <item>
        ///       <description>MM,Przesunięcie międzymagazynowe</description>
        ///     </item>
        ///     <item>
        ///       <description>FS,Faktura sprzedaży</description>
        ///     </item>
        ///     <item>
        ///       <description>KF,Korekta faktury zakupu od</description>
        ///     </item>
        ///   </list>
        /// </param>
        /// <returns>Zawiera listę dokumentów definowalnych,Entity.ClE_DefinableDocument</returns>
        public IEnumerable<ClE_DefinableDocument> DocumentDefinableLoad(E_Type vrpDefinableBaseDocument)
        {
            // Fixes the id filter at 0 and keeps the caller's type, then routes by connection mode
            // like the other shortcut overloads.
            if (Cl_Connection.ConnectionType == E_ConnectionType.ContinuousConnection)
            {
                return DocumentDefinableLoad(Cl_Connection.Connection, vrpDefinableBaseDocument, 0);
            }
            else
            {
                return DocumentDefinableLoad(Cl_Connection.ConnectionString, vrpDefinableBaseDocument, 0);
            }
        }

        /// <summary>Public metoda klasy M_DefinableDocument - która pobiera definicję dokumentu (lista dokumentów definowalnych) za pomocą połączenia zdefiniowanego jako globalne</summary>
        /// <param name="vrpDokId">Filtruj dokumenty tylko o podanym DokId zerowa wartość wyklucza filtrownie po DokId,System.Int32</param>
        /// <returns>Zawiera listę dokumentów definowalnych,Entity.ClE_DefinableDocument</returns>
        public IEnumerable<ClE_DefinableDocument> DocumentDefinableLoad(int vrpDokId)
        {
            // Fixes the type filter at E_Type.NoType so that only vrpDokId narrows the result.
            if (Cl_Connection.ConnectionType == E_ConnectionType.ContinuousConnection)
            {
                return DocumentDefinableLoad(Cl_Connection.Connection, E_Type.NoType, vrpDokId);
            }
            else
            {
                return DocumentDefinableLoad(Cl_Connection.ConnectionString, E_Type.NoType, vrpDokId);
            }
        }

        /// <summary>Public metoda klasy M_DefinableDocument - która pobiera definicję dokumentu (lista dokumentów definowalnych) za pomocą połączenia zdefiniowanego jako globalne</summary>
        /// <returns>Zawiera listę dokumentów definowalnych,Entity.ClE_DefinableDocument</returns>
        public IEnumerable<ClE_DefinableDocument> DocumentDefinableLoad()
        {
            // Both filters take their "no filter" values: NoType for the type and 0 for the id.
            if (Cl_Connection.ConnectionType == E_ConnectionType.ContinuousConnection)
            {
                return DocumentDefinableLoad(Cl_Connection.Connection, E_Type.NoType, 0);
            }
            else
            {
                return DocumentDefinableLoad(Cl_Connection.ConnectionString, E_Type.NoType, 0);
            }
        }

        /// <summary>Funkcja która pobiera definicji z readera do obiektu biznesowego ClE_DefinableDocument</summary>
        /// <param name="vrpReader">Parametr typu SqlDataReader w którym znajduje się pobiera rekord z bazy danych,System.Object</param>
        /// <param name="vrpDefinableDocument">
        /// Parametr typu Entity.ClE_DefinableDocument w którym zwracana jest definicja dokumentu,Entity.ClE_DefinableDocument</param>
        private void GetDefinableDokument(SqlDataReader vrpReader, ClE_DefinableDocument vrpDefinableDocument)
        {
            // The string indexer throws IndexOutOfRangeException if a column is missing from the
            // result set. Renaming any of these five columns in sp_doc_DocumentDefinableList
            // therefore breaks every load.
            if (vrpReader["dd_Id"] != System.DBNull.Value)
            {
                vrpDefinableDocument.Id = Convert.ToInt32(vrpReader["dd_Id"]);
            }

            if (vrpReader["dd_Nazwa"] != System.DBNull.Value)
            {
                vrpDefinableDocument.Name = Convert.ToString(vrpReader["dd_Nazwa"]);
            }

            if (vrpReader["dd_Skrot"] != System.DBNull.Value)
            {
                vrpDefinableDocument.Symbol = Convert.ToString(vrpReader["dd_Skrot"]);
            }

            if (vrpReader["dd_DokTyp"] != System.DBNull.Value)
            {
                // Convert.ToInt32 accepts any numeric column type, but throws OverflowException
                // for values outside the Int32 range.
                vrpDefinableDocument.DocumentType = Convert.ToInt32(vrpReader["dd_DokTyp"]);
            }

            if (vrpReader["dd_DokPodtyp"] != System.DBNull.Value)
            {
                vrpDefinableDocument.DocumentSubType = Convert.ToInt32(vrpReader["dd_DokPodtyp"]);
            }
        }
        #endregion
    }
}
