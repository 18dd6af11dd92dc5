/*
 * Turns an integer status returned by the native library into a facility and an error number, and
 * formats them as a Czech message used by QuameRaException.
 */
using System;

namespace TalnoZa.Exceptions
{
    /// <summary>
    /// Slouží k mapování chyb převzatých z nativní knihovny.
    /// </summary>
    class TalnoZaError
    {
        public Facility Facility { get; private set; }
        public int Error { get; private set; }

        /// <summary>
        /// Mapping chyb z VerifyZEPClientPInvoke
        /// </summary>
        /// <param name="error"></param>
        public TalnoZaError(int error)
        {
            if (error > 0 && error <= 3)
            {
                Facility = Facility.None;
                this.Error = error;
            }

            // Bits 16 to 30 carry the facility and the low 16 bits carry the error. For example,
            // 0x00070005 gives facility 7 and error 5, but only if Facility defines 7. Otherwise
            // Facility is Unknown and the whole value is kept as Error.
            int facilityNum = ((error & 0x7FFF0000) >> 16);
            if (Enum.IsDefined(typeof(Facility), facilityNum))
            {
                Facility = (Facility)facilityNum;
                Error = (error & 0xFFFF);
            }
            else
            {
                Facility = Facility.Unknown;
                Error = error;
            }
        }

        public override string ToString()
        {
            if (Facility == Facility.None)
                return String.Format("Číslo chyby: {0}. {1}", Error, GetErrorDescription(Error));

            // The error is printed twice, in decimal and in hex, so 26 prints as "26 (0x1A)".
            return String.Format("Facility: {0}. Číslo chyby: {1} (0x{1:X}).", Enum.GetName(typeof(Facility), Facility), Error);

        }

        private static string GetErrorDescription(int error)
        {
            // Codes outside 1 to 3 keep this default text, with the number written in front of it.
            string desc = error.ToString() + "Neznámý popis chyby.";
            switch (error)
            {
                case 1:
                    desc = "1 - Předán neplatný parametr.";
                    break;
                case 2:
                    desc = "2 - Soubor neobsahuje žádný podpis.";
                    break;
                case 3:
                    desc = "3 - Nevalidní hashovací algoritmus.";
                    break;
            }
            return desc;
        }
    }
}
