namespace SelroLix.Utilities
{
    /// <summary>
    ///     Typ dokumentů, který se verifikuje.
    /// </summary>
    public enum DocumentType
    {
        /// <summary>
        ///     Verifikace základního formátu PDF, rozšířených formátů PDF-AS atd.
        /// </summary>
        PDF,

        /// <summary>
        ///     Verifikace dokumentů XML.
        /// </summary>
        XML,

        /// <summary>
        ///     Verifikace dokumentů CMS.
        /// </summary>

        CMS,

        /// <summary>
        /// The variants are defined in this order, so their numeric values depend on it; adding a
        /// variant in the middle would shift the later values.
        /// </summary>
        ASiC,

        /// <summary>
        ///     Pokud se verifikuje jakýkoliv jiný soubor, který není z výše uvedených možností.
        /// </summary>
        Other,
    }
}
