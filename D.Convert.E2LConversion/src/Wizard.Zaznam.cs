/*
 * Turns the wizard's pages into the E2L conversion record and stores it. ValidateConversionData2
 * gates the new document's page. DoStep3 then has ZaznamOKonverziiXml build the record's XML and a
 * dictionary of register columns, signs the XML, adds the signer and the signed file to that
 * dictionary, inserts it through InsertZaznamOKonverzii and sends the signed file to EZZK. When
 * sending throws or EZZK's number is not consumed, the inserted row is deleted again.
 * ZaznamOKonverziiXml reads DigestValsAndPrintIds, the grids and the code lists, so it needs the
 * print and verification steps to have filled them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using D.Convert.Common;
using D.Convert.Data;
using Lorbenia.Zep.AuthorizationInfo;

namespace D.Convert.E2LConversion
{
    /// <summary>
    /// The new document's page and the conversion record (záznam o konverzii): the record is built from the pages,
    /// signed and timestamped, stored in the register of conversions and sent to EZZK.
    /// </summary>
    partial class Wizard
    {
        /// <summary>The signed record that the register and EZZK hold, in Base64.</summary>
        private string conversionRecordB64;

        /// <summary>The form of the E2L conversion record; its XSD and XSLT ship beside the program.</summary>
        private const string ZaznamNamespace = "http://data.gov.sk/doc/eform/50349287.ConversionRecordOfElectronicDocumentToPaper.sk/1.0";

        /// <summary>The new document's page: its sheets, its non-empty pages and its paper formats.</summary>
        private bool ValidateConversionData2(out string errors)
        {
            // Each missing field adds a new line and its label's text; a non-empty result refuses
            // the page, and btnNext_Click shows the list.
            errors = string.Empty;
            foreach (var (textBox, label) in new[] { (tbPocetListov, lblPocetListov), (tbPocetStran, lblPocetStran) })
            {
                // Whitespace counts as empty; the label turns Firebrick while empty and back to
                // the default color otherwise, so a later pass clears the mark.
                bool empty = string.IsNullOrWhiteSpace(textBox.Text);
                if (empty)
                    errors += Environment.NewLine + label.Text;
                label.ForeColor = empty ? Color.Firebrick : Control.DefaultForeColor;
            }
            // The paper formats are checked against the sheet count only when it parses as an
            // integer, e.g. "12" passes 12, while "abc" or "" passes null.
            foreach (string error in ucFormatPapiera.ValidateFormData(int.TryParse(tbPocetListov.Text, out int pocetListov) ? pocetListov : (int?)null))
                errors += Environment.NewLine + error;
            return string.IsNullOrEmpty(errors);
        }

        /// <summary>
        /// The record, signed as Podpisovanie's VystupnyFormatPodpisu says (1 XAdES ZEP, 2 ASiC) and timestamped, goes
        /// into the register and to EZZK; the page shows the outcome. A record that EZZK does not take leaves no row in
        /// the register.
        /// </summary>
        private bool DoStep3()
        {
            // Only the first Podpisovanie entry decides: ASiC when its VystupnyFormatPodpisu
            // equals the ASiC value, XAdES ZEP for any other value.
            bool asic = Settings.Konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu == (int)Settings.SignatureType.ASiC;
            // Stays false unless every step succeeds: a signing that returns false with errorMsg,
            // any exception, or EZZK not taking the record all leave it false.
            bool stored = false;
            string zaznam = null, errorMsg = null;
            try
            {
                // The row is only partly filled here and completed after signing, so a refused
                // signature stores nothing.
                zaznam = SetCetOrCestDateTimeToConversionRecordXml(ZaznamOKonverziiXml(out Dictionary<string, object> row));
                string signedXml, signerIdentification, signingCert;
                if (asic ? SignXmlWithAsic(zaznam, out signedXml, out signerIdentification, out signingCert, out errorMsg)
                    : SignXmlWithXadesZep(zaznam, out signedXml, out signerIdentification, out signingCert, out errorMsg))
                {
                    // Who signed, as the L2E wizard keeps it: the signing certificate's subject.
                    row["Podpisal"] = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Convert.FromBase64String(signingCert)).Subject;
                    // The ASiC output is kept as returned and the XAdES output is converted with
                    // ToB64; this same Subor value is sent to EZZK and kept in
                    // conversionRecordB64.
                    row["Subor"] = asic ? signedXml : signedXml.ToB64();
                    // The row goes into the register before the record is sent, so a failure while
                    // sending has to undo it, which the catch below does.
                    InsertZaznamOKonverzii(row);
                    try
                    {
                        SaveConversionRecordToEzzk((string)row["Subor"]);
                        // A failed log-in is only shown there; EZZK took the record when its number is consumed.
                        if (Settings.Konfiguracia.Ezzk.FirstOrDefault()?.SpotrebovaneEC != true)
                            throw new Exception("Centrálna evidencia záznam o konverzii neprijala.");
                    }
                    catch
                    {
                        // The row is removed and the exception rethrown, so the outer catch
                        // reports it and stored stays false.
                        DeleteZaznamOKonverzii();
                        throw;
                    }
                    stored = true;
                    conversionRecordB64 = (string)row["Subor"];
                }
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Záznam o konverzii sa nepodarilo uložiť.", ex);
                // The page shows this message in tbSignRecResult in place of the record.
                errorMsg = ex.Message;
            }

            // The signing leaves its status shown when it stops before it begins.
            HideStatus(true);
            lblSignRecResult.Text = stored ? "Záznam o konverzii je podpísaný, uložený a odoslaný do centrálnej evidencie" : "Záznam o konverzii sa nepodarilo podpísať a uložiť";
            pbSignRecResult.Image = (stored ? SystemIcons.Information : SystemIcons.Error).ToBitmap();
            // zaznam may still be null when an exception came before it was built, but it is
            // formatted only when stored is true.
            tbSignRecResult.Text = stored ? zaznam.FormatXml() : errorMsg;
            lblSignRecResult.Visible = tbSignRecResult.Visible = true;
            // btnNext_Click enables Next and disables Previous from this value, so a stored record
            // is not made a second time.
            return stored;
        }

        /// <summary>
        /// The record's XML and, in row, the register's columns of it (all but who signed it and the signed file).
        /// </summary>
        private string ZaznamOKonverziiXml(out Dictionary<string, object> row)
        {
            XNamespace ns = ZaznamNamespace;
            // Printed objects are those whose Id is a key of DigestValsAndPrintIds; they keep the
            // order of AuthObjects.
            List<AuthObject> printed = AuthObjects.FindAll(ao => DigestValsAndPrintIds.ContainsKey(ao.Id));
            // The kind comes from the grid row with the same Id; the cast needs an int chosen in
            // colDruhDokumentu, and First needs such a row to exist.
            string Druh(AuthObject ao) => ciselniky.DruhPovodnehoDokumentu.FindById((int)gridDokumenty.Rows.Cast<DataGridViewRow>()
                .First(r => ao.Id.Equals(r.Cells["colId"].Value)).Cells["colDruhDokumentu"].Value)?.Value;
            // The format is the code list's value whose ExtCode equals the MIME type; a MIME type
            // without an entry is written as it is.
            string Format(AuthObject ao) => ciselniky.FormatDokumentu.FirstOrDefault(f => f.ExtCode == ao.MimeType)?.Value ?? ao.MimeType;

            // The authorization rows follow the authorizations of the printed documents, in DoStep1's order.
            List<Authorization> authorizations = Authorizations.FindAll(a => a.AuthorizedObjects.Any(o => DigestValsAndPrintIds.ContainsValue(o.DigestValue)));
            var udaje = new List<string>();
            var vysledky = new List<string>();
            var autorizacie = new List<XElement>();
            // With "no authorization" ticked the loop runs zero times; otherwise each
            // gridAutorizacia row adds one element, one udaje line and one vysledky line, keeping
            // the three lists in step.
            foreach (DataGridViewRow autorizacia in chkZiadnaAutorizacia.Checked ? new DataGridViewRow[0] : gridAutorizacia.Rows.Cast<DataGridViewRow>().ToArray())
            {
                // Time stamps belong to the row whose index is in ColAutorizaciaIndex; only the
                // first feeds the result text, but each becomes a TimeStamp element.
                List<DataGridViewRow> timestamps = gridTimestamp.Rows.Cast<DataGridViewRow>().Where(t => Equals(t.Cells["ColAutorizaciaIndex"].Value, autorizacia.Index)).ToList();
                DataGridViewRow ts = timestamps.FirstOrDefault();
                // A null cell converts to 0 here and to DateTime.MinValue in the conversions
                // below, since Convert gives those for null.
                var stav = (Settings.StavAutorizacie)System.Convert.ToInt32(autorizacia.Cells["ColStavOverenia"].Value);
                DateTime? cas = autorizacia.Cells["ColCasAutorizacie"].Value == null ? (DateTime?)null : System.Convert.ToDateTime(autorizacia.Cells["ColCasAutorizacie"].Value);
                DateTime overenie = System.Convert.ToDateTime(autorizacia.Cells["ColCasOverenia"].Value);
                udaje.Add(GetAutorizacneUdaje(autorizacia.Cells["ColTypPodpisu"].Value?.ToString()));
                vysledky.Add(GetVysledokOverenia(ts != null, stav, cas, overenie,
                    ts == null ? (Settings.StavCasovejPeciatky?)null : (Settings.StavCasovejPeciatky)System.Convert.ToInt32(ts.Cells["ColStavCP"].Value),
                    ts?.Cells["ColVydavatelCP"].Value as string,
                    ts == null ? (DateTime?)null : System.Convert.ToDateTime(ts.Cells["ColCasVystaveniaCP"].Value)));
                // udaje.Last() and vysledky.Last() are the values just added for this row;
                // AuthorizationPerson is written only when the row index has a matching
                // authorization, e.g. row 2 with two authorizations gets none.
                autorizacie.Add(new XElement(ns + "OriginalDocumentAuthorization",
                    new XElement(ns + "AuthorizationType", udaje.Last()),
                    new XElement(ns + "AuthorizationState", ciselniky.StavAutorizacie.FindById((int)stav)?.Value),
                    cas == null ? null : new XElement(ns + "AuthorizationTime", cas),
                    new XElement(ns + "AuthorizationValidationTime", overenie),
                    autorizacia.Index < authorizations.Count ? new XElement(ns + "AuthorizationPerson", authorizations[autorizacia.Index].SignatureCertificate.GetMandatar()) : null,
                    timestamps.Select(t => new XElement(ns + "TimeStamp",
                        new XElement(ns + "TimeStampState", ciselniky.StavCasovejPeciatky.FindById(System.Convert.ToInt32(t.Cells["ColStavCP"].Value))?.Value),
                        new XElement(ns + "TimeStampCreated", System.Convert.ToDateTime(t.Cells["ColCasVystaveniaCP"].Value)),
                        t.Cells["ColVydavatelCP"].Value == null ? null : new XElement(ns + "TimeStampPublisher", t.Cells["ColVydavatelCP"].Value),
                        new XElement(ns + "TimeStampValidationTime", System.Convert.ToDateTime(t.Cells["ColCasOvereniaCP"].Value)))),
                    new XElement(ns + "AuthorizationValidationResult", vysledky.Last())));
            }
            // Without any authorization row, one result built without a time stamp is added, so
            // the register still gets a result text.
            if (vysledky.Count == 0)
                vysledky.Add(GetVysledokOverenia(false, null, null, null).Trim());

            // The new document's format is the code list's EArch entry, null if the list lacks it.
            string novyFormat = ciselniky.FormatDokumentu.FindById((int)Ciselniky.FormatyPovodnehoDokumentu.EArch)?.Value;
            var formaty = ucFormatPapiera.Formaty;
            // LINQ to XML skips null content, so the optional elements (time, person, publisher,
            // other paper size) are simply left out when null.
            var zaznam = new XElement(ns + "ConversionRecordOfElectronicDocumentToPaper",
                new XElement(ns + "ConversionRecordEvidenceNumber", ConversionEvidenceNumber),
                new XElement(ns + "ConversionExecutionDateTime", ConversionDateTime),
                printed.Select(ao => new XElement(ns + "OriginalDocumentInfo",
                    new XElement(ns + "OriginalDocumentName", ao.CustomName),
                    new XElement(ns + "OriginalDocumentKind", Druh(ao)),
                    new XElement(ns + "OriginalDocumentFormat", Format(ao)),
                    new XElement(ns + "ElectronicFingerprintCalculationMethod", "SHA-256"),
                    new XElement(ns + "ElectronicFingerprintValue", ao.DigestValue))),
                new XElement(ns + "OriginalDocumentAuthorization",
                    new XElement(ns + "OriginalDocumentAuthorizationOccurance", !chkZiadnaAutorizacia.Checked),
                    autorizacie),
                new XElement(ns + "NewDocumentInfo",
                    new XElement(ns + "NewDocumentFormat", novyFormat),
                    new XElement(ns + "NewDocumentNumberOfSheets", int.Parse(tbPocetListov.Text)),
                    new XElement(ns + "NewDocumentNonEmptyPageCount", int.Parse(tbPocetStran.Text)),
                    formaty.Select(f => new XElement(ns + "NewDocumentPaperSize",
                        new XElement(ns + "PaperSize", ciselniky.FormatPapiera.FirstOrDefault(fp => fp.Id == f.FormatPapieraId)?.Value),
                        string.IsNullOrEmpty(f.InyFormat) ? null : new XElement(ns + "PaperSizeOther", f.InyFormat),
                        new XElement(ns + "PaperSizeNumberOfSheets", f.PocetListovaDanehoFormatu)))),
                new XElement(ns + "PersonPerformingConversion",
                    new XElement(ns + "LegalSubjectName", tbOpravnenaOsobaNazov.Text),
                    new XElement(ns + "LegalSubjectICO", tbOpravnenaOsobaIco.Text),
                    new XElement(ns + "GivenName", tbFyzickaOsobaMeno.Text),
                    new XElement(ns + "FamilyName", tbFyzickaOsobaPriezvisko.Text),
                    new XElement(ns + "Position", tbFyzickaOsobaFunkcia.Text)),
                new XElement(ns + "ConversionTool", Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok));

            // The keys are the register's column names; InsertZaznamOKonverzii turns them into the
            // INSERT's columns and parameter names.
            row = new Dictionary<string, object>
            {
                ["EvidencneCislo"] = ConversionEvidenceNumber,
                // Round-trip UTC text, as the records tab reads and compares it.
                ["DatumVykonaniaKonverzie"] = ConversionDateTime.ToString("O"),
                // TypKonverzie 1 of the code list: from electronic to paper form.
                ["TypKonverzie"] = 1,
                ["FormatPovodnehoDokumentu"] = string.Join(", ", printed.Select(Format).Distinct()),
                ["FormatNovovzniknutehoDokumentu"] = novyFormat,
                ["FormatPapiera"] = string.Join(", ", formaty.Select(f => ciselniky.FormatPapiera.FirstOrDefault(fp => fp.Id == f.FormatPapieraId)?.Value)),
                ["InyFormat"] = formaty.Any(f => !string.IsNullOrEmpty(f.InyFormat)) ? string.Join(", ", formaty.Select(f => f.InyFormat).Where(f => !string.IsNullOrEmpty(f))) : null,
                ["DruhPovodnehoDokumentu"] = string.Join(", ", printed.Select(Druh).Distinct()),
                ["NazovPovodnehoDokumentu"] = string.Join(", ", printed.Select(ao => ao.CustomName)),
                ["FyzickaOsobaMeno"] = tbFyzickaOsobaMeno.Text,
                ["FyzickaOsobaPriezvisko"] = tbFyzickaOsobaPriezvisko.Text,
                ["FyzickaOsobaFunkcia"] = tbFyzickaOsobaFunkcia.Text,
                ["OpravnenaOsobaNazov"] = tbOpravnenaOsobaNazov.Text,
                ["OpravnenaOsobaIcoPravnickejOsoby"] = tbOpravnenaOsobaIco.Text,
                ["PouzityProstriedok"] = Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok,
                ["AutorizacneUdajePovodnehoDokumentu"] = udaje.Count == 0 ? null : string.Join(Environment.NewLine, udaje),
                ["VysledokOvereniaPlatnostiAutorizacie"] = string.Join(Environment.NewLine, vysledky),
                ["HashDokumentu"] = string.Join(", ", printed.Select(ao => ao.DigestValue)),
                ["FunkciaPreHash"] = "SHA-256",
                ["PocetListov"] = int.Parse(tbPocetListov.Text),
                ["PocetStran"] = int.Parse(tbPocetStran.Text),
            };
            // Written without indentation; DoStep3 formats only the text it shows on the page.
            return zaznam.ToString(SaveOptions.DisableFormatting);
        }

        private static void InsertZaznamOKonverzii(Dictionary<string, object> row)
        {
            // A new connection for each insert, closed when the using block ends.
            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            {
                connection.Open();
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    // The column list and the parameter names both come from the dictionary's
                    // keys, which are fixed literals in ZaznamOKonverziiXml and DoStep3; only the
                    // values vary.
                    command.CommandText = "INSERT INTO ZaznamOKonverzii (" + string.Join(", ", row.Keys) + ") VALUES (" + string.Join(", ", row.Keys.Select(k => "@" + k)) + ")";
                    foreach (var value in row)
                        command.Parameters.AddWithValue("@" + value.Key, value.Value ?? DBNull.Value);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
