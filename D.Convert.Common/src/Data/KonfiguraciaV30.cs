/*
 * Defines the version 3.0 configuration set, named Konfiguracia like the other versions but with
 * its own namespace. Its only table, Nastavenia, gets its columns from NastaveniaDataTableBase.
 */
using System.Data;

namespace D.Convert.Data.KonfiguraciaV30
{
    /// <summary>
    /// Configuration version 3.0, read only to import its Nastavenia into the current version.
    /// </summary>
    public class Konfiguracia : TypedDataSet
    {
        public Konfiguracia() : base("Konfiguracia", "http://tempuri.org/KonfiguraciaV30.xsd", new NastaveniaDataTable())
        {
        }

        public NastaveniaDataTable Nastavenia => Table<NastaveniaDataTable>();

        public class NastaveniaDataTable : NastaveniaDataTableBase<NastaveniaRow>
        {
            /// <summary>
            /// The lambda ties the shared base columns to this version's NastaveniaRow.
            /// </summary>
            public NastaveniaDataTable() : base(b => new NastaveniaRow(b)) { }
        }

        public class NastaveniaRow : NastaveniaRowBase
        {
            internal NastaveniaRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
