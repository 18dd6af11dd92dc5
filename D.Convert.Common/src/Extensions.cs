/*
 * Static extension helpers used across the converter: DataTable sorting, XML pretty-printing and
 * serialization, Base64 text round-trips, certificate name extraction, and text summaries built
 * from SignatureCertificateInfo rule lists. ReadXmlEncoded and WriteXmlEncoded pair FromB64 and
 * ToB64 so that the listed user columns are Base64 in the file but plain text in the in-memory
 * Pouzivatel rows. GetMandant and GetMandatar both sort identifier rules into the same nine slots
 * by value prefix and assemble them with one three-group join. ValidateGrid gathers the row and
 * cell error texts from a DataGridView into one tab-indented report.
 */
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using D.Convert.Data;
using Lorbenia.Zep.AuthorizationInfo;

namespace D.Convert.Common
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public static class Extensions
    {
        /// <summary>
        /// Returns a sorted copy by setting the sort expression on the table's DefaultView and
        /// materialising it with ToTable. The source table's DefaultView keeps this sort
        /// afterwards. The expression is "column direction", e.g. "Name DESC".
        /// </summary>
        public static DataTable Sort(this DataTable table, string columnName, string direction = "ASC")
        {
            table.DefaultView.Sort = $"{columnName} {direction}";

            return table.DefaultView.ToTable();
        }

        /// <summary>
        /// Delegates to the string overload using the column's ColumnName.
        /// </summary>
        public static DataTable Sort(this DataTable table, DataColumn column, string direction = "ASC")
        {
            return Sort(table, column.ColumnName, direction);
        }

        /// <summary>
        /// Re-indents XML with two spaces per level. Null, empty or whitespace input, and input
        /// that fails to parse, come back unchanged instead of throwing.
        /// </summary>
        public static string FormatXml(this string xmlString)
        {
            if (string.IsNullOrWhiteSpace(xmlString))
            {
                return xmlString;
            }

            // Declared outside the try so the finally block can dispose it on every path,
            // including a LoadXml failure, where it is still null.
            System.IO.StringWriter stringWriter = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);

                StringBuilder sb = new StringBuilder();
                stringWriter = new System.IO.StringWriter(sb);
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter)
                {
                    Formatting = Formatting.Indented,
                    IndentChar = ' ',
                    Indentation = 2
                })
                {
                    xmlDoc.WriteTo(xmlTextWriter);
                    // Flushing inside the using block pushes the indented text into sb before it
                    // is read.
                    xmlTextWriter.Flush();
                }

                stringWriter.Flush();
                return sb.ToString();
            }
            catch
            {
                return xmlString;
            }
            finally
            {
                stringWriter?.Dispose();
            }
        }

        /// <summary>
        /// Decodes Base64 into UTF-8 text and returns null for null. A string that is not valid
        /// Base64 comes back as it is, so values that were never encoded pass through unchanged.
        /// </summary>
        public static string FromB64(this string base64String)
        {
            try
            {
                return base64String == null
                    ? null
                    : Encoding.UTF8.GetString(System.Convert.FromBase64String(base64String));
            }
            catch (FormatException)
            {
                return base64String;
            }
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the string as Base64; null stays null, and an empty string
        /// gives an empty string.
        /// </summary>
        public static string ToB64(this string stringToConvert)
        {
            return stringToConvert == null
                ? null
                : System.Convert.ToBase64String(Encoding.UTF8.GetBytes(stringToConvert));
        }

        /// <summary>
        /// Returns a copy with every character for which char.IsWhiteSpace is true removed,
        /// including tabs and line breaks; null and empty input are returned as they are.
        /// </summary>
        public static string RemoveWhiteSpaces(this string stringWithWhiteSpaces)
        {
            if (!string.IsNullOrEmpty(stringWithWhiteSpaces))
            {
                return new string(stringWithWhiteSpaces.ToCharArray().Where(c => (!char.IsWhiteSpace(c))).ToArray());
            }

            return stringWithWhiteSpaces;
        }

        /// <summary>
        /// Reads the subject one attribute per line, using the multi-line form from Format(true),
        /// and picks a display name. A CN always overwrites the result, so the last CN wins; an OU
        /// is taken only while nothing has been found yet. With "CN=Name" followed by "OU=Unit" the
        /// result is "Name". With neither attribute, the result is an empty string.
        /// </summary>
        public static string GetCertSubject(this X509Certificate2 certificate)
        {
            string subject = string.Empty;
            foreach (string certFields in certificate.SubjectName.Format(true).Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the part between the first and second '=' is kept as the value.
                string[] fieldItems = certFields.Split('=');
                if (fieldItems[0].Trim() == "CN")
                    subject = fieldItems[1];
                if (subject == "" && fieldItems[0].Trim() == "OU")
                    subject = fieldItems[1];
            }

            // Surrounding double quotes are removed from the chosen value.
            return subject.Trim('\"');
        }

        /// <summary>
        /// Same selection rules as GetCertSubject, applied to the issuer name: the last CN wins and
        /// an OU is used only while the result is empty.
        /// </summary>
        public static string GetCertIssuer(this X509Certificate2 certificate)
        {
            string issuer = string.Empty;
            foreach (
                string certFields in certificate.IssuerName.Format(true).Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fieldItems = certFields.Split('=');
                if (fieldItems[0].Trim() == "CN")
                    issuer = fieldItems[1];
                if (issuer == "" && fieldItems[0].Trim() == "OU")
                    issuer = fieldItems[1];
            }

            return issuer.Trim('\"');
        }

        /// <summary>
        /// Loads the user data from fileName and then decodes the listed columns in place, so
        /// callers see plain text. The argument checks run before any file access, so a missing
        /// file throws FileNotFoundException and leaves the rows untouched.
        /// </summary>
        public static void ReadXmlEncoded(this Pouzivatel pouzivatel, string fileName)
        {
            if (pouzivatel == null)
            {
                throw new ArgumentNullException(nameof(pouzivatel));
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException("Argument is null or whitespace", nameof(fileName));
            }

            if (!System.IO.File.Exists(fileName))
            {
                throw new System.IO.FileNotFoundException("File not found", fileName);
            }

            pouzivatel.ReadXml(fileName);
            foreach (Pouzivatel.UserRow row in pouzivatel.User)
            {
                // Each column goes through FromB64, so a column that holds plain text in the file
                // stays unchanged.
                row.SignCert = row.SignCert.FromB64();
                row.SignCertName = row.SignCertName.FromB64();
                row.SignCertIssuer = row.SignCertIssuer.FromB64();
                row.SignCertSerial = row.SignCertSerial.FromB64();
                row.SignaturePolicyId = row.SignaturePolicyId.FromB64();
                row.DigestAlgUri = row.DigestAlgUri.FromB64();
                row.TsSslCert = row.TsSslCert.FromB64();
                row.TsSslCertName = row.TsSslCertName.FromB64();
                row.TsSslCertIssuer = row.TsSslCertIssuer.FromB64();
                row.TsSslCertSerial = row.TsSslCertSerial.FromB64();
                row.TsaLoginName = row.TsaLoginName.FromB64();
                row.TsaLoginPassword = row.TsaLoginPassword.FromB64();
                row.VerifyLoginName = row.VerifyLoginName.FromB64();
                row.VerifyLoginPassword = row.VerifyLoginPassword.FromB64();
                row.VerifyCert = row.VerifyCert.FromB64();
                row.VerifyCertName = row.VerifyCertName.FromB64();
                row.VerifyCertIssuer = row.VerifyCertIssuer.FromB64();
                row.VerifyCertSerial = row.VerifyCertSerial.FromB64();

                //EzzkData
                row.EzzkAppId = row.EzzkAppId.FromB64();
                row.EzzkUserName = row.EzzkUserName.FromB64();
                row.EzzkPassword = row.EzzkPassword.FromB64();

                // Committing the decoded values marks the row as unchanged, so the decoding does
                // not show up as a pending edit.
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Encodes the listed columns in place, writes the file, and then always decodes them again
        /// so the in-memory rows return to plain text. Write failures are shown in an ErrorForm and
        /// not rethrown, so the caller gets no exception. Because of AcceptChanges, any pending row
        /// edits from before the save are committed as well.
        /// </summary>
        public static void WriteXmlEncoded(this Pouzivatel pouzivatel, string fileName)
        {
            if (pouzivatel == null)
            {
                throw new ArgumentNullException(nameof(pouzivatel));
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException("Argument is null or whitespace", nameof(fileName));
            }

            try
            {
                foreach (Pouzivatel.UserRow row in pouzivatel.User)
                {
                    row.SignCert = row.SignCert.ToB64();
                    row.SignCertName = row.SignCertName.ToB64();
                    row.SignCertIssuer = row.SignCertIssuer.ToB64();
                    row.SignCertSerial = row.SignCertSerial.ToB64();
                    row.SignaturePolicyId = row.SignaturePolicyId.ToB64();
                    row.DigestAlgUri = row.DigestAlgUri.ToB64();
                    row.TsSslCert = row.TsSslCert.ToB64();
                    row.TsSslCertName = row.TsSslCertName.ToB64();
                    row.TsSslCertIssuer = row.TsSslCertIssuer.ToB64();
                    row.TsSslCertSerial = row.TsSslCertSerial.ToB64();
                    row.TsaLoginName = row.TsaLoginName.ToB64();
                    row.TsaLoginPassword = row.TsaLoginPassword.ToB64();
                    row.VerifyLoginName = row.VerifyLoginName.ToB64();
                    row.VerifyLoginPassword = row.VerifyLoginPassword.ToB64();
                    row.VerifyCert = row.VerifyCert.ToB64();
                    row.VerifyCertName = row.VerifyCertName.ToB64();
                    row.VerifyCertIssuer = row.VerifyCertIssuer.ToB64();
                    row.VerifyCertSerial = row.VerifyCertSerial.ToB64();

                    //EzzkData
                    row.EzzkAppId = row.EzzkAppId.ToB64();
                    row.EzzkUserName = row.EzzkUserName.ToB64();
                    row.EzzkPassword = row.EzzkPassword.ToB64();
                    row.AcceptChanges();
                }

                // WriteXml runs while the columns still hold Base64, so only the encoded form
                // reaches the file.
                pouzivatel.WriteXml(fileName);
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Chyba pri ukladaní údajov používateľa", ex);
            }
            finally
            {
                // Runs after both success and failure, so in-memory data is restored whether or
                // not the write worked; without it the rows would stay Base64 after saving.
                foreach (Pouzivatel.UserRow row in pouzivatel.User)
                {

                    row.SignCert = row.SignCert.FromB64();
                    row.SignCertName = row.SignCertName.FromB64();
                    row.SignCertIssuer = row.SignCertIssuer.FromB64();
                    row.SignCertSerial = row.SignCertSerial.FromB64();
                    row.SignaturePolicyId = row.SignaturePolicyId.FromB64();
                    row.DigestAlgUri = row.DigestAlgUri.FromB64();
                    row.TsSslCert = row.TsSslCert.FromB64();
                    row.TsSslCertName = row.TsSslCertName.FromB64();
                    row.TsSslCertIssuer = row.TsSslCertIssuer.FromB64();
                    row.TsSslCertSerial = row.TsSslCertSerial.FromB64();
                    row.TsaLoginName = row.TsaLoginName.FromB64();
                    row.TsaLoginPassword = row.TsaLoginPassword.FromB64();
                    row.VerifyLoginName = row.VerifyLoginName.FromB64();
                    row.VerifyLoginPassword = row.VerifyLoginPassword.FromB64();
                    row.VerifyCert = row.VerifyCert.FromB64();
                    row.VerifyCertName = row.VerifyCertName.FromB64();
                    row.VerifyCertIssuer = row.VerifyCertIssuer.FromB64();
                    row.VerifyCertSerial = row.VerifyCertSerial.FromB64();

                    //EzzkData
                    row.EzzkAppId = row.EzzkAppId.FromB64();
                    row.EzzkUserName = row.EzzkUserName.FromB64();
                    row.EzzkPassword = row.EzzkPassword.FromB64();
                    row.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Delegates to the MandateInformation overload, using MandateInfo.
        /// </summary>
        public static string GetMandant(this SignatureCertificateInfo signatureCertificateInfo)
        {
            return GetMandant(signatureCertificateInfo.MandateInfo);
        }

        /// <summary>
        /// Builds a one-line description of the client from its Person rules. Identifier values are
        /// classified by prefix with fixed precedence, given and family names are collected, and a
        /// name from O or CN keys is used only for rules met before a person name is known. The
        /// result joins three groups in order: organisation ids, names, then personal ids with the
        /// name.
        /// </summary>
        public static string GetMandant(this SignatureCertificateInfo.MandateInformation mandateInfo)
        {
            string ico = null;
            string dic = null;
            string szColl = null;
            string rc = null;
            string cisloDokladu = null;
            string cisloPasu = null;
            string firstname = null;
            string lastname = null;
            string nazov = null;


            foreach (SignatureCertificateInfo.CertRule csRule in mandateInfo.Client)
            {
                if (csRule.Type != SignatureCertificateInfo.CertRuleType.Person)
                    continue;

                // A leading "MANDANT " marker is cut off before the value is classified or shown.
                string value = csRule.Value.StartsWith("MANDANT ")
                    ? csRule.Value.Remove(csRule.Value.IndexOf("MANDANT ", StringComparison.Ordinal), "MANDANT ".Length)
                        .Trim()
                    : csRule.Value;

                if (csRule.Key.Equals("SERIALNUMBER"))
                {
                    if (value.StartsWith("NTR"))
                    {
                        // Substring skips the three-letter prefix plus two more characters, and
                        // TrimStart removes the dash. For example, "NTRSK-12345678" gives "IČO:
                        // 12345678". An NTR value clears dic and szColl, so it takes precedence
                        // whatever order the rules come in.
                        ico = "IČO: " + value.Substring("NTR".Length + 2).TrimStart('-'); //IČO
                        dic = "";
                        szColl = "";
                    }
                    // A VAT value is used only while no ico has been found, and it clears szColl.
                    if (value.StartsWith("VAT") && string.IsNullOrEmpty(ico))
                    {
                        dic = "DIČ: " + value.Substring("VAT".Length + 2).TrimStart('-'); //DIČ
                        szColl = "";
                    }
                    // An SZ: value is kept bare, with no label, and only when neither ico nor dic
                    // is set.
                    if (value.StartsWith("SZ:") && string.IsNullOrEmpty(ico) && string.IsNullOrEmpty(dic))
                    {
                        szColl = value.Substring("SZ:".Length + 2).TrimStart('-');
                    }
                    // A PNO value takes precedence over IDC: it clears any IDC text already found.
                    // IDC and PAS are taken only while the values above them are empty.
                    if (value.StartsWith("PNO"))
                    {
                        rc = "RČ: " + value.Substring("PNO".Length + 2).TrimStart('-'); //RČ
                        cisloDokladu = "";
                    }
                    if (value.StartsWith("IDC") && string.IsNullOrEmpty(rc))
                    {
                        cisloDokladu = "Číslo dokladu: " + value.Substring("IDC".Length + 2).TrimStart('-');
                    }
                    if (value.StartsWith("PAS") && string.IsNullOrEmpty(rc) && string.IsNullOrEmpty(cisloDokladu))
                    {
                        cisloPasu = "Číslo pasu: " + value.Substring("PAS".Length + 2).TrimStart('-');
                    }
                }

                // An empty given name gives "", not "Meno: ", so no bare label appears.
                if (csRule.Key.Equals("G") || csRule.Key.Equals("GIVENNAME"))
                        firstname = string.IsNullOrEmpty(value) ? "" : "Meno: " + value;

                if (csRule.Key.Equals("SN") || csRule.Key.Equals("SURNAME"))
                    lastname = value;  

                // Once either name part is non-blank, the O and CN checks below are skipped for
                // this rule and for all later rules. A nazov found earlier is kept.
                if (!string.IsNullOrWhiteSpace(firstname) || !string.IsNullOrWhiteSpace(lastname))
                    continue;

                // StartsWith("O") also matches any longer key that begins with O. An O value
                // overwrites nazov, while CN fills it only while it is empty.
                if (csRule.Key.StartsWith("O"))
                    nazov = string.IsNullOrEmpty(value) ? "" : "Názov: " + value;

                else if (csRule.Key.StartsWith("CN") && string.IsNullOrEmpty(nazov))
                    nazov = string.IsNullOrEmpty(value) ? "" : "Názov: " + value;


            }
            // string.Join treats null as empty, and each group is trimmed. For example, ico "IČO:
            // 1", a first name "Meno: Jan", lastname "Novak" and nothing else give "IČO: 1 Meno:
            // Jan Novak". If a middle group is empty, two spaces are left between the other
            // groups.
            return (string.Join(" ", ico, dic, szColl).Trim() + " " + string.Join(" ", firstname, lastname).Trim() + " " +
                    string.Join(" ", rc, cisloDokladu, cisloPasu, nazov).Trim()).Trim();
        }

        /// <summary>
        /// Builds the same three-group description for the Mandatary rules in three passes.
        /// Identifiers come from SERIALNUMBER or organizationIdentifier keys of any rule type,
        /// names come from Person rules, and nazov only when no name was found. Unlike GetMandant,
        /// there is no "MANDANT " stripping and no empty-value check, and a personal id finally
        /// suppresses the organisation ids.
        /// </summary>
        public static string GetMandatar(this SignatureCertificateInfo certInfo)
        {
            string ico = null;
            string dic = null;
            string szColl = null;
            string rc = null;
            string cisloDokladu = null;
            string cisloPasu = null;
            string firstname = null;
            string lastname = null;
            string nazov = null;

            foreach (SignatureCertificateInfo.CertRule csRule in from certRule in certInfo.Mandatary
                                                                 where certRule.Key.StartsWith("SERIALNUMBER") || certRule.Key.StartsWith("2.5.4.97") // 2.5.4.97 = OID pre organizationIdentifier
                                                                 select certRule)
            {
                // Same prefix handling as in GetMandant: the prefix plus two characters are
                // skipped and a leading dash is trimmed. NTR beats VAT, which beats SZ:, and PNO
                // beats IDC, which beats PAS.
                if (csRule.Value.StartsWith("NTR"))
                {
                    ico = "IČO: " + csRule.Value.Substring("NTR".Length + 2).TrimStart('-'); //IČO
                    dic = "";
                    szColl = "";
                }
                if (csRule.Value.StartsWith("VAT") && string.IsNullOrEmpty(ico))
                {
                    dic = "DIČ: " + csRule.Value.Substring("VAT".Length + 2).TrimStart('-'); //DIČ
                    szColl = "";
                }
                if (csRule.Value.StartsWith("SZ:") && string.IsNullOrEmpty(ico) && string.IsNullOrEmpty(dic))
                {
                    szColl = csRule.Value.Substring("SZ:".Length + 2).TrimStart('-');
                }
                if (csRule.Value.StartsWith("PNO"))
                {
                    rc = "RČ: " + csRule.Value.Substring("PNO".Length + 2).TrimStart('-'); //RČ
                    cisloDokladu = "";
                }
                if (csRule.Value.StartsWith("IDC") && string.IsNullOrEmpty(rc))
                {
                    cisloDokladu = "Číslo dokladu: " + csRule.Value.Substring("IDC".Length + 2).TrimStart('-');
                }
                if (csRule.Value.StartsWith("PAS") && string.IsNullOrEmpty(rc) && string.IsNullOrEmpty(cisloDokladu))
                {
                    cisloPasu = "Číslo pasu: " + csRule.Value.Substring("PAS".Length + 2).TrimStart('-');
                }
            }
            foreach (SignatureCertificateInfo.CertRule csRule in from certRule in certInfo.Mandatary where certRule.Type == SignatureCertificateInfo.CertRuleType.Person select certRule)
            {
                // Within one rule, a given-name key takes precedence over a surname key. A later
                // matching rule overwrites an earlier value.
                if (csRule.Key.Equals("G") || csRule.Key.Equals("GIVENNAME"))
                    firstname = "Meno: " + csRule.Value;
                else if (csRule.Key.Equals("SN") || csRule.Key.Equals("SURNAME"))
                    lastname = csRule.Value;


            }
            // Only when neither name part was found does the CN or O fallback run. An O key
            // overwrites nazov, while CN fills it only if it is still empty.
            if (string.IsNullOrWhiteSpace(firstname) && string.IsNullOrWhiteSpace(lastname))
            {
                foreach (SignatureCertificateInfo.CertRule csRule in from certRule in certInfo.Mandatary
                                                                     where certRule.Key.StartsWith("CN") || certRule.Key.StartsWith("O")
                                                                     select certRule)
                {
                    if (csRule.Key.StartsWith("O"))
                        nazov = "Názov: " + csRule.Value;
                    else if (csRule.Key.StartsWith("CN") && string.IsNullOrEmpty(nazov))
                        nazov = "Názov: " + csRule.Value;
                }
            }
            // When both an organisation identifier and a personal identifier were found, the
            // organisation ones are blanked, so only the personal id appears. For example, NTR
            // plus PNO gives just "RČ: …".
            if (!string.IsNullOrEmpty(ico) || !string.IsNullOrEmpty(dic) || !string.IsNullOrEmpty(szColl))
            {
                if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(cisloDokladu) || !string.IsNullOrEmpty(cisloPasu))
                {
                    szColl = string.Empty;
                    dic = string.Empty;
                    ico = string.Empty;
                }
            }

            return (string.Join(" ", ico, dic, szColl).Trim() + " " + string.Join(" ", firstname, lastname).Trim() + " " +
                    string.Join(" ", rc, cisloDokladu, cisloPasu, nazov).Trim()).Trim();
        }

        /// <summary>
        /// Delegates to the MandateInformation overload, using MandateInfo.
        /// </summary>
        public static string GetMandat(this SignatureCertificateInfo signatureCertificateInfo)
        {
            return GetMandat(signatureCertificateInfo.MandateInfo);
        }

        /// <summary>
        /// Returns the value of the last Word-type rule in Mandate, or null when there is none.
        /// </summary>
        public static string GetMandat(this SignatureCertificateInfo.MandateInformation mandateInfo)
        {
            string mandat = null;

            foreach (SignatureCertificateInfo.CertRule csRule in from certRule in mandateInfo.Mandate where certRule.Type == SignatureCertificateInfo.CertRuleType.Word select certRule)
            {
                mandat = csRule.Value;
            }

            return mandat;
        }

        /// <summary>
        /// Returns false if any non-new row or any of its cells has a non-empty ErrorText. The
        /// texts are collected into errors in grid order, each row's own text before its cells'
        /// texts. Each entry is prefixed with a tab and separated by Environment.NewLine, so cell
        /// errors "A" and "B" give "\tA" + NewLine + "\tB". A grid with no errors returns true and
        /// an empty string.
        /// </summary>
        public static bool ValidateGrid(this DataGridView grid, out string errors)
        {
            bool ret = true;
            errors = string.Empty;
            foreach (
                DataGridViewRow row in
                    grid.Rows.Cast<DataGridViewRow>().Where(r => (!r.IsNewRow))) //prejdeme vsetky riadky, okrem prazdneho)
            {
                ret &= string.IsNullOrEmpty(row.ErrorText);
                if (!string.IsNullOrEmpty(row.ErrorText))
                {
                    errors += string.IsNullOrEmpty(errors)
                        ? "\t" + row.ErrorText
                        : Environment.NewLine + "\t" + row.ErrorText;
                }
                foreach (DataGridViewCell cell in row.Cells)
                {
                    ret &= string.IsNullOrEmpty(cell.ErrorText);
                    if (!string.IsNullOrEmpty(cell.ErrorText))
                    {
                        errors += string.IsNullOrEmpty(errors)
                            ? "\t" + cell.ErrorText
                            : Environment.NewLine + "\t" + cell.ErrorText;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Serializes with XmlSerializer into an in-memory XmlDocument and returns its InnerXml;
        /// null input returns null. When defaultNamespace is given, it is passed to the serializer
        /// as the default namespace for the XML elements.
        /// </summary>
        public static string Serialize(this object objectToSerialize, string defaultNamespace = null)
        {
            if (objectToSerialize == null)
                return null;

            var doc = new XmlDocument();

            // The writer appends nodes to the document. It is flushed and then disposed at the end
            // of the using block, and only after that is InnerXml read, so the complete output is
            // returned.
            using (var writer = doc.CreateNavigator().AppendChild())
            {
                XmlSerializer serializer = string.IsNullOrEmpty(defaultNamespace)
                    ? new XmlSerializer(objectToSerialize.GetType())
                    : new XmlSerializer(objectToSerialize.GetType(), defaultNamespace);
                serializer.Serialize(writer, objectToSerialize);
                writer.Flush();
            }
            return doc.InnerXml;
        }
    }
}
