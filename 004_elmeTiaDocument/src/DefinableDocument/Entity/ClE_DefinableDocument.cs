/*
 * Holds one definable document definition: its Id, Name and Symbol plus two integer type codes,
 * with no logic of its own.
 */
namespace elmeTia.Document.DefinableDocument.Entity
{
    /// <summary>
    /// Definicja dokumentu definiowalnego (sp_doc_DocumentDefinableList).
    /// </summary>
    public class ClE_DefinableDocument
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Symbol { get; set; }
        public int DocumentType { get; set; }
        public int DocumentSubType { get; set; }
    }
}
