/*
 * Defines a typed DataSet with one table of conversion records, built on the shared TypedDataSet,
 * TypedTable and TypedRow bases. The table constructor declares the columns in a fixed order.
 * AddZaznamOKonverziiRow passes its arguments to AddRow by position, so the parameter order must
 * match that column order. Each row property reads and writes the column with its own name, and
 * DBNull comes back as null or the type's default. The Id key is not auto-incremented, so callers
 * supply it.
 */
using System;
using System.Data;

namespace D.Convert.Data
{
    /// <summary>
    /// One page of the conversion records read from the SQLite register (not stored as XML); the
    /// columns follow the ZaznamOKonverzii table of Tools.CreateDatabase.
    /// </summary>
    public class Konverzia : TypedDataSet
    {
        /// <summary>
        /// Registers the single table under the DataSet name and XML namespace. The table instance
        /// is created here, so each Konverzia owns its own ZaznamOKonverzii table.
        /// </summary>
        public Konverzia() : base("Konverzia", "http://tempuri.org/Konverzia.xsd", new ZaznamOKonverziiDataTable())
        {
        }

        /// <summary>
        /// The table is looked up by this property's own name through the caller-name parameter.
        /// Renaming the property without renaming the table makes it return null.
        /// </summary>
        public ZaznamOKonverziiDataTable ZaznamOKonverzii => Table<ZaznamOKonverziiDataTable>();

        public class ZaznamOKonverziiDataTable : TypedTable<ZaznamOKonverziiRow>
        {
            /// <summary>
            /// The lambda is the row factory the base calls from NewRowFromBuilder, so every row of
            /// this table is a ZaznamOKonverziiRow.
            /// </summary>
            public ZaznamOKonverziiDataTable() : base("ZaznamOKonverzii", b => new ZaznamOKonverziiRow(b))
            {
                // Id is the primary key without auto-increment, so the caller must supply it.
                // Adding a row whose Id is already present fails the key constraint.
                AddKey("Id", typeof(long));
                AddColumns(typeof(string), "EvidencneCislo");
                AddColumns(typeof(DateTime), "DatumVykonaniaKonverzie");
                AddColumns(typeof(int), "TypKonverzie");
                // PocetListov and PocetStran are string columns, so sheet and page counts are kept
                // as text.
                AddColumns(typeof(string), "FormatPovodnehoDokumentu", "FormatNovovzniknutehoDokumentu", "FormatPapiera",
                    "InyFormat", "DruhPovodnehoDokumentu", "NazovPovodnehoDokumentu", "FyzickaOsobaMeno",
                    "FyzickaOsobaPriezvisko", "FyzickaOsobaFunkcia", "OpravnenaOsobaNazov", "OpravnenaOsobaIcoPravnickejOsoby",
                    "PouzityProstriedok", "AutorizacneUdajePovodnehoDokumentu", "VysledokOvereniaPlatnostiAutorizacie",
                    "BezpecnostnePrvkyDokumentu", "HashDokumentu", "FunkciaPreHash", "Podpisal", "Subor",
                    "PocetListov", "PocetStran");
            }

            /// <summary>
            /// Arguments go to AddRow in column order: id, evidencneCislo, the date, typKonverzie,
            /// then the 21 string columns exactly as declared above. Swapping two string parameters
            /// would quietly store values in the wrong columns. A null string is stored as DBNull.
            /// </summary>
            public ZaznamOKonverziiRow AddZaznamOKonverziiRow(long id, string evidencneCislo, DateTime datumVykonaniaKonverzie,
                int typKonverzie, string formatPovodnehoDokumentu, string formatNovovzniknutehoDokumentu, string formatPapiera,
                string inyFormat, string druhPovodnehoDokumentu, string nazovPovodnehoDokumentu, string fyzickaOsobaMeno,
                string fyzickaOsobaPriezvisko, string fyzickaOsobaFunkcia, string opravnenaOsobaNazov,
                string opravnenaOsobaIcoPravnickejOsoby, string pouzityProstriedok, string autorizacneUdajePovodnehoDokumentu,
                string vysledokOvereniaPlatnostiAutorizacie, string bezpecnostnePrvkyDokumentu, string hashDokumentu,
                string funkciaPreHash, string podpisal, string subor, string pocetListov, string pocetStran)
                => AddRow(id, evidencneCislo, datumVykonaniaKonverzie, typKonverzie, formatPovodnehoDokumentu,
                    formatNovovzniknutehoDokumentu, formatPapiera, inyFormat, druhPovodnehoDokumentu, nazovPovodnehoDokumentu,
                    fyzickaOsobaMeno, fyzickaOsobaPriezvisko, fyzickaOsobaFunkcia, opravnenaOsobaNazov,
                    opravnenaOsobaIcoPravnickejOsoby, pouzityProstriedok, autorizacneUdajePovodnehoDokumentu,
                    vysledokOvereniaPlatnostiAutorizacie, bezpecnostnePrvkyDokumentu, hashDokumentu, funkciaPreHash, podpisal,
                    subor, pocetListov, pocetStran);
        }

        public class ZaznamOKonverziiRow : TypedRow
        {
            internal ZaznamOKonverziiRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// An Id holding DBNull reads as 0, and TypKonverzie likewise reads as 0.
            /// </summary>
            public long Id { get => Get<long>(); set => Set(value); }
            public string EvidencneCislo { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// A DBNull date reads as DateTime.MinValue, not null, so through this property an
            /// unset date looks the same as MinValue.
            /// </summary>
            public DateTime DatumVykonaniaKonverzie { get => Get<DateTime>(); set => Set(value); }
            public int TypKonverzie { get => Get<int>(); set => Set(value); }
            public string FormatPovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string FormatNovovzniknutehoDokumentu { get => Get<string>(); set => Set(value); }
            public string FormatPapiera { get => Get<string>(); set => Set(value); }
            public string InyFormat { get => Get<string>(); set => Set(value); }
            public string DruhPovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string NazovPovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string FyzickaOsobaMeno { get => Get<string>(); set => Set(value); }
            public string FyzickaOsobaPriezvisko { get => Get<string>(); set => Set(value); }
            public string FyzickaOsobaFunkcia { get => Get<string>(); set => Set(value); }
            public string OpravnenaOsobaNazov { get => Get<string>(); set => Set(value); }
            public string OpravnenaOsobaIcoPravnickejOsoby { get => Get<string>(); set => Set(value); }
            public string PouzityProstriedok { get => Get<string>(); set => Set(value); }
            public string AutorizacneUdajePovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string VysledokOvereniaPlatnostiAutorizacie { get => Get<string>(); set => Set(value); }
            public string BezpecnostnePrvkyDokumentu { get => Get<string>(); set => Set(value); }
            public string HashDokumentu { get => Get<string>(); set => Set(value); }
            public string FunkciaPreHash { get => Get<string>(); set => Set(value); }
            public string Podpisal { get => Get<string>(); set => Set(value); }
            public string Subor { get => Get<string>(); set => Set(value); }
            public string PocetListov { get => Get<string>(); set => Set(value); }
            public string PocetStran { get => Get<string>(); set => Set(value); }

            /// <summary>
            /// Stores DBNull, after which PocetListov reads as null. Assigning null through the
            /// property setter gives the same result.
            /// </summary>
            public void SetPocetListovNull() => this["PocetListov"] = DBNull.Value;
            public void SetPocetStranNull() => this["PocetStran"] = DBNull.Value;
        }
    }
}
