/*
 * Defines the Ciselniky typed data set, which holds the code lists and the form types (templates)
 * together with their paper formats, security features and default. The constructor hands twelve
 * table instances to the TypedDataSet base, along with the set name and namespace. Each property
 * then fetches one of those tables through Table<T>() by its table type. The eight code-list
 * tables derive from ValueTable. TypFormulara and its dependent tables derive from TypedTable and
 * declare their own columns in their constructors. FormatyPapiera and BezpecnostnePrvky rows point
 * to a form type through their TypFormulara int, DefaultValues names one form type the same way,
 * and all of these links are plain int columns.
 */
using System;
using System.Data;

namespace D.Convert.Data
{
    /// <summary>
    /// Code lists and form types (templates), stored in Ciselniky.xml.
    /// </summary>
    public class Ciselniky : TypedDataSet
    {
        /// <summary>
        /// The list passes exactly one instance of each of the twelve table types, in the order
        /// they are declared further down. A new table is added here as an instance and also gets a
        /// property below.
        /// </summary>
        public Ciselniky()
            : base("Ciselniky", "http://tempuri.org/Ciselniky.xsd",
                new TypKonverzieDataTable(), new DruhPovodnehoDokumentuDataTable(), new FormatDokumentuDataTable(),
                new FormatPapieraDataTable(), new SlovnyOpisDataTable(), new MiestoUmiestneniaDataTable(),
                new StavAutorizacieDataTable(), new StavCasovejPeciatkyDataTable(), new TypFormularaDataTable(),
                new FormatyPapieraDataTable(), new BezpecnostnePrvkyDataTable(), new DefaultValuesDataTable())
        {
        }

        /// <summary>
        /// These properties are expression-bodied, so Table&lt;T&gt;() runs on each read and no
        /// field keeps the table.
        /// </summary>
        public TypKonverzieDataTable TypKonverzie => Table<TypKonverzieDataTable>();
        public DruhPovodnehoDokumentuDataTable DruhPovodnehoDokumentu => Table<DruhPovodnehoDokumentuDataTable>();
        public FormatDokumentuDataTable FormatDokumentu => Table<FormatDokumentuDataTable>();
        public FormatPapieraDataTable FormatPapiera => Table<FormatPapieraDataTable>();
        public SlovnyOpisDataTable SlovnyOpis => Table<SlovnyOpisDataTable>();
        public MiestoUmiestneniaDataTable MiestoUmiestnenia => Table<MiestoUmiestneniaDataTable>();
        public StavAutorizacieDataTable StavAutorizacie => Table<StavAutorizacieDataTable>();
        public StavCasovejPeciatkyDataTable StavCasovejPeciatky => Table<StavCasovejPeciatkyDataTable>();
        public TypFormularaDataTable TypFormulara => Table<TypFormularaDataTable>();
        public FormatyPapieraDataTable FormatyPapiera => Table<FormatyPapieraDataTable>();
        public BezpecnostnePrvkyDataTable BezpecnostnePrvky => Table<BezpecnostnePrvkyDataTable>();
        public DefaultValuesDataTable DefaultValues => Table<DefaultValuesDataTable>();

        #region Ids of TypKonverzie and FormatDokumentu rows named in code (see Ciselniky.xml)

        /// <summary>
        /// The number must equal the Id of the matching row in Ciselniky.xml. Changing only the
        /// enum or only the file breaks the match.
        /// </summary>
        public enum TypyKonverzie
        {
            ListovaPokladEPokladA = 2
        }

        /// <summary>
        /// This enum and FormatyNovehoDokumentu both draw on FormatDokumentu Ids. They line up with
        /// TypFormulara's int columns FormatPovodnehoDokumentu and FormatNovehoDokumentu.
        /// </summary>
        public enum FormatyPovodnehoDokumentu
        {
            EArch = 2
        }

        public enum FormatyNovehoDokumentu
        {
            Doc = 3
        }

        #endregion

        #region Code lists

        /// <summary>
        /// Code-list tables with an external code pass true as the last base argument, add rows as
        /// (value, extCode) and use CodeRow rows. The two value-only lists further down pass false
        /// and use ValueRow, so the flag and the row base class change together.
        /// </summary>
        public class TypKonverzieDataTable : ValueTable<TypKonverzieRow>
        {
            /// <summary>
            /// The lambda builds a TypKonverzieRow from each DataRowBuilder. It lives in the same
            /// assembly, so the row constructor can stay internal and outside code cannot make rows
            /// directly.
            /// </summary>
            public TypKonverzieDataTable() : base("TypKonverzie", b => new TypKonverzieRow(b), true) { }
            /// <summary>
            /// Only the value and the external code are passed; no Id argument is given.
            /// </summary>
            public TypKonverzieRow AddTypKonverzieRow(string value, string extCode) => AddRow(value, extCode);
        }

        /// <summary>
        /// This class has no members of its own; its columns come from CodeRow.
        /// </summary>
        public class TypKonverzieRow : CodeRow
        {
            internal TypKonverzieRow(DataRowBuilder builder) : base(builder) { }
        }

        public class DruhPovodnehoDokumentuDataTable : ValueTable<DruhPovodnehoDokumentuRow>
        {
            public DruhPovodnehoDokumentuDataTable() : base("DruhPovodnehoDokumentu", b => new DruhPovodnehoDokumentuRow(b), true) { }
            public DruhPovodnehoDokumentuRow AddDruhPovodnehoDokumentuRow(string value, string extCode) => AddRow(value, extCode);
        }

        public class DruhPovodnehoDokumentuRow : CodeRow
        {
            internal DruhPovodnehoDokumentuRow(DataRowBuilder builder) : base(builder) { }
        }

        public class FormatDokumentuDataTable : ValueTable<FormatDokumentuRow>
        {
            public FormatDokumentuDataTable() : base("FormatDokumentu", b => new FormatDokumentuRow(b), true) { }
            public FormatDokumentuRow AddFormatDokumentuRow(string value, string extCode) => AddRow(value, extCode);
        }

        public class FormatDokumentuRow : CodeRow
        {
            internal FormatDokumentuRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// FormatPapiera here is the code list; FormatyPapiera further down is the per-form-type
        /// table that refers to its values through an int column of the same name.
        /// </summary>
        public class FormatPapieraDataTable : ValueTable<FormatPapieraRow>
        {
            public FormatPapieraDataTable() : base("FormatPapiera", b => new FormatPapieraRow(b), true) { }
            public FormatPapieraRow AddFormatPapieraRow(string value, string extCode) => AddRow(value, extCode);
        }

        public class FormatPapieraRow : CodeRow
        {
            internal FormatPapieraRow(DataRowBuilder builder) : base(builder) { }
        }

        public class SlovnyOpisDataTable : ValueTable<SlovnyOpisRow>
        {
            public SlovnyOpisDataTable() : base("SlovnyOpis", b => new SlovnyOpisRow(b), true) { }
            public SlovnyOpisRow AddSlovnyOpisRow(string value, string extCode) => AddRow(value, extCode);
        }

        public class SlovnyOpisRow : CodeRow
        {
            internal SlovnyOpisRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// BezpecnostnePrvky has an int column with this table's name, as it does for SlovnyOpis.
        /// </summary>
        public class MiestoUmiestneniaDataTable : ValueTable<MiestoUmiestneniaRow>
        {
            public MiestoUmiestneniaDataTable() : base("MiestoUmiestnenia", b => new MiestoUmiestneniaRow(b), true) { }
            public MiestoUmiestneniaRow AddMiestoUmiestneniaRow(string value, string extCode) => AddRow(value, extCode);
        }

        public class MiestoUmiestneniaRow : CodeRow
        {
            internal MiestoUmiestneniaRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Like StavCasovejPeciatky, this list has no external code, so false goes to the base and
        /// rows are added with the value alone.
        /// </summary>
        public class StavAutorizacieDataTable : ValueTable<StavAutorizacieRow>
        {
            public StavAutorizacieDataTable() : base("StavAutorizacie", b => new StavAutorizacieRow(b), false) { }
            public StavAutorizacieRow AddStavAutorizacieRow(string value) => AddRow(value);
        }

        public class StavAutorizacieRow : ValueRow
        {
            internal StavAutorizacieRow(DataRowBuilder builder) : base(builder) { }
        }

        public class StavCasovejPeciatkyDataTable : ValueTable<StavCasovejPeciatkyRow>
        {
            public StavCasovejPeciatkyDataTable() : base("StavCasovejPeciatky", b => new StavCasovejPeciatkyRow(b), false) { }
            public StavCasovejPeciatkyRow AddStavCasovejPeciatkyRow(string value) => AddRow(value);
        }

        public class StavCasovejPeciatkyRow : ValueRow
        {
            internal StavCasovejPeciatkyRow(DataRowBuilder builder) : base(builder) { }
        }

        #endregion

        #region TypFormulara (form type) with its paper formats and security features

        /// <summary>
        /// Columns are declared one by one in the constructor. AddTypFormularaRow passes its values
        /// in the same order as these columns after Id.
        /// </summary>
        public class TypFormularaDataTable : TypedTable<TypFormularaRow>
        {
            public TypFormularaDataTable() : base("TypFormulara", b => new TypFormularaRow(b))
            {
                // Id is the key column, and FindById searches it. Here true is passed as the third
                // AddKey argument, whereas the TimestampAuthority keys of the configuration sets
                // omit it.
                AddKey("Id", typeof(int), true);
                AddColumns(typeof(string), "Nazov");
                // These ints carry the names of code lists (TypKonverzie, FormatPapiera) or of the
                // FormatDokumentu-based enums, and hold Ids from them.
                AddColumns(typeof(int), "TypKonverzie", "FormatPovodnehoDokumentu", "FormatNovehoDokumentu", "FormatPapiera");
                AddColumns(typeof(string), "InyFormat", "NazovPovodnehoDokumentu");
                AddColumns(typeof(int), "DruhPovodnehoDokumentu");
                // PocetListovPovodnehoDokumentu and PocetStranPovodnehoDokumentu are string
                // columns. FormatyPapiera.PocetListovDanehoFormatu is an int, so converting
                // between them takes a parse.
                AddColumns(typeof(string), "PocetListovPovodnehoDokumentu", "PocetStranPovodnehoDokumentu",
                    "AutorizacneUdajePovodnehoDokumentu", "VysledokOvereniaPlatnostiAutorizacie");
                AddColumns(typeof(bool), "AutomatickyUkladatVystup");
                AddColumns(typeof(string), "AdresarPreVystup");
            }

            /// <summary>
            /// The DataColumnCollection indexer returns null for a name that is not present, so
            /// renaming the Nazov column without this string leaves NazovColumn null.
            /// </summary>
            public DataColumn NazovColumn => Columns["Nazov"];

            /// <summary>
            /// The fourteen values follow the column order after Id, from Nazov to
            /// AdresarPreVystup. Id itself is not among them.
            /// </summary>
            public TypFormularaRow AddTypFormularaRow(string nazov, int typKonverzie, int formatPovodnehoDokumentu,
                int formatNovehoDokumentu, int formatPapiera, string inyFormat, string nazovPovodnehoDokumentu,
                int druhPovodnehoDokumentu, string pocetListovPovodnehoDokumentu, string pocetStranPovodnehoDokumentu,
                string autorizacneUdajePovodnehoDokumentu, string vysledokOvereniaPlatnostiAutorizacie,
                bool automatickyUkladatVystup, string adresarPreVystup)
                => AddRow(nazov, typKonverzie, formatPovodnehoDokumentu, formatNovehoDokumentu, formatPapiera, inyFormat,
                    nazovPovodnehoDokumentu, druhPovodnehoDokumentu, pocetListovPovodnehoDokumentu, pocetStranPovodnehoDokumentu,
                    autorizacneUdajePovodnehoDokumentu, vysledokOvereniaPlatnostiAutorizacie, automatickyUkladatVystup, adresarPreVystup);

            /// <summary>
            /// This looks up the Id key through FindByKey; for example, FindById(5) returns the
            /// form type whose Id is 5.
            /// </summary>
            public TypFormularaRow FindById(int id) => FindByKey(id);
        }

        public class TypFormularaRow : TypedRow
        {
            internal TypFormularaRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each property has the same name as a column added in the table constructor and reads
            /// or writes it through Get and Set.
            /// </summary>
            public int Id { get => Get<int>(); set => Set(value); }
            public string Nazov { get => Get<string>(); set => Set(value); }
            public int TypKonverzie { get => Get<int>(); set => Set(value); }
            public int FormatPovodnehoDokumentu { get => Get<int>(); set => Set(value); }
            public int FormatNovehoDokumentu { get => Get<int>(); set => Set(value); }
            public int FormatPapiera { get => Get<int>(); set => Set(value); }
            public string InyFormat { get => Get<string>(); set => Set(value); }
            public string NazovPovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public int DruhPovodnehoDokumentu { get => Get<int>(); set => Set(value); }
            public string PocetListovPovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string PocetStranPovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string AutorizacneUdajePovodnehoDokumentu { get => Get<string>(); set => Set(value); }
            public string VysledokOvereniaPlatnostiAutorizacie { get => Get<string>(); set => Set(value); }
            public bool AutomatickyUkladatVystup { get => Get<bool>(); set => Set(value); }
            public string AdresarPreVystup { get => Get<string>(); set => Set(value); }

            /// <summary>
            /// Each check reports whether the named column holds DBNull, one check per listed
            /// column.
            /// </summary>
            public bool IsFormatPapieraNull() => IsNull("FormatPapiera");
            public bool IsInyFormatNull() => IsNull("InyFormat");
            public bool IsNazovPovodnehoDokumentuNull() => IsNull("NazovPovodnehoDokumentu");
            public bool IsDruhPovodnehoDokumentuNull() => IsNull("DruhPovodnehoDokumentu");
            public bool IsPocetListovPovodnehoDokumentuNull() => IsNull("PocetListovPovodnehoDokumentu");
            public bool IsPocetStranPovodnehoDokumentuNull() => IsNull("PocetStranPovodnehoDokumentu");
            public bool IsAutomatickyUkladatVystupNull() => IsNull("AutomatickyUkladatVystup");
            public bool IsAdresarPreVystupNull() => IsNull("AdresarPreVystup");

            /// <summary>
            /// Each setter writes DBNull.Value through the row's string indexer, which leaves that
            /// column empty.
            /// </summary>
            public void SetFormatPapieraNull() => this["FormatPapiera"] = DBNull.Value;
            public void SetInyFormatNull() => this["InyFormat"] = DBNull.Value;
            public void SetNazovPovodnehoDokumentuNull() => this["NazovPovodnehoDokumentu"] = DBNull.Value;
            public void SetDruhPovodnehoDokumentuNull() => this["DruhPovodnehoDokumentu"] = DBNull.Value;
            public void SetPocetListovPovodnehoDokumentuNull() => this["PocetListovPovodnehoDokumentu"] = DBNull.Value;
            public void SetPocetStranPovodnehoDokumentuNull() => this["PocetStranPovodnehoDokumentu"] = DBNull.Value;
            public void SetAutorizacneUdajePovodnehoDokumentuNull() => this["AutorizacneUdajePovodnehoDokumentu"] = DBNull.Value;
            public void SetVysledokOvereniaPlatnostiAutorizacieNull() => this["VysledokOvereniaPlatnostiAutorizacie"] = DBNull.Value;
            public void SetAdresarPreVystupNull() => this["AdresarPreVystup"] = DBNull.Value;
        }

        /// <summary>Paper formats of a form type (TypFormulara is the form type's Id).</summary>
        public class FormatyPapieraDataTable : TypedTable<FormatyPapieraRow>
        {
            /// <summary>
            /// Only Id is a key, so several rows can carry the same TypFormulara, one per paper
            /// format of that form type. FormatPapiera holds a value from the FormatPapiera code
            /// list.
            /// </summary>
            public FormatyPapieraDataTable() : base("FormatyPapiera", b => new FormatyPapieraRow(b))
            {
                AddKey("Id", typeof(int), true);
                AddColumns(typeof(int), "TypFormulara", "FormatPapiera");
                AddColumns(typeof(string), "InyFormat");
                AddColumns(typeof(int), "PocetListovDanehoFormatu");
            }

            /// <summary>
            /// This uses the same indexer lookup as NazovColumn, so it is null when no column has
            /// this name.
            /// </summary>
            public DataColumn FormatPapieraColumn => Columns["FormatPapiera"];

            /// <summary>
            /// The cast holds because the table builds its rows through the FormatyPapieraRow
            /// lambda given to the base constructor. DataTable.NewRow leaves the row detached until
            /// it is added.
            /// </summary>
            public FormatyPapieraRow NewFormatyPapieraRow() => (FormatyPapieraRow)NewRow();

            /// <summary>
            /// The values go in column order after Id: TypFormulara, FormatPapiera, InyFormat,
            /// PocetListovDanehoFormatu.
            /// </summary>
            public FormatyPapieraRow AddFormatyPapieraRow(int typFormulara, int formatPapiera, string inyFormat, int pocetListovDanehoFormatu)
                => AddRow(typFormulara, formatPapiera, inyFormat, pocetListovDanehoFormatu);

            /// <summary>
            /// This adds a row made by NewFormatyPapieraRow and filled by the caller.
            /// DataRowCollection.Add throws ArgumentException if the row is already in this table
            /// or belongs to another one.
            /// </summary>
            public void AddFormatyPapieraRow(FormatyPapieraRow row) => Rows.Add(row);
        }

        public class FormatyPapieraRow : TypedRow
        {
            internal FormatyPapieraRow(DataRowBuilder builder) : base(builder) { }

            public int Id { get => Get<int>(); set => Set(value); }
            public int TypFormulara { get => Get<int>(); set => Set(value); }
            public int FormatPapiera { get => Get<int>(); set => Set(value); }
            public string InyFormat { get => Get<string>(); set => Set(value); }
            public int PocetListovDanehoFormatu { get => Get<int>(); set => Set(value); }

            public bool IsFormatPapieraNull() => IsNull("FormatPapiera");
            public bool IsInyFormatNull() => IsNull("InyFormat");
            public bool IsPocetListovDanehoFormatuNull() => IsNull("PocetListovDanehoFormatu");

            public void SetFormatPapieraNull() => this["FormatPapiera"] = DBNull.Value;
            public void SetInyFormatNull() => this["InyFormat"] = DBNull.Value;
            public void SetPocetListovDanehoFormatuNull() => this["PocetListovDanehoFormatu"] = DBNull.Value;
        }

        /// <summary>Security features of a form type (TypFormulara is the form type's Id).</summary>
        public class BezpecnostnePrvkyDataTable : TypedTable<BezpecnostnePrvkyRow>
        {
            /// <summary>
            /// TypFormulara points to the owning form type. MiestoUmiestnenia and SlovnyOpis share
            /// their names with code-list tables, and VyskytNaListe, VyskytNaStrane and
            /// StranaNovehoDokumentu are plain ints.
            /// </summary>
            public BezpecnostnePrvkyDataTable() : base("BezpecnostnePrvky", b => new BezpecnostnePrvkyRow(b))
            {
                AddKey("Id", typeof(int), true);
                AddColumns(typeof(int), "TypFormulara", "VyskytNaListe", "VyskytNaStrane", "MiestoUmiestnenia");
                AddColumns(typeof(string), "Text");
                AddColumns(typeof(int), "SlovnyOpis", "StranaNovehoDokumentu");
            }

            public DataColumn VyskytNaListeColumn => Columns["VyskytNaListe"];

            /// <summary>
            /// This uses the same cast and detached-row pattern as NewFormatyPapieraRow; the row
            /// joins the table only through AddBezpecnostnePrvkyRow(row).
            /// </summary>
            public BezpecnostnePrvkyRow NewBezpecnostnePrvkyRow() => (BezpecnostnePrvkyRow)NewRow();

            /// <summary>
            /// The seven values follow the column order after Id, from typFormulara to
            /// stranaNovehoDokumentu.
            /// </summary>
            public BezpecnostnePrvkyRow AddBezpecnostnePrvkyRow(int typFormulara, int vyskytNaListe, int vyskytNaStrane,
                int miestoUmiestnenia, string text, int slovnyOpis, int stranaNovehoDokumentu)
                => AddRow(typFormulara, vyskytNaListe, vyskytNaStrane, miestoUmiestnenia, text, slovnyOpis, stranaNovehoDokumentu);

            /// <summary>
            /// As with FormatyPapiera, Rows.Add throws ArgumentException for a row that is already
            /// attached to a table.
            /// </summary>
            public void AddBezpecnostnePrvkyRow(BezpecnostnePrvkyRow row) => Rows.Add(row);
        }

        public class BezpecnostnePrvkyRow : TypedRow
        {
            internal BezpecnostnePrvkyRow(DataRowBuilder builder) : base(builder) { }

            public int Id { get => Get<int>(); set => Set(value); }
            public int TypFormulara { get => Get<int>(); set => Set(value); }
            public int VyskytNaListe { get => Get<int>(); set => Set(value); }
            public int VyskytNaStrane { get => Get<int>(); set => Set(value); }
            public int MiestoUmiestnenia { get => Get<int>(); set => Set(value); }
            public string Text { get => Get<string>(); set => Set(value); }
            public int SlovnyOpis { get => Get<int>(); set => Set(value); }
            public int StranaNovehoDokumentu { get => Get<int>(); set => Set(value); }

            public bool IsVyskytNaListeNull() => IsNull("VyskytNaListe");
            public bool IsVyskytNaStraneNull() => IsNull("VyskytNaStrane");
            public bool IsMiestoUmiestneniaNull() => IsNull("MiestoUmiestnenia");
            public bool IsTextNull() => IsNull("Text");
            public bool IsSlovnyOpisNull() => IsNull("SlovnyOpis");
            public bool IsStranaNovehoDokumentuNull() => IsNull("StranaNovehoDokumentu");

            public void SetVyskytNaListeNull() => this["VyskytNaListe"] = DBNull.Value;
            public void SetVyskytNaStraneNull() => this["VyskytNaStrane"] = DBNull.Value;
            public void SetMiestoUmiestneniaNull() => this["MiestoUmiestnenia"] = DBNull.Value;
            public void SetTextNull() => this["Text"] = DBNull.Value;
            public void SetSlovnyOpisNull() => this["SlovnyOpis"] = DBNull.Value;
            public void SetStranaNovehoDokumentuNull() => this["StranaNovehoDokumentu"] = DBNull.Value;
        }

        /// <summary>The default form type (first row only).</summary>
        public class DefaultValuesDataTable : TypedTable<DefaultValuesRow>
        {
            /// <summary>
            /// No key is declared, so nothing here stops a second row from being added; the first
            /// row is the one that counts.
            /// </summary>
            public DefaultValuesDataTable() : base("DefaultValues", b => new DefaultValuesRow(b))
            {
                AddColumns(typeof(int), "TypFormulara");
            }

            public DefaultValuesRow AddDefaultValuesRow(int typFormulara) => AddRow(typFormulara);
        }

        public class DefaultValuesRow : TypedRow
        {
            internal DefaultValuesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// This holds the Id of a TypFormulara row, so it can be passed to
            /// TypFormulara.FindById.
            /// </summary>
            public int TypFormulara { get => Get<int>(); set => Set(value); }

            public bool IsTypFormularaNull() => IsNull("TypFormulara");

            public void SetTypFormularaNull() => this["TypFormulara"] = DBNull.Value;
        }

        #endregion
    }
}
