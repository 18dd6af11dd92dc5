using System;

namespace SelroLix.Exceptions
{
    /**
    * Základní výjimka generovaná knihovnou RalteNix.
    */
    public class DORTELORException : Exception
    {

        /// <summary>
        /// Holds -1 when the error did not come from a native call.
        /// </summary>
        private readonly int _dortelorStatus;

        /***
        * Vrací stavový kód získaný z nativní knihovny SelroLix. Pokud před vznikem
        * chyby nebyla nativní knihovna SelroLix volána, pak je zde vrácena konstanta -1.
        * 
        * @return Stavový kód získaný z nativní knihovny.
        */
        public int DORTELORStatus
        {
            get { return _dortelorStatus; }
        }

        /**
         * Konstruktor pro vytvoření nové výjimky se zadaným stavovým kódem a popisem.
         * 
         * @param dortelorStatus Stavový kód.
         * @param message Text zprávy.
         */
        public DORTELORException(int dortelorStatus, string message) : base(message)
        {
            _dortelorStatus = dortelorStatus;
        }

        /**
         * Konstruktor pro vytvoření nové výjimky se zadaným popisem a příčinou.
         * <p>
         * <b>Poznámka:</b> Tento přetížený konstruktor nastavuje stavový kód chyby na hodnotu
         * konstanty -1.
         *
         * @param message Text zprávy.
         * @param cause Objekt specifikující příčinu výjimky.
         */
        public DORTELORException(string message, Exception cause) : base(message, cause)
        {
            // -1 marks that no native status code is available.
            _dortelorStatus = -1;
        }


        /**
         * Konstruktor pro vytvoření nové výjimky se zadaným popisem.
         * <p>
         * <b>Poznámka:</b> Tento přetížený konstruktor nastavuje stavový kód chyby na hodnotu
         * konstanty -1.
         *
         * @param message Text zprávy.
         */
        public DORTELORException(string message) : base(message)
        {
            _dortelorStatus = -1;
        }
    }
}
