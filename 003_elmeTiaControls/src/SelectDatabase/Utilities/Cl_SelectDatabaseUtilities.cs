/*
 * Holds the shared texts of the database-selection UI: Polish user messages, open-file dialog
 * settings for locating Subiekt.xml, the relative path of that file, and the connection-string key
 * prefix. All are public static fields read by other classes of this namespace.
 */
using System;
using System.Data.SqlClient;
using elmeTia.Utilities;
using System.Windows.Forms;
using elmeTia.Controls.SelectDatabase.Entity;

namespace elmeTia.Controls.SelectDatabase.Utilities
{
    internal static class Cl_SelectDatabaseUtilities
    {
        #region Strings

        /// <summary>
        /// Starts with a backslash so it can be appended directly to a base directory path.
        /// </summary>
        public static String vrsSubiektXMLFile = @"\InsERT\InsERT GT\Subiekt.xml";
        public static String vrsXMLFileNotExists = "Nie znaleziono pliku Subiekt.xml.\r\nProszę go wskazać lub wprowadzić dane serwera ręcznie.";
        public static String vrsConnectionFailedWarning = "Nie udało się połączyć z bazą danych.";
        public static String vrsConnectToServer = "Proszę połączyć się z serwerem.";
        public static String vrsSelectDatabase = "Proszę wybrać podmiot.";
        public static String vrsSettingsSaved = "Zapisano ustawienia.";
        public static String vrsCloseWindowQuestion = "Czy na pewno zamknąć okno?";

        /// <summary>
        /// Uses the WinForms file dialog filter format: a description and a pattern separated by a
        /// pipe.
        /// </summary>
        public static String vrsOpenFileFilter = "Pliki XML (*.xml)|*.xml";
        public static String vrsOpenFileTitle = "Wskaż plik Subiekt.xml";

        /// <summary>
        /// Key prefix as written in SQL Server connection strings, to be followed by the server
        /// name.
        /// </summary>
        public static String vrsDataSourceText = "Data Source=";
        #endregion
    }
}
