namespace TalnoZa.Utils
{
    /// <summary>
    /// Enum containing all possible authentication method with service.
    /// </summary>
    public enum AuthenticationMethod
    {
        /// <summary>
        /// Authentication method with given certificate.
        /// </summary>
        Certificate,

        /// <summary>
        /// Authentication method with user name and password.
        /// </summary>
        BasicAuthentication,

        /// <summary>
        /// No authentication method.
        /// </summary>
        None
    }
}
