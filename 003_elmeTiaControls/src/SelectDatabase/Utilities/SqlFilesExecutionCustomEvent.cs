namespace elmeTia.Controls.SelectDatabase.Utilities
{
    /// <summary>
    /// Wywoływane po wykonaniu każdego pliku SQL.
    /// </summary>
    public delegate void SqlFilesExecutionCustomEvent(string sqlFileName, string connectionString);
}
