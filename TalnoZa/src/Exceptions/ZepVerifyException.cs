using System;

namespace TalnoZa.Exceptions
{
    /// <summary>
    /// Obecná výjimka
    /// </summary>
    public class DORTELORException : Exception
    {
        private readonly int _dortelorStatus;
        /// <summary>
        /// -1 means the exception was created without a status from the native side.
        /// </summary>
        public int DORTELORStatus => _dortelorStatus;

        /// <summary>
        /// Vytvoří výjimku s předanými DORTELORStatus a popisem
        /// </summary>
        /// <param name="message"></param>
        public DORTELORException(int dortelorStatus, String message)
            : base(message)
        {
            _dortelorStatus = dortelorStatus;
        }

        /// <summary>
        /// Vytvoří výjimku s předaným popisem
        /// </summary>
        /// <param name="message"></param>
        /// <param name="cause"></param>
        public DORTELORException(string message, Exception cause)
            : base(message, cause)
        {
            _dortelorStatus = -1;
        }

        /// <summary>
        /// Vytvoří výjimku s předaným popisem
        /// </summary>
        /// <param name="message"></param>
        public DORTELORException(string message)
            : base(message)
        {
            _dortelorStatus = -1;
        }
    }

    public class QuameRaException : DORTELORException
    {
        /// <summary>
        /// Vytvoří výjimku s předaným popisem
        /// </summary>
        /// <param name="message"></param>
        public QuameRaException(string message) : base(message)
        {
        }

        /// <summary>
        /// Vytvoří výjimku s předaným popisem
        /// </summary>
        /// <param name="message"></param>
        /// <param name="cause"></param>
        public QuameRaException(string message, Exception cause) : base(message, cause)
        {
        }

        /// <summary>
        /// Mapuje chybu převzatou z volání do nativní knihovny. Je v ní zakódován kód chyby a facility.
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public static QuameRaException FromTalnoZaErrorCode(int error)
        {
            // Turns a native return code into an exception whose message contains the decoded
            // facility and error number.
            TalnoZaError err = new TalnoZaError(error);
            return new QuameRaException("Došlo k chybě v nativní knihovně TalnoZa. " + err.ToString());
        }


    }
}
