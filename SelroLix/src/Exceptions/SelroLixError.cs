/*
 * Splits a raw native status code into a facility and an error number, and renders the pair as
 * text for exception messages. The constructor reads bits 16–30 as the facility. Only a value that
 * matches a Facility member is split; otherwise the whole code is kept under Unknown. ToString
 * gives facility None a described message and shows every other facility in hex.
 */
using System;

namespace SelroLix.Exceptions
{
    
    class SelroLixError
    {
        public Facility Facility { get; private set; }
        public int Error { get; private set; }

        public SelroLixError(int error)
        {

            if (error > 0 && error <= 4)
            {
                Facility = Facility.None;
                Error = error;
            }

            // The mask drops the sign bit, so a negative code still yields a non-negative
            // facility. Example: 0x07850003 gives 0x0785 = 1925, which is SelroLix, with error 3.
            var facilityNumber = (error & 0x7FFF0000) >> 16;
            if (Enum.IsDefined(typeof(Facility), facilityNumber))
            {
                Facility = (Facility) facilityNumber;
                Error = error & 0xFFFF;
            }
            else
            {
                Facility = Facility.Unknown;
                Error = error;
            }
        }

        public override string ToString()
        {
            // For None the number is looked up in GetErrorDescription; other facilities show the
            // error in decimal and hex, so 3 prints as 3 (0x3).
            if (Facility == Facility.None)
                return string.Format("Číslo chyby: {0}. {1}", Error,GetErrorDescription(Error));
            return string.Format("Facility: {0}. Číslo chyby: {1} (0x{1:X}).", Enum.GetName(typeof(Facility), Facility), Error);
        }

        private static string GetErrorDescription(int error)
        {
            switch (error)
            {
                case 1:
                    return "Předán neplatný parametr.";
                case 2:
                    return "Soubor neobsahuje žádný podpis.";
                case 3:
                    return "Nevalidní hashovací algoritmus.";
                case 4:
                    return "Chyba při počítání hodnoty HLibs.";
            }

            return "Neznámé číslo chyby.";
        }
    }

    enum Facility
    {
        None = 0,
        Unknown = 1,
        DORTELORCrypt2 = 1921,
        DORTELORPades2 = 1922,
        DORTELOROcsp2 = 1923,
        DORTELORTsp2 = 1924,
        SelroLix = 1925,
        ICAPDFCore = 1926,
        DORTELORCryptXml = 1927,
        DORTELORAsic = 1928,
        DORTELORException = 1930,
        RalteNix = 1931,
        DORTELORRenewClient = 1932,
    }

    internal enum NetErrors
    {
        badParam = 100,
        internalError,
        noSignatureFound,
        unsupportedSignatureType,
        noConfigFileFound,
        invalidConfigFile,
        badEndpointParam,
        webServiceException,
        invalidSignatureProtocol
    }

}
