/*
 * Central static settings: resolves the program's folders and database connection string, holds
 * shared run state, and lazily loads three XML-backed datasets (Pouzivatel, Konfiguracia,
 * Ciselniky) from the per-user application data folder. Each dataset getter reads its file on
 * first use and caches the instance for the process. Each setter replaces the cache, accepts
 * pending changes and writes the file back. The default-value properties read the first
 * DefaultValues row of a cached dataset; when set, they edit a copy and assign it through the
 * dataset setter, so every change is persisted at once.
 */
using D.Convert.Data;
using System;
using System.ComponentModel;
using System.Deployment.Application;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace D.Convert.Common
{
    public static class Settings
    {
        #region Properties

        public static string PathToExeFolder
        {
            get
            {
                return Path.GetDirectoryName(Application.ExecutablePath);
            }
        }

        public static string PathToAppData
        {
            get
            {
                // This per-user folder holds the database file and all three XML files, whatever
                // the deployment type.
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "LORBENIA",
                    "D.Convert");
            }
        }

        public static string PathToDbFile
        {
            get
            {
                return Path.Combine(
                    PathToAppData,
                    "ZaznamyOKonverzii.sqlite");
            }
        }

        public static string PathToUserData
        {
            get
            {
                return DeploymentDataDirectory ?? PathToAppData;
            }
        }

        public static string PathToLicense
        {
            get
            {
                // Under ClickOnce the license sits in a Lic subfolder of the deployment data
                // directory. Otherwise it sits in the machine-wide common application data folder,
                // not in the per-user PathToAppData.
                return (DeploymentDataDirectory != null) ?
                    Path.Combine(PathToUserData, "Lic") :
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Lorbenia",
                        "D.Convert");
            }
        }

        /// <summary>
        /// The ClickOnce data directory when the program was deployed that way, else null. Mono has no
        /// ClickOnce: there the deployment type does not load, and the program is not network deployed.
        /// </summary>
        private static string DeploymentDataDirectory
        {
            // Evaluated on every access; the result is not cached.
            get
            {
                try
                {
                    return NetworkDeploymentDataDirectory();
                }
                catch (TypeLoadException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Kept out of line so the ApplicationDeployment type is resolved only when this method is
        /// compiled at its first call, inside the try of DeploymentDataDirectory. If it were
        /// inlined, the TypeLoadException would arise while compiling the caller and escape that
        /// catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string NetworkDeploymentDataDirectory()
        {
            return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory : null;
        }

        /// <summary>
        /// Shared run state set and read elsewhere; no default is given here, so each stays null
        /// until assigned.
        /// </summary>
        public static string PathToInputDir { get; set; }

        public static InputParamsCType InputParams { get; set; }

        public static OutputParamsCType OutputParams { get; set; }

        public static string ConnectionString
        {
            // Connection string for the SQLite file at PathToDbFile, using database format version
            // 3.
            get { return @"Data Source=" + PathToDbFile + "; " + "Version=3;"; }
        }

        #endregion



        /// <summary>
        /// Pouzivatel
        /// </summary>
        public static Pouzivatel Pouzivatel
        {
            get
            {
                // The file is read only while nothing is cached, so later edits to it are not
                // reread in this process. AcceptChanges marks the loaded rows Unchanged.
                if (_pouzivatel == null && File.Exists(Path.Combine(Settings.PathToAppData, "Pouzivatel.xml")))
                {
                    _pouzivatel = new Pouzivatel();
                    _pouzivatel.ReadXmlEncoded(Path.Combine(Settings.PathToAppData, "Pouzivatel.xml"));
                    _pouzivatel.AcceptChanges();
                }
                else if (_pouzivatel == null)
                {
                    // Without a file an empty dataset is cached, so this getter never returns
                    // null, unlike Konfiguracia and Ciselniky.
                    _pouzivatel = new Pouzivatel();
                }

                return _pouzivatel;
            }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                // The passed instance itself becomes the cache, so the caller's later edits to it
                // appear here but are not written until the next assignment.
                _pouzivatel = value;
                _pouzivatel.AcceptChanges();
                _pouzivatel.WriteXmlEncoded(Path.Combine(PathToAppData, "Pouzivatel.xml"));
            }
        }
        static Pouzivatel _pouzivatel;

        /// <summary>
        /// Konfiguracia
        /// </summary>
        public static Data.KonfiguraciaV31.Konfiguracia Konfiguracia
        {
            get
            {
                // Returns null while the file is missing, and checks for the file again on each
                // call until it exists.
                if (_konfiguracia == null && File.Exists(Path.Combine(Settings.PathToAppData, "Konfiguracia.xml")))
                {
                    _konfiguracia = new Data.KonfiguraciaV31.Konfiguracia();
                    _konfiguracia.ReadXml(Path.Combine(Settings.PathToAppData, "Konfiguracia.xml"));
                    _konfiguracia.AcceptChanges();
                }
                return _konfiguracia;
            }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                _konfiguracia = value;
                _konfiguracia.AcceptChanges();
                // Uses plain WriteXml, whereas Pouzivatel uses its encoded reader and writer.
                _konfiguracia.WriteXml(Path.Combine(PathToAppData, "Konfiguracia.xml"));
            }
        }
        static Data.KonfiguraciaV31.Konfiguracia _konfiguracia;


        /// <summary>
        /// Ciselniky
        /// </summary>
        public static Ciselniky Ciselniky
        {
            get
            {
                // Returns null when the file is missing; DefaultTypFormulara then reads no default.
                if (_ciselniky == null && File.Exists(Path.Combine(Settings.PathToAppData, "Ciselniky.xml")))
                {
                    _ciselniky = new Ciselniky();
                    _ciselniky.ReadXml(Path.Combine(Settings.PathToAppData, "Ciselniky.xml"));
                    _ciselniky.AcceptChanges();
                }
                return _ciselniky;
            }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));

                // The cache holds the caller's instance, so the pruning below also changes the
                // caller's dataset.
                _ciselniky = value;
                // Walks from last row to first because Delete removes a row in the Added state at
                // once, which would shift later indices under a forward loop. Unchanged rows are
                // only marked, then removed by AcceptChanges below. With Values "A", "", "B", the
                // loop keeps index 2, deletes index 1 and keeps index 0. The same pruning repeats
                // for each of the eight code lists.
                for (var x = _ciselniky.TypKonverzie.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.TypKonverzie[x - 1].Value))
                        _ciselniky.TypKonverzie[x - 1].Delete();
                }

                for (var x = _ciselniky.DruhPovodnehoDokumentu.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.DruhPovodnehoDokumentu[x - 1].Value))
                        _ciselniky.DruhPovodnehoDokumentu[x - 1].Delete();
                }

                for (var x = _ciselniky.FormatDokumentu.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.FormatDokumentu[x - 1].Value))
                        _ciselniky.FormatDokumentu[x - 1].Delete();
                }

                for (var x = _ciselniky.FormatPapiera.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.FormatPapiera[x - 1].Value))
                        _ciselniky.FormatPapiera[x - 1].Delete();
                }

                for (var x = _ciselniky.SlovnyOpis.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.SlovnyOpis[x - 1].Value))
                        _ciselniky.SlovnyOpis[x - 1].Delete();
                }

                for (var x = _ciselniky.MiestoUmiestnenia.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.MiestoUmiestnenia[x - 1].Value))
                        _ciselniky.MiestoUmiestnenia[x - 1].Delete();
                }

                for (var x = _ciselniky.StavAutorizacie.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.StavAutorizacie[x - 1].Value))
                        _ciselniky.StavAutorizacie[x - 1].Delete();
                }

                for (var x = _ciselniky.StavCasovejPeciatky.Rows.Count; x > 0; x--)
                {
                    if (string.IsNullOrEmpty(_ciselniky.StavCasovejPeciatky[x - 1].Value))
                        _ciselniky.StavCasovejPeciatky[x - 1].Delete();
                }

                // Commits the deletions before the file is written, so the cache and the file hold
                // the same rows.
                _ciselniky.AcceptChanges();
                _ciselniky.WriteXml(Path.Combine(PathToAppData, "Ciselniky.xml"));
            }
        }
        static Ciselniky _ciselniky;


        /// <summary>
        /// Default Value of "TypFormulara" CodeList
        /// </summary>
        public static int? DefaultTypFormulara
        {
            get
            {
                // Only the first DefaultValues row is read. The result is null when there is no
                // file, no row, or an empty TypFormulara field.
                return Ciselniky == null || Ciselniky.DefaultValues.Rows.Count == 0 || Ciselniky.DefaultValues[0].IsTypFormularaNull() ?
                    null : (int?)Ciselniky.DefaultValues[0].TypFormulara;
            }
            set
            {
                // Edits a copy, so the cached dataset is unchanged until the assignment below.
                // That assignment goes through the Ciselniky setter, which also prunes empty
                // code-list rows and writes the file.
                var cis = (Ciselniky)Ciselniky.Copy();

                // With a value, a first row is created if none exists. With null the field is
                // cleared, and a table with no rows stays empty.
                if (value.HasValue)
                {
                    if (cis.DefaultValues.Rows.Count == 0)
                        cis.DefaultValues.AddDefaultValuesRow(value.Value);
                    else
                        cis.DefaultValues[0].TypFormulara = value.Value;
                }
                else
                {
                    if (cis.DefaultValues.Rows.Count > 0)
                        cis.DefaultValues[0].SetTypFormularaNull();
                }

                cis.AcceptChanges();
                Ciselniky = cis;
            }
        }

        public static int? DefaultUser
        {
            get
            {
                return Pouzivatel == null || Pouzivatel.DefaultValues.Rows.Count == 0 || Pouzivatel.DefaultValues[0].IsUserNull() ?
                    null : (int?)Pouzivatel.DefaultValues[0].User;
            }
            set
            {
                // Does nothing while the user table is empty, so no default user can be stored
                // before a user exists.
                if (Pouzivatel.User.Rows.Count == 0)
                    return;

                var pouzivatel = (Pouzivatel)Pouzivatel.Copy();

                if (value.HasValue)
                {
                    if (pouzivatel.DefaultValues.Rows.Count == 0)
                        pouzivatel.DefaultValues.AddDefaultValuesRow(value.Value);
                    else
                        pouzivatel.DefaultValues[0].User = value.Value;
                }
                else
                {
                    if (pouzivatel.DefaultValues.Rows.Count > 0)
                        pouzivatel.DefaultValues[0].SetUserNull();
                }

                // Only this table is accepted here; the Pouzivatel setter then accepts the whole
                // copy and writes it to disk.
                pouzivatel.DefaultValues.AcceptChanges();
                Pouzivatel = pouzivatel;
            }
        }

        #region Enums

        /// <summary>
        /// Bit flags that combine: LtoE | EtoL is 3, adding LicenseInfo gives 7, and None means no
        /// access.
        /// </summary>
        [Flags]
        public enum LicenseAccess
        {
            None = 0,
            LtoE = 1,
            EtoL = 2,
            LicenseInfo = 4
        }

        /// <summary>
        /// Values are 0, 1 and 2 in declaration order, so Konverzia is the default value.
        /// </summary>
        public enum OperationType
        {
            Konverzia,
            Add,
            Edit
        }

        /// <summary>
        /// No member is 0, so default(SignatureType) matches no named value.
        /// </summary>
        public enum SignatureType
        {
            XAdES_ZEP = 1,
            ASiC = 2
        }

        /// <summary>
        /// Values are 1, 2 and 4, and none is 0, so default(CertSearchLocation) matches no named
        /// member.
        /// </summary>
        public enum CertSearchLocation
        {
            WindowsUserProfile = 1,
            Card = 2,
            File = 4
        }

        /// <summary>
        /// The Description attributes carry Slovak display texts readable through
        /// DescriptionAttribute; the numeric values 0 to 2 are explicit.
        /// </summary>
        public enum AuthorizationType
        {
            [Description("Bez autorizácie")]
            Anonymous = 0,
            [Description("Certifikát")]
            Certificate = 1,
            [Description("Meno / Heslo")]
            LoginPassword = 2
        }
        #endregion
        #region Enums (DefaultValues)

        /// <summary>
        /// Both status enums use the same numbers 1 to 3 and the same descriptions. They are still
        /// separate types, so a value needs a cast to pass from one to the other.
        /// </summary>
        public enum StavAutorizacie
        {
            [Description("Platná")]
            Platna = 1,
            [Description("Neplatná")]
            Neplatna = 2,
            [Description("Nie je možné zistiť")]
            NieJeMozneZistit = 3,
        }

        public enum StavCasovejPeciatky
        {
            [Description("Platná")]
            Platna = 1,
            [Description("Neplatná")]
            Neplatna = 2,
            [Description("Nie je možné zistiť")]
            NieJeMozneZistit = 3,
        }
        #endregion
    }
}
