namespace D.Convert.E2LConversion.Properties
{
    /// <summary>
    /// The wizard's messages about the online verification of the document's authorizations.
    /// </summary>
    internal static class Resources
    {
        /// <summary>No verification was run: no authorization covers the printed documents, or the verification failed.</summary>
        internal static string Error_Validation1 => "Platnosť autorizácie dokumentu nebola automaticky overená. Údaje o autorizácii a jej stav zadajte ručne.";

        /// <summary>The verification library does not support the kind of document.</summary>
        internal static string Error_Validation2 => "Služba overenia nepodporuje tento typ dokumentu. Platnosť autorizácie overte iným spôsobom a jej stav zadajte ručne.";

        /// <summary>The verification service cannot be reached.</summary>
        internal static string Error_Validation3 => "Nepodarilo sa pripojiť k službe overenia platnosti autorizácie. Skontrolujte pripojenie k sieti a nastavenia overovania.";

        /// <summary>The service refused the access; "Yes" opens the e-shop.</summary>
        internal static string Question_Validation1 => "Služba overenia platnosti kvalifikovaného elektronického podpisu odmietla prístup. Na jej používanie je potrebné predplatné.\r\n\r\nChcete ho objednať v e-shope?";

        /// <summary>The result is not clear for every authorization.</summary>
        internal static string Warning_Validation1 => "Platnosť autorizácie dokumentu sa nepodarilo jednoznačne overiť. Skontrolujte stav autorizácie a časovej pečiatky a v prípade potreby ho upravte.";

        /// <summary>The document did not pass; %pDatumACas% is the earliest time for another verification.</summary>
        internal static string Warning_Validation2 => "Overenie platnosti autorizácie dokumentu skončilo s výsledkom NEPLATNÁ. Najbližší termín opakovaného overenia: %pDatumACas%.";
    }
}
