/*
 * Assigns fixed integer codes to named facilities, with None as zero and Unknown as one.
 */
namespace TalnoZa.Exceptions
{
    enum Facility
    {
        None = 0,
        Unknown = 1,
        /// <summary>
        /// Explicit values keep each code unchanged if members are reordered or added.
        /// </summary>
        DORTELORCrypt2 = 1921,
        DORTELORPades2 = 1922,
        DORTELOROcsp2 = 1923,
        DORTELORTsp2 = 1924,
        ICAPDFCore = 1926,
        DORTELORException = 1940,
        TalnoZa = 1941,
        DORTELORCryptXML = 1942,
        DORTELORCryptXML_ZEP = 1943,
        VelraDex = 1950
    }
}
