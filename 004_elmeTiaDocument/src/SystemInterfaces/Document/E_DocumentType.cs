namespace elmeTia.SystemInterfaces.Document
{
    /// <summary>
    /// Typ dokumentu. Wartości to kody typów dokumentów ERP (SuDokument.Typ), rzutowane wprost na ten typ.
    /// </summary>
    public enum E_DocumentType
    {
        /// <summary>Korekta faktury zakupu (KFZ).</summary>
        ZakupVATKorekta = 5,

        /// <summary>Korekta faktury sprzedaży (KFS).</summary>
        SprzedazVATKorekta = 6,

        /// <summary>Przesunięcie międzymagazynowe (MM).</summary>
        InternalIssue = 9
    }
}
