/*
 * Declares the settings table and row that every Konfiguracia schema shares, as abstract bases. A
 * concrete table passes in its own row factory, and the base constructor adds 13 columns with no
 * primary key. Each row property maps to the column with its own name, so column names and
 * property names must stay identical.
 */
using System;
using System.Data;

namespace D.Convert.Data
{
    /// <summary>
    /// The Nastavenia (application settings) table, the same in every Konfiguracia version.
    /// </summary>
    public abstract class NastaveniaDataTableBase<TRow> : TypedTable<TRow> where TRow : NastaveniaRowBase
    {
        /// <summary>
        /// The order of these calls fixes the column order in the table. The bool columns read back
        /// as false when they hold DBNull.
        /// </summary>
        protected NastaveniaDataTableBase(Func<DataRowBuilder, TRow> newRow) : base("Nastavenia", newRow)
        {
            AddColumns(typeof(string), "PouzityProstriedok");
            AddColumns(typeof(bool), "AutomatickyUkladatVystupnySubor");
            AddColumns(typeof(string), "AdresarNaUkladanieVystupnychSuborov", "AdresarPreVstupneSubory");
            AddColumns(typeof(bool), "AutomatickyNacitavatVstupneSubory");
            // WebProxyPort is a string column, so the port is stored as text, and any numeric use
            // has to parse it.
            AddColumns(typeof(string), "PdfFopPrinterUri", "WebProxyUri", "WebProxyPort", "WebProxyUser",
                "WebProxyUserPassword", "WebProxyUserDomain");
            AddColumns(typeof(bool), "AcceptInvalidSsl");
            AddColumns(typeof(string), "CertificateFilter");
        }
    }

    /// <summary>
    /// A Nastavenia row. CertificateFilter is the name of the certificate filter file beside the
    /// program.
    /// </summary>
    public abstract class NastaveniaRowBase : TypedRow
    {
        protected NastaveniaRowBase(DataRowBuilder builder) : base(builder) { }

        public string PouzityProstriedok { get => Get<string>(); set => Set(value); }
        public bool AutomatickyUkladatVystupnySubor { get => Get<bool>(); set => Set(value); }
        public string AdresarNaUkladanieVystupnychSuborov { get => Get<string>(); set => Set(value); }
        public string AdresarPreVstupneSubory { get => Get<string>(); set => Set(value); }
        public bool AutomatickyNacitavatVstupneSubory { get => Get<bool>(); set => Set(value); }
        public string PdfFopPrinterUri { get => Get<string>(); set => Set(value); }
        public string WebProxyUri { get => Get<string>(); set => Set(value); }
        public string WebProxyPort { get => Get<string>(); set => Set(value); }
        public string WebProxyUser { get => Get<string>(); set => Set(value); }
        public string WebProxyUserPassword { get => Get<string>(); set => Set(value); }
        public string WebProxyUserDomain { get => Get<string>(); set => Set(value); }
        public bool AcceptInvalidSsl { get => Get<bool>(); set => Set(value); }
        public string CertificateFilter { get => Get<string>(); set => Set(value); }

        /// <summary>
        /// String properties already read DBNull as null. These checks test the stored DBNull
        /// directly, and a null written through a property setter is stored as DBNull too.
        /// </summary>
        public bool IsPouzityProstriedokNull() => IsNull("PouzityProstriedok");
        public bool IsWebProxyUriNull() => IsNull("WebProxyUri");
        public bool IsWebProxyPortNull() => IsNull("WebProxyPort");
    }
}
