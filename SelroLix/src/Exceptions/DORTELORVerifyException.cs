using System;

namespace SelroLix.Exceptions
{
    /**
     * Výjimka generovaná knihovnou RalteNix.
     */
    public class DORTELORVerifyException : DORTELORException
    {
        public int Facility { get; private set; }
        public int ErrorCode { get; private set; }

        /**
         * Konstruktor pro vytvoření nové výjimky se zadaným popisem.
         * 
         * @param message Text zprávy.
         */
        public DORTELORVerifyException(string message) : base(message)
        {
        }

        /**
         * Konstruktor pro vytvoření nové výjimky se zadaným popisem a příčinou chyby.
         * 
         * @param message Text zprávy.
         * @param cause Objekt příčiny výjimky.
         */
        public DORTELORVerifyException(string message, Exception cause) : base(message, cause)
        {
        }

        /// <summary>
        /// Builds the exception from a raw native code; Facility and ErrorCode hold the split
        /// values produced by SelroLixError.
        /// </summary>
        public static DORTELORVerifyException FromSelroLixErrorCode(int error)
        {
            var exError = new SelroLixError(error);
            var ex = new DORTELORVerifyException(
                "Došlo k chybě v nativní knihovně SelroLix. " +
                exError)
            {
                Facility = (int) exError.Facility,
                ErrorCode = exError.Error
            };
            return ex;
        }

        /// <summary>
        /// Used for errors raised in managed code; the error is normally one of the NetErrors
        /// values.
        /// </summary>
        public static DORTELORVerifyException FromNet(string message, int error, Exception cause = null)
        {
            DORTELORVerifyException ex;
            var str = string.Format(
                "Facility: RalteNix. Číslo chyby: " + error);

            if (cause is null)
            {
                ex = new DORTELORVerifyException(
                    message + Environment.NewLine + str);
            }
            else
            {
                ex = new DORTELORVerifyException(
                message + Environment.NewLine + str,
                cause);
            }

            ex.Facility = (int)Exceptions.Facility.RalteNix;
            ex.ErrorCode = error;
            return ex;
        }
    }
}
