/*
 * Static helpers shared by the program's forms and services: WinForms input behaviour wired
 * through event handlers, reading and checking configuration and Ciselniky XML, registry lookups,
 * creation of the local SQLite record database, proxy settings and certificate lookup. The XML
 * path runs through GetKonfiguraciaType, which maps a file's root namespace to a typed DataSet
 * class, and ValidateXmlAgainstDatasetSchema, which checks a file against the schema that class
 * writes; NacitajZoradCiselniky copies Ciselniky rows into a target DataSet in sorted order.
 * Several methods read the static Settings class (Ciselniky, Konfiguracia, PathToDbFile,
 * ConnectionString), which must be filled before they run. The UI helpers keep their state only in
 * the closures of the handlers they attach, so calling one twice on the same control attaches a
 * second set of handlers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Drawing;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;

using D.Convert.Data;
using D.Convert.Data.KonfiguraciaV21;
using D.Convert.Data.KonfiguraciaV30;
using D.Convert.Data.KonfiguraciaV31;
using KonfiguraciaV30 = D.Convert.Data.KonfiguraciaV30.Konfiguracia;
using KonfiguraciaV21 = D.Convert.Data.KonfiguraciaV21.Konfiguracia;
using KonfiguraciaV31 = D.Convert.Data.KonfiguraciaV31.Konfiguracia;

namespace D.Convert.Common
{
    /// <summary>
    /// All members are static; the Control and TextBox helpers are extension methods and need no
    /// instance.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Pre všetky zdedené prvky typu TextBox a ComboBox funkcia nastaví svetlý odtieň farby pozadia pri prechode kurzora na prvok.
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="activeControlColor"></param>
        public static void SetActiveControlColor(this Control ctrl, Color activeControlColor)
        {
            // A single variable is captured by every Enter and Leave handler below; each Enter
            // stores the entering control's current colour in it, so a Leave restores the colour
            // stored by the most recent Enter among all these controls.
            var originalColor = Control.DefaultBackColor;
            // Controls of classes derived from TextBox are not found, because GetAllControls
            // compares runtime types exactly.
            var textboxes = GetAllControls(ctrl, typeof(TextBox));
            foreach (var c in textboxes)
            {
                if (c is TextBox textBox)
                {
                    textBox.Enter += (sender, args) =>
                    {
                        originalColor = textBox.BackColor;
                        textBox.BackColor = activeControlColor;
                    };
                    textBox.Leave += (sender, args) => { textBox.BackColor = originalColor; };
                }
            }

            // ComboBox subclasses are skipped for the same reason as TextBox subclasses above.
            var combos = GetAllControls(ctrl, typeof(ComboBox));
            foreach (var c in combos)
            {
                if (c is ComboBox combo)
                {
                    combo.Enter += (sender, args) =>
                    {
                        originalColor = combo.BackColor;
                        combo.BackColor = activeControlColor;
                    };
                    combo.Leave += (sender, args) => { combo.BackColor = originalColor; };
                }
            }
        }

        /// <summary>
        /// Pozistrackuje rekurzívne všetky podriadené prvky daného Controlu vrátane ich potomkov.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="type"></param>
        /// <returns>Vráti všetky zdedené prvky pre daný Control.</returns>
        private static IEnumerable<Control> GetAllControls(Control control, Type type)
        {
            // ToArray takes a snapshot of the direct children; the returned query stays lazy and
            // is evaluated when the caller iterates it.
            var controls = control.Controls.Cast<Control>().ToArray();
            // Descendants of each child come first, then the direct children; the root control
            // itself is never part of the result, and the filter keeps only controls whose
            // GetType() equals the given type.
            return controls.SelectMany(ctrl => GetAllControls(ctrl, type))
                .Concat(controls)
                .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Funkcia nastaví vstupné textové pole tak, aby sa pri zadávaní znakov nezobrazovali priamo.
        /// Znaky sa zobrazia keď sa vstupne pole presunie do popredia.
        /// </summary>
        /// <param name="textBox"></param>
        public static void SetPasswordTextboxOnFocus(this TextBox textBox)
        {
            // A box that already has focus when this runs shows its text at once; any other box
            // starts masked.
            textBox.UseSystemPasswordChar = !textBox.Focused;

            // The colour is read once here, so every Leave sets the background back to the colour
            // the box had when this method ran, whatever happened to it while focused.
            var originalColor = textBox.BackColor;
            textBox.Enter += (sender, args) => { textBox.UseSystemPasswordChar = false; };
            textBox.Leave += (sender, args) =>
            {
                textBox.UseSystemPasswordChar = true;
                textBox.BackColor = originalColor;
            };
        }

        /// <summary>
        /// Odstráni zo vstupného riadku znaky, ktoré nie sú čísla a kód spracovaného znaku je false.
        /// </summary>
        /// <param name="e"></param>
        public static void AllowNumbersOnly_KeyPress(KeyPressEventArgs e)
        {
            // Backspace. Delete and the arrow keys raise no KeyPress: their key codes, cast to chars, are '.', '%', '\'',
            // '&' and '(', which are refused below.
            if (e.KeyChar == (char)Keys.Back)
            {
                return;
            }

            // .NET's \d covers Unicode decimal digits, so digits of other scripts pass as well as
            // 0-9; every other character, including control characters other than Backspace such
            // as Enter's '\r', is refused.
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), @"\D"))
            {
                e.Handled = true; // discard it
            }
        }

        public static void FormatNumbers_TextChanged(Object sender, EventArgs e)
        {
            // Can be attached to the TextChanged of any Control; senders that are not controls are
            // ignored.
            if (!(sender is Control))
            {
                return;
            }

            // int.TryParse accepts surrounding whitespace and a sign, so " 007" becomes "7", while
            // "0" and "-5" clear the text; text that is not an integer or exceeds int range, such
            // as "12a" or "9999999999", is left as it is.
            if (!string.IsNullOrWhiteSpace(((Control)sender).Text) && int.TryParse(((Control)sender).Text, out var outNum))
            {
                ((Control)sender).Text = outNum > 0 ? outNum.ToString() : null;
            }
        }

        /// <summary>
        /// Skopiruj konfiguračný súbor do lokálnej aplikácie, pokiaľ existuje a v lokálnej aplikácii nenájde.
        /// </summary>
        /// <param name="pathToSourceFile"></param>
        /// <param name="pathToDestinationFolder"></param>
        public static void CopyConfigFile(string pathToSourceFile, string pathToDestinationFolder)
        {
            // A missing source file is not an error; the call then does nothing.
            if (string.IsNullOrWhiteSpace(pathToSourceFile) || !File.Exists(pathToSourceFile))
            {
                return;
            }

            var filename = Path.GetFileName(pathToSourceFile);

            // A file already in the destination is never overwritten, so the local copy is kept
            // whatever its content; File.Copy throws if the destination folder does not exist.
            if (!File.Exists(Path.Combine(pathToDestinationFolder, filename)))
            {
                File.Copy(pathToSourceFile, Path.Combine(pathToDestinationFolder, filename));
            }
        }

        /// <summary>
        /// Overenie schémy dátovej sady podľa akceptovaného formátu
        /// </summary>
        /// <param name="path"></param>
        /// <param name="typ"></param>
        /// <param name="error"></param>
        /// <returns>Vráti true, ak je xml súbor validný</returns>
        public static bool ValidateXmlAgainstDatasetSchema(string path, Type typ, out string error)
        {
            // Only these four typed DataSets are accepted; an instance of the matching one
            // supplies both the schema and the object that reads the file.
            DataSet ds;
            if (typ == typeof(KonfiguraciaV21))
            {
                ds = new KonfiguraciaV21();
            }
            else if (typ == typeof(KonfiguraciaV30))
            {
                ds = new KonfiguraciaV30();
            }
            else if (typ == typeof(KonfiguraciaV31))
            {
                ds = new KonfiguraciaV31();
            }
            else if (typ == typeof(Ciselniky))
            {
                ds = new Ciselniky();
            }
            else
            {
                error = "Nepodporovaný typ " + typ;
                return false;
            }

            // The schema is produced by the DataSet definition itself through WriteXmlSchema, so
            // no separate XSD file is needed; the stream is rewound so XmlReader reads it from the
            // start.
            var msSchema = new MemoryStream();
            ds.WriteXmlSchema(msSchema);
            msSchema.Seek(0, SeekOrigin.Begin);

            string errorMsg = string.Empty;
            var settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationFlags = XmlSchemaValidationFlags.ProcessInlineSchema
                                       | XmlSchemaValidationFlags.ProcessSchemaLocation
                                       | XmlSchemaValidationFlags.ReportValidationWarnings
                                       | XmlSchemaValidationFlags.ProcessIdentityConstraints;
            // The schema is registered under the DataSet's namespace; because
            // ReportValidationWarnings is set and warnings also carry an Exception, a warning such
            // as an element with no matching schema ends up in the error text just like an error.
            settings.Schemas.Add(ds.Namespace, XmlReader.Create(msSchema));
            // Problems are collected rather than thrown, each after a newline, so the reader keeps
            // going and all problems found in the file are reported in one pass.
            settings.ValidationEventHandler += (sender, args) =>
            {
                if (args.Exception != null)
                    errorMsg += Environment.NewLine + args.Exception;
            };

            // The reader closes the file that it reads when it is closed, also where ReadXml throws.
            settings.CloseInput = true;
            // A missing path or a file that is not well-formed XML throws out of this method
            // instead of being reported through error.
            using (var reader = XmlReader.Create(File.OpenRead(path), settings))
            {
                ds.ReadXml(reader); // invokes ValidationEventHandler for invalid XML
            }

            msSchema.Flush();
            msSchema.Close();

            // Trim removes the newline that every collected message starts with; an empty result
            // means the file passed.
            error = errorMsg.Trim();

            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// Vstupný dataset sa vyčistí a naplní šablónovými hodnotmi. Funkcia vráti číselný kód chyby v hodnotách šablón.
        /// </summary>
        /// <param name="ciselniky"></param>
        /// <param name="fileName"></param>
        /// <returns>Kód chyby</returns>
        public static int NacitajZoradCiselniky(ref Ciselniky ciselniky, string fileName = null)
        {
            // Stays 0 unless ImportSortedRows meets a row with an empty sort value, which sets it
            // to 1.
            var result = 0;
            Ciselniky sourceCiselniky;
            // Without a file name Settings.Ciselniky is the source and must already be loaded; a
            // named file that does not exist throws FileNotFoundException.
            if (string.IsNullOrEmpty(fileName))
            {
                sourceCiselniky = Settings.Ciselniky;
                if (sourceCiselniky == null)
                {
                    throw new ArgumentNullException("Ciselniky");
                }
            }
            else if (File.Exists(fileName))
            {
                sourceCiselniky = new Ciselniky();
                sourceCiselniky.ReadXml(fileName);
            }
            else
            {
                throw new FileNotFoundException($@"Súbor '{fileName}' sa nenašiel.");
            }

            // The DataSet passed by ref is emptied and refilled in place and never replaced by a
            // new instance, so existing references to it and its tables see the new rows.
            ciselniky.Clear();

            ImportSortedRows(sourceCiselniky.TypKonverzie, sourceCiselniky.TypKonverzie.ValueColumn, ciselniky.TypKonverzie);
            ImportSortedRows(sourceCiselniky.DruhPovodnehoDokumentu, sourceCiselniky.DruhPovodnehoDokumentu.ValueColumn, ciselniky.DruhPovodnehoDokumentu);
            ImportSortedRows(sourceCiselniky.FormatDokumentu, sourceCiselniky.FormatDokumentu.ValueColumn, ciselniky.FormatDokumentu);
            ImportSortedRows(sourceCiselniky.FormatPapiera, sourceCiselniky.FormatPapiera.ValueColumn, ciselniky.FormatPapiera);

            // Rows.Add maps the values by column position, giving the table a first row with key
            // -1 and empty texts ahead of all source rows; the same is done below for SlovnyOpis,
            // StavAutorizacie and StavCasovejPeciatky, whose two values fit their two columns.
            ciselniky.MiestoUmiestnenia.Rows.Add(-1, "", "");
            ImportSortedRows(sourceCiselniky.MiestoUmiestnenia, sourceCiselniky.MiestoUmiestnenia.ValueColumn, ciselniky.MiestoUmiestnenia);

            ciselniky.SlovnyOpis.Rows.Add(-1, "", "");
            ImportSortedRows(sourceCiselniky.SlovnyOpis, sourceCiselniky.SlovnyOpis.ValueColumn, ciselniky.SlovnyOpis);

            // These three tables are ordered by other columns than ValueColumn, and the
            // empty-value check applies to those columns.
            ImportSortedRows(sourceCiselniky.TypFormulara, sourceCiselniky.TypFormulara.NazovColumn, ciselniky.TypFormulara);
            ImportSortedRows(sourceCiselniky.FormatyPapiera, sourceCiselniky.FormatyPapiera.FormatPapieraColumn, ciselniky.FormatyPapiera);
            ImportSortedRows(sourceCiselniky.BezpecnostnePrvky, sourceCiselniky.BezpecnostnePrvky.VyskytNaListeColumn, ciselniky.BezpecnostnePrvky);

            // DefaultValues rows are copied in source order and without the empty-value check, so
            // they never change the result.
            foreach (DataRow row in sourceCiselniky.DefaultValues.Rows)
            {
                ciselniky.DefaultValues.ImportRow(row);
            }

            ciselniky.StavAutorizacie.Rows.Add(-1, "");
            ImportSortedRows(sourceCiselniky.StavAutorizacie, sourceCiselniky.StavAutorizacie.ValueColumn, ciselniky.StavAutorizacie);

            ciselniky.StavCasovejPeciatky.Rows.Add(-1, "");
            ImportSortedRows(sourceCiselniky.StavCasovejPeciatky, sourceCiselniky.StavCasovejPeciatky.ValueColumn, ciselniky.StavCasovejPeciatky);

            // AcceptChanges marks every added and imported row as unchanged, so the refilled
            // DataSet starts with no pending changes for HasChanges or GetChanges.
            ciselniky.AcceptChanges();

            return result;

            // Zapíše vzostupne zoradené riadky do cieľovej tabuľky.
            // Ak je v triediacom stĺpci prázdna hodnota, riadok sa preskočí a funkcia nastaví kód 1.
            void ImportSortedRows(DataTable input, DataColumn sortColumn, DataTable output)
            {
                // Rows come in the order that Sort returns; a null, empty or whitespace value in
                // the sort column (DBNull also gives an empty string) skips that row and sets
                // result to 1 for the whole call, while the remaining rows are still copied
                // through ImportRow.
                foreach (DataRow row in input.Sort(sortColumn, "ASC").Rows)
                {
                    if (String.IsNullOrWhiteSpace(row[sortColumn.ColumnName].ToString()))
                    {
                        result = 1;
                    }
                    else
                    {
                        output.ImportRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// Funkcia skontroluje atribút xmlns, podľa ktorého rozpozná typ objektu Konfigurácie.
        /// </summary>
        /// <param name="pathToFile"></param>
        /// <returns>Vráti typ Konfigurácie</returns>
        /// <exception cref="Exception"></exception>
        public static Type GetKonfiguraciaType(string pathToFile)
        {
            // The whole file is parsed only to read the root element's namespace; the returned
            // type is one that ValidateXmlAgainstDatasetSchema accepts.
            var configurationDoc = new XmlDocument();
            configurationDoc.Load(pathToFile);

            var xmlns = configurationDoc.DocumentElement?.NamespaceURI;
            // Matching is exact and case-sensitive on the namespace URI; any other value,
            // including an empty namespace, throws with that value in the message.
            switch (xmlns)
            {
                case "http://tempuri.org/KonfiguraciaV21.xsd":
                    return typeof(KonfiguraciaV21 );
                case "http://tempuri.org/KonfiguraciaV30.xsd":
                    return typeof(KonfiguraciaV30);
                case "http://lorbenia.sk/d.convert/v31/Konfiguracia.xsd":
                    return typeof(KonfiguraciaV31);
                default:
                    throw new Exception($@"Nerozpoznané xmlns=""{xmlns}""");
            }
        }

        /// <summary>
        /// Vráti koncovku súboru pre daný mime typ
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns>Vráti príponu súboru</returns>
        public static string GetFileExtension(string mimeType)
        {
            // Null, empty or whitespace input gives an empty extension without touching the
            // registry.
            if (string.IsNullOrWhiteSpace(mimeType)) return string.Empty;

            // The Windows MIME database is tried first, with the type exactly as passed,
            // parameters included; GetValue returns null when the key or value is missing, and a
            // hit is returned as stored there.
            var extension = Registry.GetValue($@"HKEY_CLASSES_ROOT\MIME\Database\Content Type\{mimeType}", "Extension", null)?.ToString();
            if (!string.IsNullOrEmpty(extension))
            {
                return extension;
            }

            // Parameters after ';' are dropped only for the built-in table: "application/pdf;
            // charset=x" misses the registry, becomes "application/pdf" and gives ".pdf"; spaces
            // before the ';' remain and prevent a match.
            if (mimeType.Contains(";"))
                mimeType = mimeType.Substring(0, mimeType.IndexOf(";", StringComparison.Ordinal));

            // Lower-casing makes the table case-insensitive, but the default branch returns the
            // text without lower-casing.
            switch (mimeType.ToLowerInvariant())
            {
                // Vráti prednastavené prvky, ak nie je hodnota nájdená v register klúči aplikácie
                case "application/xml":
                case "application/vnd.gov.sk.xmldatacontainer+xml":
                case "application/x-eform-xml":
                    return ".xml";
                case "application/pdf":
                    return ".pdf";
                case "application/msword":
                    return ".doc";
                case "application/rtf":
                case "text/rtf":
                    return ".rtf";
                case "text/plain":
                    return ".txt";
                case "image/jpeg":
                    return ".jpeg";
                case "image/tiff":
                    return ".tiff";
                case "image/png":
                    return ".png";
                case "application/excel":
                    return ".xls";
                case "application/vnd.openxmlformats-officedocument.wordprocessingml.document":
                    return ".docx";
                case "application/vnd.oasis.opendocument.text":
                    return ".odt";
                case "application/vnd.oasis.opendocument.spreadsheet":
                    return ".ods";
                case "image/gif":
                    return ".gif";
                case "text/csv":
                    return ".csv";
                case "application/zip":
                    return ".zip";
                case "application/x-gzip":
                    return ".gz";
                case "application/x-tar":
                    return ".tar";
                case "application/gnutar":
                    return ".tgz";

                default:
                    // An unknown type becomes an extension by prefixing a dot, so "foo/bar" gives
                    // ".foo/bar"; a value that already starts with a dot, such as ".pdf", comes
                    // back unchanged.
                    return mimeType.StartsWith(".") ? mimeType : "." + mimeType;
            }
        }

        /// <summary>
        /// Vytvoriť lokálnu Sqlite databázu v ak už neexistuje.
        /// </summary>
        public static void CreateDatabase()
        {
            // An existing database file is left untouched, so the table below is created only
            // together with the file.
            if (File.Exists(Settings.PathToDbFile))
            {
                return;
            }

            var sqliteConnection = new SQLiteConnection(Settings.ConnectionString);

            try
            {
                // The folder is made first so that the database file can be created in it.
                string directory = Path.GetDirectoryName(Settings.PathToDbFile) + string.Empty;
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // CreateFile makes an empty database file; the table is then created over the
                // connection opened from Settings.ConnectionString.
                SQLiteConnection.CreateFile(Settings.PathToDbFile);

                sqliteConnection.Open();
                var dbCommand = sqliteConnection.CreateCommand();

                //Create Table
                dbCommand.CommandText = @"CREATE TABLE [ZaznamOKonverzii] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL
, [EvidencneCislo] TEXT NOT NULL
, [DatumVykonaniaKonverzie] DATETIME NOT NULL
, [TypKonverzie] INTEGER NOT NULL
, [FormatPovodnehoDokumentu] TEXT NOT NULL
, [FormatNovovzniknutehoDokumentu] TEXT NOT NULL
, [FormatPapiera] TEXT NOT NULL
, [InyFormat] TEXT NULL
, [DruhPovodnehoDokumentu] TEXT NOT NULL
, [NazovPovodnehoDokumentu] TEXT NOT NULL
, [FyzickaOsobaMeno] TEXT NOT NULL
, [FyzickaOsobaPriezvisko] TEXT NOT NULL
, [FyzickaOsobaFunkcia] TEXT NOT NULL
, [OpravnenaOsobaNazov] TEXT NULL
, [OpravnenaOsobaIcoPravnickejOsoby] TEXT NULL
, [PouzityProstriedok] TEXT NOT NULL
, [AutorizacneUdajePovodnehoDokumentu] TEXT NULL
, [VysledokOvereniaPlatnostiAutorizacie] TEXT NULL
, [BezpecnostnePrvkyDokumentu] TEXT NULL
, [HashDokumentu] TEXT NULL
, [FunkciaPreHash] TEXT NULL
, [Podpisal] TEXT NULL
, [Subor] TEXT NULL
, [PocetListov] INTEGER NULL
, [PocetStran] INTEGER NULL
);";

                dbCommand.CommandType = System.Data.CommandType.Text;
                dbCommand.ExecuteNonQuery();
            }
            finally
            {
                // Closing in finally also runs when creating the folder, the file or the table
                // throws; the exception itself still reaches the caller.
                if (sqliteConnection.State == ConnectionState.Open)
                {
                    sqliteConnection.Close();
                }
            }
        }

        /// <summary>
        /// Funkcia skontroluje v registroch, či je daná aplikácia nainštalovaná.
        /// </summary>
        /// <param name="appDisplayName"></param>
        /// <param name="fullNameSearch"></param>
        /// <param name="x64BitPlatform"></param>
        /// <returns>Vráti true ak nájde hodnotu v registroch</returns>
        public static bool IsApplicationInstalled(string appDisplayName, bool fullNameSearch = false, bool? x64BitPlatform = null)
        {
            var result = false;
            // null searches both keys, false only the plain Uninstall key and true only the
            // Wow6432Node one; results are OR-ed, so one match in either is enough. For a 32-bit
            // process on 64-bit Windows the registry redirects the plain path to Wow6432Node as
            // well.
            if (x64BitPlatform == null || x64BitPlatform == false)
            {
                // These calls resolve to the overload below because their second argument is a
                // string.
                result |= IsApplicationInstalled(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", appDisplayName, fullNameSearch);
            }
            if (x64BitPlatform == null || x64BitPlatform == true)
            {
                result |= IsApplicationInstalled(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall", appDisplayName, fullNameSearch);
            }
            return result;
        }

        /// <summary>
        /// Searches one Uninstall key under HKEY_LOCAL_MACHINE and returns true at the first subkey
        /// whose DisplayName matches.
        /// </summary>
        public static bool IsApplicationInstalled(string uninstallKey, string displayName, bool fullNameSearch = false)
        {
            // A missing key gives null and counts as not installed.
            using var regKey = Registry.LocalMachine.OpenSubKey(uninstallKey);

            if (regKey == null) { return false; }

            foreach (var subkeyName in regKey.GetSubKeyNames())
            {
                // Subkeys that cannot be opened or have no DisplayName value are skipped.
                using var subKey = regKey.OpenSubKey(subkeyName);
                var displayNameValue = subKey?.GetValue("DisplayName");

                if (displayNameValue == null) continue;

                // Without fullNameSearch a case-insensitive prefix is enough, so "Foo" matches
                // "Foo Reader 2" and an empty name matches any entry; with fullNameSearch the
                // whole name must be equal, ignoring case.
                if (!fullNameSearch && displayNameValue.ToString().StartsWith(displayName, StringComparison.OrdinalIgnoreCase)) { return true; }
                else if (fullNameSearch && displayNameValue.ToString().Equals(displayName, StringComparison.OrdinalIgnoreCase)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Vráti nastavenie proxy servera v závislosti na konfigurácii aplikácie.
        /// </summary>
        /// <returns></returns>
        public static System.Net.IWebProxy GetProxy()
        {
            // Only the first row of Nastavenia supplies the proxy settings.
            var nastavenia = Settings.Konfiguracia.Nastavenia[0];
            if (nastavenia is null || nastavenia.IsWebProxyUriNull() || string.IsNullOrEmpty(nastavenia.WebProxyUri))
            {
                // A WebProxy with no address sends requests directly, so no proxy is used.
                return new WebProxy();
            }

            Uri proxyUri;
            if (nastavenia.WebProxyUri.Contains(@"://") && nastavenia.WebProxyUri.IndexOf(@"://", StringComparison.InvariantCulture) > 0)
            {
                proxyUri = new Uri($"{nastavenia.WebProxyUri}");
            }
            else
            {
                proxyUri = new Uri($"http://{nastavenia.WebProxyUri}"); //- pridanie <http://> prefixu if less;
            }

            if (!nastavenia.IsWebProxyPortNull() && !string.IsNullOrWhiteSpace(nastavenia.WebProxyPort))
            {
                proxyUri = new Uri($@"{proxyUri.Scheme}://{proxyUri.Host}:{nastavenia.WebProxyPort}{proxyUri.PathAndQuery}");
            }

            // false for BypassOnLocal means local addresses also go through the proxy; without a
            // configured user the proxy gets the default credentials of the process user.
            return new WebProxy(proxyUri, false)
            {
                Credentials = !string.IsNullOrWhiteSpace(nastavenia.WebProxyUser) ? new NetworkCredential(nastavenia.WebProxyUser, nastavenia.WebProxyUserPassword, nastavenia.WebProxyUserDomain) : CredentialCache.DefaultCredentials
            };
        }

        /// <summary>
        /// Vráti informáciu o .NET Framework vo verzii 4.5 a vyššej via Registry.Value.
        /// </summary>
        /// <returns></returns>
        public static string GetFramework45PlusFromRegistry()
        {
            // The key is read through the 32-bit registry view; a missing key or Release value
            // yields the "not detected" text.
            using var ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\");
            if (ndpKey?.GetValue("Release") != null)
            {
                // Release is a DWORD and is read as an int; the version is written through
                // Version.ToString, for example "4.7.2".
                return $@"Installed .NET Framework Version: {CheckFor45PlusVersion((int)ndpKey.GetValue("Release"))}";
            }
            else
            {
                return @"No .NET Framework Version 4.5 or later is detected.";
            }

            // Vráti text informácie o .NET Framework pre daný kľúč
            static Version CheckFor45PlusVersion(int releaseKey)
            {
                // Thresholds are tested from highest down, so the first one passed gives the
                // newest matching version: a Release of 461810 fails 528040, passes 461808 and
                // gives 4.7.2.
                if (releaseKey >= 528040)
                    return new Version(4, 8);
                if (releaseKey >= 461808)
                    return new Version(4, 7, 2);
                if (releaseKey >= 461308)
                    return new Version(4, 7, 1);
                if (releaseKey >= 460798)
                    return new Version(4, 7);
                if (releaseKey >= 394802)
                    return new Version(4, 6, 2);
                if (releaseKey >= 394254)
                    return new Version(4, 6, 1);
                if (releaseKey >= 393295)
                    return new Version(4, 6);
                if (releaseKey >= 379893)
                    return new Version(4, 5, 2);
                if (releaseKey >= 378675)
                    return new Version(4, 5, 1);
                if (releaseKey >= 378389)
                    return new Version(4, 5);

                // A Release below the lowest threshold throws, and the exception leaves
                // GetFramework45PlusFromRegistry, which does not catch it.
                throw new VersionNotFoundException("No 4.5 or later version detected");
            }
        }

        /// <summary>
        /// Funkcia vyhľadá certifikát na základe parametra issuer a serialNumberHex v danom úložisku a povoleniach.
        /// Funkcia vyhodí výnimku, ak sa certifikát nenašiel, alebo je nevalidný.
        /// </summary>
        /// <param name="issuer">Vydavateľ</param>
        /// <param name="serialNumberHex">Sériové číslo</param>
        /// <param name="validOnly">Check if certificate is valid</param>
        /// <param name="storeName"></param>
        /// <param name="storeLocation"></param>
        /// <returns>Vráti certifikát, ktorý zodpovedá vstupným požiadavkám.</returns>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="InvalidEnumArgumentException"></exception>
        /// <exception cref="Exception"></exception>
        public static X509Certificate2 GetCertificateFromStore(string issuer, string serialNumberHex, bool validOnly = true
            , StoreName storeName = StoreName.My, StoreLocation storeLocation = StoreLocation.CurrentUser)
        {
            if (string.IsNullOrWhiteSpace(issuer))
                throw new ArgumentException(@"Value cannot be null or whitespace.", nameof(issuer));

            if (string.IsNullOrWhiteSpace(serialNumberHex))
                throw new ArgumentException(@"Value cannot be null or whitespace.", nameof(serialNumberHex));

            // Only storeLocation is checked against its enum; storeName goes to X509Store as
            // passed.
            if (!Enum.IsDefined(typeof(StoreLocation), storeLocation))
                throw new InvalidEnumArgumentException(nameof(storeLocation), (int)storeLocation, typeof(StoreLocation));

            X509Store store = null;
            try
            {
                store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadOnly);

                // Find with validOnly false filters without checking validity: first by serial
                // number, then those matches by issuer name, so a certificate must match both.
                var certificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumberHex, false);
                certificates = certificates.Find(X509FindType.FindByIssuerName, issuer, false);

                var certificatesCount = certificates.Count;
                if (certificatesCount == 0)
                {
                    throw new Exception(@"Nenašiel sa požadovaný certifikát (Vydavateľ: " + issuer + ", SN: " + serialNumberHex + ".");
                }

                // Every match must be inside its validity period now; if any one is not, the
                // method throws even when another match is current, and the message shows the end
                // date of the first match.
                var validCertificates = certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                if (validCertificates.Count < certificatesCount)
                {
                    throw new Exception($@"Platnosť certifikátu ({issuer} SN: {serialNumberHex}) skončila {certificates[0].NotAfter}.{Environment.NewLine}Aktualizujte nastavenia používateľa podľa návodu na:{Environment.NewLine}https://lorbenia.sk/produkty/d_convert_zarucena_konverzia/faq/d_convert_navod_vymena");
                }

                if (validOnly)
                {
                    // Repeating the serial number search with validOnly true keeps only
                    // certificates that pass chain validation; again every match must pass or the
                    // method throws.
                    validCertificates = validCertificates.Find(X509FindType.FindBySerialNumber, serialNumberHex, true);

                    if (validCertificates.Count < certificatesCount)
                    {
                        throw new Exception(
                            $@"Certifikát ({issuer} SN: {serialNumberHex}) bol vyhodnotený ako nevalidný.{Environment.NewLine}Skontrolujte všetky vydávajúce certifikáty v jeho certifikačnej ceste.{Environment.NewLine}Návod na výmenu certifikátov nájdete na:{Environment.NewLine}https://lorbenia.sk/produkty/d_convert_zarucena_konverzia/faq/d_convert_navod_vymena");
                    }
                }

                // The first remaining certificate is returned; at this point every match has
                // passed the time check, and with validOnly set the chain check too.
                return validCertificates[0];
            }
            finally
            {
                // store stays null if the X509Store constructor throws, hence the null-conditional
                // Close.
                store?.Close();
            }
        }

        /// <summary>
        /// The type of a COM component by its ProgID, as Type.GetTypeFromProgID with throwOnError gives it. Where the
        /// runtime has no COM (Mono), it is the type of the object that Interaction.CreateObject makes; Mono's
        /// CreateObject takes the class with that ProgId from an assembly in the program's folder.
        /// </summary>
        public static Type GetTypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId, throwOnError: true);
            }
            catch (NotImplementedException)
            {
                // An instance of the class is created only to read its type, so its constructor
                // runs here.
                return Microsoft.VisualBasic.Interaction.CreateObject(progId).GetType();
            }
        }

        /// <summary>
        /// Runs a synchronous call of a service client without the thread's SynchronizationContext. Called on the UI
        /// thread (a WinForms context), Mono's WCF client now and then waits for work that it has posted to that
        /// context, which the waiting thread never runs, until the call times out.
        /// </summary>
        internal static T WithoutSynchronizationContext<T>(Func<T> call)
        {
            var context = System.Threading.SynchronizationContext.Current;
            // While the call runs, code inside it that reads SynchronizationContext.Current finds
            // none and cannot post work back to the UI thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                // The saved context is put back in finally, so the calling thread keeps it even
                // when the call throws.
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
