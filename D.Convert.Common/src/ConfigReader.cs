/*
 * Holds the shared certificate filter set in one settable static property.
 */
namespace D.Convert.Common
{
    public static class ConfigReader
    {
        public static CertificateFilters CertFilters { get; set; }
    }
}
