/*
 * Holds the user profiles as a typed DataSet with two tables. User has one row per person, with
 * identity, signing, timestamping, verification and EZZK login columns. DefaultValues has a single
 * int User column that names the default profile. User rows get their Id from an auto-increment
 * key, so AddUserRow takes every column except Id and passes them by position to AddRow. Lookups
 * go through FindById on that key. Table properties find their tables by their own names, and row
 * properties find their columns the same way.
 */
using System;
using System.Data;

namespace D.Convert.Data
{
    /// <summary>
    /// User profiles (persons performing the conversion), stored in Pouzivatel.xml.
    /// </summary>
    public class Pouzivatel : TypedDataSet
    {
        /// <summary>
        /// Both tables are created and added here, so each Pouzivatel instance owns its own pair.
        /// </summary>
        public Pouzivatel()
            : base("Pouzivatel", "http://tempuri.org/Pouzivatel.xsd", new UserDataTable(), new DefaultValuesDataTable())
        {
        }

        /// <summary>
        /// User and DefaultValues must keep the names of their tables, because the table lookup
        /// uses the property name.
        /// </summary>
        public UserDataTable User => Table<UserDataTable>();
        public DefaultValuesDataTable DefaultValues => Table<DefaultValuesDataTable>();

        public class UserDataTable : TypedTable<UserRow>
        {
            public UserDataTable() : base("User", b => new UserRow(b))
            {
                // Auto-increment starts at 1 with step 1, so on an empty table the first added row
                // gets Id 1 and the next gets 2.
                AddKey("Id", typeof(int), true);
                AddColumns(typeof(string), "FyzickaOsobaMeno", "FyzickaOsobaPriezvisko", "FyzickaOsobaFunkcia",
                    "OpravnenaOsobaNazov", "OpravnenaOsobaIco", "UriSchranky",
                    "SignCert", "SignCertName", "SignCertIssuer", "SignCertSerial");
                // The *Location, TsaId and *AuthType columns are int, and DBNull in any of them
                // reads as 0 through the row properties.
                AddColumns(typeof(int), "SignCertLocation");
                AddColumns(typeof(string), "SignaturePolicyId", "DigestAlgUri",
                    "TsSslCert", "TsSslCertName", "TsSslCertIssuer", "TsSslCertSerial");
                AddColumns(typeof(int), "TsSslCertLocation", "TsaId", "TsaAuthType");
                AddColumns(typeof(string), "TsaLoginName", "TsaLoginPassword");
                AddColumns(typeof(int), "VerifyAuthType");
                AddColumns(typeof(string), "VerifyLoginName", "VerifyLoginPassword",
                    "VerifyCert", "VerifyCertName", "VerifyCertIssuer", "VerifyCertSerial");
                AddColumns(typeof(int), "VerifyCertLocation");
                AddColumns(typeof(string), "EzzkAppId", "EzzkUserName", "EzzkPassword");
            }

            /// <summary>
            /// The 33 arguments fill every column except the auto-increment Id, in declaration
            /// order: the ten strings up to signCertSerial, then signCertLocation, and so on to
            /// ezzkPassword. AddRow counts only columns that are not auto-increment, so reordering
            /// parameters or columns shifts values into the wrong columns. Null strings are stored
            /// as DBNull.
            /// </summary>
            public UserRow AddUserRow(string fyzickaOsobaMeno, string fyzickaOsobaPriezvisko, string fyzickaOsobaFunkcia,
                string opravnenaOsobaNazov, string opravnenaOsobaIco, string uriSchranky,
                string signCert, string signCertName, string signCertIssuer, string signCertSerial, int signCertLocation,
                string signaturePolicyId, string digestAlgUri,
                string tsSslCert, string tsSslCertName, string tsSslCertIssuer, string tsSslCertSerial, int tsSslCertLocation,
                int tsaId, int tsaAuthType, string tsaLoginName, string tsaLoginPassword,
                int verifyAuthType, string verifyLoginName, string verifyLoginPassword,
                string verifyCert, string verifyCertName, string verifyCertIssuer, string verifyCertSerial, int verifyCertLocation,
                string ezzkAppId, string ezzkUserName, string ezzkPassword)
                => AddRow(fyzickaOsobaMeno, fyzickaOsobaPriezvisko, fyzickaOsobaFunkcia, opravnenaOsobaNazov, opravnenaOsobaIco,
                    uriSchranky, signCert, signCertName, signCertIssuer, signCertSerial, signCertLocation, signaturePolicyId,
                    digestAlgUri, tsSslCert, tsSslCertName, tsSslCertIssuer, tsSslCertSerial, tsSslCertLocation, tsaId, tsaAuthType,
                    tsaLoginName, tsaLoginPassword, verifyAuthType, verifyLoginName, verifyLoginPassword, verifyCert, verifyCertName,
                    verifyCertIssuer, verifyCertSerial, verifyCertLocation, ezzkAppId, ezzkUserName, ezzkPassword);

            /// <summary>
            /// Calls Rows.Find on the Id key and returns null when no row has that Id.
            /// </summary>
            public UserRow FindById(int id) => FindByKey(id);
        }

        /// <summary>
        /// A user. The *Location columns hold Settings.CertSearchLocation values, TsaId is the
        /// Konfiguracia TimestampAuthority Id, TsaAuthType and VerifyAuthType hold
        /// Settings.AuthorizationType values.
        /// </summary>
        public class UserRow : TypedRow
        {
            /// <summary>
            /// Rows are created only by the table's factory lambda, through NewRowFromBuilder.
            /// </summary>
            internal UserRow(DataRowBuilder builder) : base(builder) { }

            public int Id { get => Get<int>(); set => Set(value); }
            public string FyzickaOsobaMeno { get => Get<string>(); set => Set(value); }
            public string FyzickaOsobaPriezvisko { get => Get<string>(); set => Set(value); }
            public string FyzickaOsobaFunkcia { get => Get<string>(); set => Set(value); }
            public string OpravnenaOsobaNazov { get => Get<string>(); set => Set(value); }
            public string OpravnenaOsobaIco { get => Get<string>(); set => Set(value); }
            public string UriSchranky { get => Get<string>(); set => Set(value); }
            public string SignCert { get => Get<string>(); set => Set(value); }
            public string SignCertName { get => Get<string>(); set => Set(value); }
            public string SignCertIssuer { get => Get<string>(); set => Set(value); }
            public string SignCertSerial { get => Get<string>(); set => Set(value); }
            public int SignCertLocation { get => Get<int>(); set => Set(value); }
            public string SignaturePolicyId { get => Get<string>(); set => Set(value); }
            public string DigestAlgUri { get => Get<string>(); set => Set(value); }
            public string TsSslCert { get => Get<string>(); set => Set(value); }
            public string TsSslCertName { get => Get<string>(); set => Set(value); }
            public string TsSslCertIssuer { get => Get<string>(); set => Set(value); }
            public string TsSslCertSerial { get => Get<string>(); set => Set(value); }
            public int TsSslCertLocation { get => Get<int>(); set => Set(value); }
            public int TsaId { get => Get<int>(); set => Set(value); }
            public int TsaAuthType { get => Get<int>(); set => Set(value); }
            public string TsaLoginName { get => Get<string>(); set => Set(value); }
            public string TsaLoginPassword { get => Get<string>(); set => Set(value); }
            public int VerifyAuthType { get => Get<int>(); set => Set(value); }
            public string VerifyLoginName { get => Get<string>(); set => Set(value); }
            public string VerifyLoginPassword { get => Get<string>(); set => Set(value); }
            public string VerifyCert { get => Get<string>(); set => Set(value); }
            public string VerifyCertName { get => Get<string>(); set => Set(value); }
            public string VerifyCertIssuer { get => Get<string>(); set => Set(value); }
            public string VerifyCertSerial { get => Get<string>(); set => Set(value); }
            public int VerifyCertLocation { get => Get<int>(); set => Set(value); }
            public string EzzkAppId { get => Get<string>(); set => Set(value); }
            public string EzzkUserName { get => Get<string>(); set => Set(value); }
            public string EzzkPassword { get => Get<string>(); set => Set(value); }

            /// <summary>
            /// These test a column's stored DBNull. The matching string property reads null in that
            /// case, and a null written through the setter is stored as DBNull, so the check and
            /// the property agree.
            /// </summary>
            public bool IsOpravnenaOsobaIcoNull() => IsNull("OpravnenaOsobaIco");
            public bool IsTsSslCertIssuerNull() => IsNull("TsSslCertIssuer");
            public bool IsTsSslCertSerialNull() => IsNull("TsSslCertSerial");
            public bool IsVerifyLoginNameNull() => IsNull("VerifyLoginName");
            public bool IsVerifyCertNull() => IsNull("VerifyCert");
            public bool IsVerifyCertIssuerNull() => IsNull("VerifyCertIssuer");
            public bool IsVerifyCertSerialNull() => IsNull("VerifyCertSerial");
            public bool IsEzzkUserNameNull() => IsNull("EzzkUserName");
            public bool IsEzzkPasswordNull() => IsNull("EzzkPassword");
        }

        /// <summary>The default user (first row only).</summary>
        public class DefaultValuesDataTable : TypedTable<DefaultValuesRow>
        {
            /// <summary>
            /// The table has no key column, so nothing stops it from holding several rows or
            /// repeated values.
            /// </summary>
            public DefaultValuesDataTable() : base("DefaultValues", b => new DefaultValuesRow(b))
            {
                AddColumns(typeof(int), "User");
            }

            /// <summary>
            /// The single argument fills the User column.
            /// </summary>
            public DefaultValuesRow AddDefaultValuesRow(int user) => AddRow(user);
        }

        public class DefaultValuesRow : TypedRow
        {
            internal DefaultValuesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// A DBNull User reads as 0, so check IsUserNull first to tell an unset default from a
            /// stored 0.
            /// </summary>
            public int User { get => Get<int>(); set => Set(value); }

            public bool IsUserNull() => IsNull("User");

            /// <summary>
            /// Clears the default by storing DBNull, after which IsUserNull returns true and User
            /// reads 0.
            /// </summary>
            public void SetUserNull() => this["User"] = DBNull.Value;
        }
    }
}
