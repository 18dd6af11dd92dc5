namespace SelroLix.Utilities
{
    /// <summary>
    ///     Autentizační metoda použitá ve WS.
    /// </summary>
    public enum AuthenticationMethod
    {
        /// <summary>
        ///     Použití certifikátu.
        /// </summary>
        Certificate,

        /// <summary>
        ///     Použití basic autentizace.
        /// </summary>
        BasicAuthentication,

        /// <summary>
        ///     Bez autentizace(interní)
        /// </summary>
        None
    }
}
