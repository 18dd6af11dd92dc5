/*
 * Defines the current configuration data set, Konfiguracia, with a namespace that differs from
 * those of the 2.1 and 3.0 sets. The constructor hands its eight tables to the TypedDataSet base,
 * and the properties fetch each one by type through Table<T>(). Nastavenia shares its columns with
 * the older versions through NastaveniaDataTableBase. Podpisovanie holds signing choices whose
 * ints refer to the FormatPodpisu and PdfPluginReqLevel lookups. TimestampAuthority rows carry an
 * AuthType number from TimestampAuthorityAuthType, and ZaznamOKonverzii is keyed by TypKonverzie.
 * Podpisovanie, Overovanie and Ezzk declare no key.
 */
using System.Data;

namespace D.Convert.Data.KonfiguraciaV31
{
    /// <summary>
    /// The application configuration (Konfiguracia.xml) in its current version 3.1.
    /// </summary>
    public class Konfiguracia : TypedDataSet
    {
        /// <summary>
        /// One instance of each of the eight table types is passed, in the same order as the
        /// properties below.
        /// </summary>
        public Konfiguracia()
            : base("Konfiguracia", "http://lorbenia.sk/d.convert/v31/Konfiguracia.xsd",
                new NastaveniaDataTable(), new PodpisovanieDataTable(), new FormatPodpisuDataTable(),
                new PdfPluginReqLevelDataTable(), new TimestampAuthorityDataTable(), new ZaznamOKonverziiDataTable(),
                new OverovanieDataTable(), new EzzkDataTable())
        {
        }

        public NastaveniaDataTable Nastavenia => Table<NastaveniaDataTable>();
        public PodpisovanieDataTable Podpisovanie => Table<PodpisovanieDataTable>();
        public FormatPodpisuDataTable FormatPodpisu => Table<FormatPodpisuDataTable>();
        public PdfPluginReqLevelDataTable PdfPluginReqLevel => Table<PdfPluginReqLevelDataTable>();
        public TimestampAuthorityDataTable TimestampAuthority => Table<TimestampAuthorityDataTable>();
        public ZaznamOKonverziiDataTable ZaznamOKonverzii => Table<ZaznamOKonverziiDataTable>();
        public OverovanieDataTable Overovanie => Table<OverovanieDataTable>();
        public EzzkDataTable Ezzk => Table<EzzkDataTable>();

        /// <summary>TimestampAuthority.AuthType; the numbers are those of Settings.AuthorizationType.</summary>
        public enum TimestampAuthorityAuthType
        {
            /// <summary>
            /// These values are stored as ints in TimestampAuthority.AuthType, so renumbering a
            /// member changes how existing rows are read.
            /// </summary>
            NoLogin = 0,
            CertLogin = 1,
            UserLogin = 2
        }

        /// <summary>User.TsSslCertLocation; the numbers are those of Settings.CertSearchLocation.</summary>
        public enum TimestampAuthorityCertLocation
        {
            /// <summary>
            /// The values are 1 and 4 because they copy Settings.CertSearchLocation. Casting any
            /// other int to this enum gives an unnamed value rather than an exception.
            /// </summary>
            WindowsStore = 1,
            File = 4
        }

        public class NastaveniaDataTable : NastaveniaDataTableBase<NastaveniaRow>
        {
            public NastaveniaDataTable() : base(b => new NastaveniaRow(b)) { }

            /// <summary>
            /// Only this version's Nastavenia table gets a typed add method; the 2.1 and 3.0 tables
            /// have none. The thirteen values go to AddRow in the order listed.
            /// </summary>
            public NastaveniaRow AddNastaveniaRow(string pouzityProstriedok, bool automatickyUkladatVystupnySubor,
                string adresarNaUkladanieVystupnychSuborov, string adresarPreVstupneSubory, bool automatickyNacitavatVstupneSubory,
                string pdfFopPrinterUri, string webProxyUri, string webProxyPort, string webProxyUser, string webProxyUserPassword,
                string webProxyUserDomain, bool acceptInvalidSsl, string certificateFilter)
                => AddRow(pouzityProstriedok, automatickyUkladatVystupnySubor, adresarNaUkladanieVystupnychSuborov,
                    adresarPreVstupneSubory, automatickyNacitavatVstupneSubory, pdfFopPrinterUri, webProxyUri, webProxyPort,
                    webProxyUser, webProxyUserPassword, webProxyUserDomain, acceptInvalidSsl, certificateFilter);
        }

        public class NastaveniaRow : NastaveniaRowBase
        {
            internal NastaveniaRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Signing settings: the output signature format (FormatPodpisu Id, Settings.SignatureType)
        /// and the PDF plug-in fields of the hidden signing tab.
        /// </summary>
        public class PodpisovanieDataTable : TypedTable<PodpisovanieRow>
        {
            /// <summary>
            /// No key is declared, so the table itself does not limit how many Podpisovanie rows
            /// there are.
            /// </summary>
            public PodpisovanieDataTable() : base("Podpisovanie", b => new PodpisovanieRow(b))
            {
                AddColumns(typeof(int), "VystupnyFormatPodpisu");
                AddColumns(typeof(string), "PdfObjectDescription");
                AddColumns(typeof(int), "PdfReqLevel");
                AddColumns(typeof(string), "PdfObjectFormatIdentifier");
                AddColumns(typeof(bool), "PdfConvert");
            }
        }

        public class PodpisovanieRow : TypedRow
        {
            internal PodpisovanieRow(DataRowBuilder builder) : base(builder) { }

            public int VystupnyFormatPodpisu { get => Get<int>(); set => Set(value); }
            public string PdfObjectDescription { get => Get<string>(); set => Set(value); }
            public int PdfReqLevel { get => Get<int>(); set => Set(value); }
            public string PdfObjectFormatIdentifier { get => Get<string>(); set => Set(value); }
            public bool PdfConvert { get => Get<bool>(); set => Set(value); }
        }

        /// <summary>Lookup for Podpisovanie.VystupnyFormatPodpisu.</summary>
        public class FormatPodpisuDataTable : ValueTable<FormatPodpisuRow>
        {
            /// <summary>
            /// Passing false matches the value-only ValueRow rows, as for the value lists in
            /// Ciselniky.
            /// </summary>
            public FormatPodpisuDataTable() : base("FormatPodpisu", b => new FormatPodpisuRow(b), false) { }
        }

        public class FormatPodpisuRow : ValueRow
        {
            internal FormatPodpisuRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Lookup for Podpisovanie.PdfReqLevel.</summary>
        public class PdfPluginReqLevelDataTable : ValueTable<PdfPluginReqLevelRow>
        {
            public PdfPluginReqLevelDataTable() : base("PdfPluginReqLevel", b => new PdfPluginReqLevelRow(b), false) { }
        }

        public class PdfPluginReqLevelRow : ValueRow
        {
            internal PdfPluginReqLevelRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Timestamp authorities; AuthType holds TimestampAuthorityAuthType.</summary>
        public class TimestampAuthorityDataTable : TypedTable<TimestampAuthorityRow>
        {
            public TimestampAuthorityDataTable() : base("TimestampAuthority", b => new TimestampAuthorityRow(b))
            {
                // Compared with version 2.1, this table adds DigestAlgUri and AuthType; Id stays
                // the key.
                AddKey("Id", typeof(int));
                AddColumns(typeof(string), "Nazov", "TimestampUrl", "TsaPolicyId", "DigestAlgUri");
                // For example, a row with AuthType 1 reads as CertLogin after a cast to
                // TimestampAuthorityAuthType.
                AddColumns(typeof(int), "AuthType");
            }
        }

        public class TimestampAuthorityRow : TypedRow
        {
            internal TimestampAuthorityRow(DataRowBuilder builder) : base(builder) { }

            public int Id { get => Get<int>(); set => Set(value); }
            public string Nazov { get => Get<string>(); set => Set(value); }
            public string TimestampUrl { get => Get<string>(); set => Set(value); }
            public string TsaPolicyId { get => Get<string>(); set => Set(value); }
            public string DigestAlgUri { get => Get<string>(); set => Set(value); }
            public int AuthType { get => Get<int>(); set => Set(value); }
        }

        /// <summary>
        /// Signing parameters of the conversion record, one row per record type: rows 0 and 1 are
        /// the E2L record (XAdES ZEP and ASiC), TypKonverzie 3 the L2E record. The Xsd/Xslt data are
        /// file names in the program folder.
        /// </summary>
        public class ZaznamOKonverziiDataTable : TypedTable<ZaznamOKonverziiRow>
        {
            public ZaznamOKonverziiDataTable() : base("ZaznamOKonverzii", b => new ZaznamOKonverziiRow(b))
            {
                // TypKonverzie is the key, so FindByTypKonverzie(3) returns the row of the L2E
                // record.
                AddKey("TypKonverzie", typeof(int));
                AddColumns(typeof(string), "XmlObjectDescription", "XsdData", "XsdNsUri", "XsdUri", "XsltData", "XsltUri");
            }

            public ZaznamOKonverziiRow FindByTypKonverzie(int typKonverzie) => FindByKey(typKonverzie);
        }

        public class ZaznamOKonverziiRow : TypedRow
        {
            internal ZaznamOKonverziiRow(DataRowBuilder builder) : base(builder) { }

            public int TypKonverzie { get => Get<int>(); set => Set(value); }
            public string XmlObjectDescription { get => Get<string>(); set => Set(value); }
            public string XsdData { get => Get<string>(); set => Set(value); }
            public string XsdNsUri { get => Get<string>(); set => Set(value); }
            public string XsdUri { get => Get<string>(); set => Set(value); }
            public string XsltData { get => Get<string>(); set => Set(value); }
            public string XsltUri { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Signature verification services: the default one, the ZEP one and the trust-list (ASiC)
        /// one; the ports are strings, ManualVerifyUri is opened in the browser.
        /// </summary>
        public class OverovanieDataTable : TypedTable<OverovanieRow>
        {
            public OverovanieDataTable() : base("Overovanie", b => new OverovanieRow(b))
            {
                // All ten settings, the ports included, are strings, so a port has to be parsed
                // before it can be used as a number.
                AddColumns(typeof(string), "ServerUri", "ServerPort", "ClientId", "ZepServerUri", "ZepServerPort",
                    "ZepClientId", "TLServerUri", "TLServerPort", "TLClientId", "ManualVerifyUri");
            }
        }

        public class OverovanieRow : TypedRow
        {
            internal OverovanieRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The three Uri, Port and ClientId triples belong, in order, to the default, the ZEP
            /// and the trust-list services.
            /// </summary>
            public string ServerUri { get => Get<string>(); set => Set(value); }
            public string ServerPort { get => Get<string>(); set => Set(value); }
            public string ClientId { get => Get<string>(); set => Set(value); }
            public string ZepServerUri { get => Get<string>(); set => Set(value); }
            public string ZepServerPort { get => Get<string>(); set => Set(value); }
            public string ZepClientId { get => Get<string>(); set => Set(value); }
            public string TLServerUri { get => Get<string>(); set => Set(value); }
            public string TLServerPort { get => Get<string>(); set => Set(value); }
            public string TLClientId { get => Get<string>(); set => Set(value); }
            public string ManualVerifyUri { get => Get<string>(); set => Set(value); }
        }

        /// <summary>The last evidence number obtained from EZZK and whether it was consumed.</summary>
        public class EzzkDataTable : TypedTable<EzzkRow>
        {
            public EzzkDataTable() : base("Ezzk", b => new EzzkRow(b))
            {
                // PosledneEC keeps the evidence number as text, and SpotrebovaneEC is a bool flag
                // beside it; no key is declared.
                AddColumns(typeof(string), "PosledneEC");
                AddColumns(typeof(bool), "SpotrebovaneEC");
            }

            /// <summary>
            /// The two values go in column order: the number first, then the consumed flag.
            /// </summary>
            public EzzkRow AddEzzkRow(string posledneEC, bool spotrebovaneEC) => AddRow(posledneEC, spotrebovaneEC);
        }

        public class EzzkRow : TypedRow
        {
            internal EzzkRow(DataRowBuilder builder) : base(builder) { }

            public string PosledneEC { get => Get<string>(); set => Set(value); }
            public bool SpotrebovaneEC { get => Get<bool>(); set => Set(value); }
        }
    }
}
