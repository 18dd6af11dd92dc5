/*
 * Defines the version 2.1 configuration data set, named Konfiguracia with its own schema
 * namespace, holding two tables. Nastavenia gets its columns from NastaveniaDataTableBase, which
 * it shares with the 3.0 and 3.1 sets. TimestampAuthority declares an int Id key plus Nazov,
 * TimestampUrl and TsaPolicyId strings.
 */
using System.Data;

namespace D.Convert.Data.KonfiguraciaV21
{
    /// <summary>
    /// Configuration version 2.1, read to import its Nastavenia into the current version; the user
    /// form's designer also binds its TimestampAuthority list.
    /// </summary>
    public class Konfiguracia : TypedDataSet
    {
        public Konfiguracia()
            : base("Konfiguracia", "http://tempuri.org/KonfiguraciaV21.xsd", new NastaveniaDataTable(), new TimestampAuthorityDataTable())
        {
        }

        public NastaveniaDataTable Nastavenia => Table<NastaveniaDataTable>();
        public TimestampAuthorityDataTable TimestampAuthority => Table<TimestampAuthorityDataTable>();

        public class NastaveniaDataTable : NastaveniaDataTableBase<NastaveniaRow>
        {
            /// <summary>
            /// The lambda makes the table build this version's NastaveniaRow, not the row class of
            /// another configuration version.
            /// </summary>
            public NastaveniaDataTable() : base(b => new NastaveniaRow(b)) { }
        }

        public class NastaveniaRow : NastaveniaRowBase
        {
            internal NastaveniaRow(DataRowBuilder builder) : base(builder) { }
        }

        public class TimestampAuthorityDataTable : TypedTable<TimestampAuthorityRow>
        {
            public TimestampAuthorityDataTable() : base("TimestampAuthority", b => new TimestampAuthorityRow(b))
            {
                // Compared with version 3.1, this table lacks the DigestAlgUri and AuthType
                // columns.
                AddKey("Id", typeof(int));
                AddColumns(typeof(string), "Nazov", "TimestampUrl", "TsaPolicyId");
            }
        }

        public class TimestampAuthorityRow : TypedRow
        {
            internal TimestampAuthorityRow(DataRowBuilder builder) : base(builder) { }

            public int Id { get => Get<int>(); set => Set(value); }
            public string Nazov { get => Get<string>(); set => Set(value); }
            public string TimestampUrl { get => Get<string>(); set => Set(value); }
            public string TsaPolicyId { get => Get<string>(); set => Set(value); }
        }
    }
}
