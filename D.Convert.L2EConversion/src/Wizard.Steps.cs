using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;
using D.Convert.Common;
using D.Convert.Data;

namespace D.Convert.L2EConversion
{
    /// <summary>
    /// The steps: the scanned files with their hashes, one page per original document, the conversion data, then the
    /// record, built from that data, signed and timestamped, kept in the register, written to the output file and
    /// sent to EZZK.
    /// </summary>
    partial class Wizard
    {
        /// <summary>
        /// Loads the code lists again (MainForm calls this after the form types change) and starts each original
        /// document page anew, filled in by the default form type.
        /// </summary>
        public override void InitializeOsvedcovaciaDolozkaForm()
        {
            ciselniky = Settings.Ciselniky;
            foreach (ucPovodnyDokument dokument in _povodneDokumenty)
            {
                InitializePovodnyDokument(dokument);
            }
        }

        private void InitializePovodnyDokument(ucPovodnyDokument dokument)
        {
            dokument.InitializeForm(ref ciselniky);
            dokument.SablonaId = Settings.DefaultTypFormulara;
        }

        #region Navigation

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!ValidateData(out string errorMessage))
            {
                ErrorForm.Show("Doplňte chybne zadané údaje.", errorMessage, false);
                return;
            }
            if (wizardTabs.SelectedTab == pageSubory && !DoStep1())
            {
                return;
            }
            if (wizardTabs.SelectedTab == pageUdajeKonverzie && !DoStep3())
            {
                return;
            }
            SelectPage(wizardTabs.SelectedIndex + 1);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            SelectPage(wizardTabs.SelectedIndex - 1);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Once the conversion is done the wizard closes without asking.
            if (!DoSilentReset && MessageBox.Show("Chcete skutočne zrušiť proces konverzie?", "Zrušenie konverzie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // Disposing takes the wizard out of the main window; an evidence number not sent to EZZK stays for the
            // next conversion.
            Dispose();
        }

        /// <summary>The pages change only through the wizard's buttons.</summary>
        private void wizardTabs_SelectedTabPageChange(object sender, TabPageChangeEventArgs e)
        {
            e.Cancel = !_zmenaKroku;
        }

        private void SelectPage(int index)
        {
            _zmenaKroku = true;
            wizardTabs.SelectedIndex = index;
            _zmenaKroku = false;
            if (wizardTabs.SelectedTab == pageUdajeKonverzie)
            {
                // The person comes from the user profile on the first visit; edits made later stay.
                if (string.IsNullOrEmpty(tbEvidencneCislo.Text))
                {
                    tbFyzickaOsobaMeno.Text = SelectedUser.FyzickaOsobaMeno;
                    tbFyzickaOsobaPriezvisko.Text = SelectedUser.FyzickaOsobaPriezvisko;
                    tbFyzickaOsobaFunkcia.Text = SelectedUser.FyzickaOsobaFunkcia;
                    tbOpravnenaOsobaNazov.Text = SelectedUser.OpravnenaOsobaNazov;
                    tbOpravnenaOsobaIco.Text = SelectedUser.OpravnenaOsobaIco.RemoveWhiteSpaces();
                }
                tbPouzityProstriedok.Text = Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok;
                SetConversionDateTime();
            }
            SetWizardButtons(true);
        }

        private void SetWizardButtons(bool enabled)
        {
            btnCancel.Enabled = btnPrevious.Enabled = btnNext.Enabled = enabled;
            // No Previous on the first page or once the record is saved, no Next on the last page.
            if (wizardTabs.SelectedIndex == 0 || !IsInProcess)
            {
                btnPrevious.Enabled = false;
            }
            if (wizardTabs.SelectedIndex == wizardTabs.TabPages.Count - 1)
            {
                btnNext.Enabled = false;
            }
            Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
        }

        #endregion

        #region Step 1 - scanned files

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            foreach (string fileName in openFileDialog.FileNames.Where(f => !listFiles.Items.Contains(f)))
            {
                listFiles.Items.Add(fileName);
            }
        }

        private void btnRemoveFile_Click(object sender, EventArgs e)
        {
            // A file added again is hashed again.
            _filesHash.Remove((string)listFiles.SelectedItem);
            listFiles.Items.Remove(listFiles.SelectedItem);
        }

        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemoveFile.Enabled = listFiles.SelectedIndex >= 0;
        }

        /// <summary>
        /// Hashes the scanned files and gives each original document its page: pages are added or taken away at the
        /// end, so the documents already filled in stay.
        /// </summary>
        protected override bool DoStep1()
        {
            try
            {
                GetHash(listFiles.Items.Cast<string>());
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Nepodarilo sa vypočítať odtlačok súboru.", ex);
                return false;
            }
            while (_povodneDokumenty.Count > numPocetPovodnychDokumentov.Value)
            {
                ucPovodnyDokument dokument = _povodneDokumenty[_povodneDokumenty.Count - 1];
                _povodneDokumenty.Remove(dokument);
                dokument.Parent.Dispose();
            }
            while (_povodneDokumenty.Count < numPocetPovodnychDokumentov.Value)
            {
                // A binding context of its own gives the page its own position in the shared code lists.
                var dokument = new ucPovodnyDokument { CisloDokumentu = _povodneDokumenty.Count + 1, BindingContext = new BindingContext() };
                // A blank heading is the step's heading with the document's number.
                dokument.Nadpis = null;
                var page = new TabPage("PovodnyDokument" + dokument.CisloDokumentu) { Padding = new Padding(3), UseVisualStyleBackColor = true };
                page.Controls.Add(dokument);
                wizardTabs.TabPages.Insert(wizardTabs.TabPages.IndexOf(pageUdajeKonverzie), page);
                _povodneDokumenty.Add(dokument);
                InitializePovodnyDokument(dokument);
            }
            return true;
        }

        #endregion

        /// <summary>
        /// The data of the page shown: the scanned files, an original document, or the converting person.
        /// </summary>
        protected override bool ValidateData(out string errorMessage)
        {
            var errors = new List<string>();
            if (wizardTabs.SelectedTab == pageSubory && listFiles.Items.Count == 0)
            {
                errors.Add("Pridajte súbory, ktoré vznikli skenovaním dokumentov");
            }
            ucPovodnyDokument dokument = _povodneDokumenty.FirstOrDefault(d => d.Parent == wizardTabs.SelectedTab);
            if (dokument != null)
            {
                dokument.ValidateFormData();
                errors.AddRange(dokument.ErrorMessages);
            }
            if (wizardTabs.SelectedTab == pageUdajeKonverzie)
            {
                foreach (var (label, textBox) in new[] { (lblFyzickaOsobaMeno, tbFyzickaOsobaMeno), (lblFyzickaOsobaPriezvisko, tbFyzickaOsobaPriezvisko), (lblFyzickaOsobaFunkcia, tbFyzickaOsobaFunkcia) })
                {
                    bool chyba = string.IsNullOrWhiteSpace(textBox.Text);
                    if (chyba)
                    {
                        errors.Add(label.Text);
                    }
                    label.ForeColor = chyba ? Color.Firebrick : DefaultForeColor;
                }
            }
            errorMessage = string.Join(Environment.NewLine, errors);
            return errors.Count == 0;
        }

        #region Step 3 - the conversion record

        /// <summary>
        /// Builds the record, asks where its file goes unless an output folder applies, signs it in the format of
        /// the settings, then keeps it in the register, sends it to EZZK and writes the file. When keeping, sending
        /// or writing fails, the register row is deleted and the step can run again.
        /// </summary>
        private bool DoStep3()
        {
            SetWizardButtons(false);
            try
            {
                bool asic = Settings.Konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu == (int)Settings.SignatureType.ASiC;
                string outputFile;
                try
                {
                    XmlPrePodpisanie = SetCetOrCestDateTimeToConversionRecordXml(CreateZaznamOKonverzii());
                    outputFile = GetOutputFile(asic);
                }
                catch (Exception ex)
                {
                    ErrorForm.Show("Pri vytváraní záznamu o zaručenej konverzii nastala chyba.", ex);
                    return false;
                }
                if (outputFile == null)
                {
                    return false;
                }

                string errorMsg;
                if (!(asic ? SignRecordWithAsic(out errorMsg) : SignRecordWithXadesZep(out errorMsg)))
                {
                    // A failure before the signing began leaves its status shown.
                    lblStatus.Visible = progressBar.Visible = false;
                    // A failure that signing has shown already leaves errorMsg empty.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        ErrorForm.Show("Záznam o zaručenej konverzii sa nepodarilo podpísať.", errorMsg, false);
                    }
                    return false;
                }

                // The register and EZZK take the signed record as Base64, which an ASiC container already is.
                string subor = asic ? SignedConversionRecord : SignedConversionRecord.ToB64();
                try
                {
                    lblStatus.Text = "Ukladanie záznamu o zaručenej konverzii...";
                    lblStatus.Visible = progressBar.Visible = true;
                    InsertZaznamOKonverzii(subor);
                    SaveConversionRecordToEzzk(subor);
                    // A failed log-in is only shown there; EZZK took the record when its number is consumed.
                    if (Settings.Konfiguracia.Ezzk.FirstOrDefault()?.SpotrebovaneEC != true)
                    {
                        throw new Exception("Centrálna evidencia záznam o konverzii neprijala.");
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
                    if (asic)
                    {
                        File.WriteAllBytes(outputFile, System.Convert.FromBase64String(SignedConversionRecord));
                    }
                    else
                    {
                        File.WriteAllText(outputFile, SignedConversionRecord);
                    }
                }
                catch (Exception ex)
                {
                    ErrorForm.Show("Pri ukladaní záznamu o zaručenej konverzii nastala chyba.", ex);
                    DeleteZaznamOKonverzii();
                    return false;
                }
                finally
                {
                    lblStatus.Visible = progressBar.Visible = false;
                }

                IsInProcess = false;
                DoSilentReset = true;
                WriteConversionOutputs(subor, Settings.InputParams == null ? null : NovyDokumentB64());
                btnCancel.Text = "&Zavrieť";
                lblSignRecResult.Text = "Záznam o zaručenej konverzii z listinnej podoby do elektronickej podoby bol podpísaný, uložený v evidencii a odoslaný do centrálnej evidencie." + Environment.NewLine + "Súbor záznamu: " + outputFile;
                tbSignRecResult.Text = XDocument.Parse(XmlPrePodpisanie).ToString();
                return true;
            }
            finally
            {
                SetWizardButtons(true);
            }
        }

        /// <summary>
        /// The new electronic document for the caller, in Base64: an ASiC-E container of the mimetype entry, then each
        /// scanned file under the name that the record gives it.
        /// </summary>
        private string NovyDokumentB64()
        {
            using (var ms = new MemoryStream())
            {
                using (ZipStorer zip = ZipStorer.Create(ms, string.Empty))
                {
                    using (var mimetype = new MemoryStream(System.Text.Encoding.ASCII.GetBytes("application/vnd.etsi.asic-e+zip")))
                    {
                        zip.AddStream(ZipStorer.Compression.Store, "mimetype", mimetype, ConversionDateTime, null);
                    }
                    foreach (string file in listFiles.Items.Cast<string>())
                    {
                        using (FileStream scan = File.OpenRead(file))
                        {
                            zip.AddStream(ZipStorer.Compression.Deflate, Path.GetFileName(file), scan, ConversionDateTime, null);
                        }
                    }
                }
                return System.Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// The record's file: in the output folder that applies, else where the user chooses; null when the user
        /// cancels.
        /// </summary>
        private string GetOutputFile(bool asic)
        {
            string fileName = "ZaznamOKonverzii_" + ConversionEvidenceNumber.Substring(ConversionEvidenceNumber.LastIndexOf('/') + 1) + (asic ? ".asics" : ".xml");
            string outputPath = GetOutputPath();
            if (!string.IsNullOrEmpty(outputPath))
            {
                return Path.Combine(outputPath, fileName);
            }
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = asic ? "ASiC-S|*.asics" : "XML|*.xml";
            return saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : null;
        }

        /// <summary>The form type that filled in the document, or null.</summary>
        private Ciselniky.TypFormularaRow Sablona(ucPovodnyDokument dokument)
        {
            return ciselniky.TypFormulara.FindById(dokument.SablonaId ?? -1);
        }

        private string NazovFormatuDokumentu(int id)
        {
            return ciselniky.FormatDokumentu.FindById(id)?.Value;
        }

        private string NazovFormatuPapiera(FormatPapiera format)
        {
            return ciselniky.FormatPapiera.FindById(format.FormatPapieraId ?? -1)?.Value;
        }

        /// <summary>The values that are not empty, each once, for a register column that holds all documents; else null.</summary>
        private static string Spoj(IEnumerable<string> values, string separator = ", ")
        {
            var list = values.Where(v => !string.IsNullOrWhiteSpace(v)).Distinct().ToList();
            return list.Count == 0 ? null : string.Join(separator, list);
        }

        /// <summary>
        /// The record XML, in the form of the L2E record's XSD: the evidence number and time, each original document
        /// with its paper formats and security features, each scanned file with its hash, the means used and the
        /// converting person.
        /// </summary>
        private string CreateZaznamOKonverzii()
        {
            XNamespace ns = Settings.Konfiguracia.ZaznamOKonverzii.FindByTypKonverzie(3).XsdNsUri;
            var zaznam = new XElement(ns + "ConversionRecordOfPaperToElectronicDocument",
                new XElement(ns + "ConversionRecordEvidenceNumber", ConversionEvidenceNumber),
                new XElement(ns + "ConversionExecutionDateTime", ConversionDateTime),
                _povodneDokumenty.Select(d => new XElement(ns + "OriginalDocument",
                    new XElement(ns + "OriginalDocumentName", d.tbNazovPovodnehoDokumentu.Text),
                    new XElement(ns + "OriginalDocumentKind", d.cmbDruhDokumentu.Text),
                    new XElement(ns + "OriginalDocumentFormat", NazovFormatuDokumentu(Sablona(d)?.FormatPovodnehoDokumentu ?? (int)Ciselniky.FormatyPovodnehoDokumentu.EArch)),
                    new XElement(ns + "NewDocumentFormat", NazovFormatuDokumentu(Sablona(d)?.FormatNovehoDokumentu ?? (int)Ciselniky.FormatyNovehoDokumentu.Doc)),
                    new XElement(ns + "NumberOfSheets", d.tbPocetListov.Text),
                    new XElement(ns + "NonEmptyPageCount", d.tbPocetStran.Text),
                    d.FormatyPapiera.Select(f => new XElement(ns + "PaperSize",
                        new XElement(ns + "PaperSizeName", NazovFormatuPapiera(f)),
                        string.IsNullOrWhiteSpace(f.InyFormat) ? null : new XElement(ns + "PaperSizeOther", f.InyFormat),
                        new XElement(ns + "PaperSizeNumberOfSheets", f.PocetListovaDanehoFormatu))),
                    d.BezpecnostnePrvky.Select(p => new XElement(ns + "SecurityFeature",
                        new XElement(ns + "SheetNumber", p.VyskytNaListePovodnehoDokumentu),
                        new XElement(ns + "PageNumber", p.VyskytNaStranePovodnehoDokumentu),
                        new XElement(ns + "Placement", ciselniky.MiestoUmiestnenia.FindById(p.MiestoUmiestneniaId.Value)?.Value),
                        new XElement(ns + "Description", ciselniky.SlovnyOpis.FindById(p.SlovnyOpisId.Value)?.Value),
                        string.IsNullOrWhiteSpace(p.Text) ? null : new XElement(ns + "DescriptionOther", p.Text),
                        new XElement(ns + "NewDocumentPage", p.VyskytNaStraneKonvertovanehoDokumentu))),
                    string.IsNullOrWhiteSpace(Sablona(d)?.AutorizacneUdajePovodnehoDokumentu) ? null : new XElement(ns + "OriginalDocumentAuthorization", Sablona(d).AutorizacneUdajePovodnehoDokumentu),
                    string.IsNullOrWhiteSpace(Sablona(d)?.VysledokOvereniaPlatnostiAutorizacie) ? null : new XElement(ns + "AuthorizationValidationResult", Sablona(d).VysledokOvereniaPlatnostiAutorizacie))),
                listFiles.Items.Cast<string>().Select(f => new XElement(ns + "NewDocument",
                    new XElement(ns + "NewDocumentName", Path.GetFileName(f)),
                    new XElement(ns + "ElectronicFingerprintCalculationMethod", "SHA-256"),
                    new XElement(ns + "ElectronicFingerprintValue", BytesToHexStr(_filesHash[f])))),
                new XElement(ns + "ConversionMeans", tbPouzityProstriedok.Text),
                new XElement(ns + "PersonPerformingConversion",
                    new XElement(ns + "GivenName", tbFyzickaOsobaMeno.Text),
                    new XElement(ns + "FamilyName", tbFyzickaOsobaPriezvisko.Text),
                    new XElement(ns + "Position", tbFyzickaOsobaFunkcia.Text),
                    string.IsNullOrWhiteSpace(tbOpravnenaOsobaNazov.Text) ? null : new XElement(ns + "LegalSubjectName", tbOpravnenaOsobaNazov.Text),
                    string.IsNullOrWhiteSpace(tbOpravnenaOsobaIco.Text) ? null : new XElement(ns + "LegalSubjectID", tbOpravnenaOsobaIco.Text)));
            return zaznam.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// The conversion's row in the register. A column of the original documents holds the values of all of them,
        /// the counts their sums; Subor holds the signed record as Base64.
        /// </summary>
        private void InsertZaznamOKonverzii(string subor)
        {
            var formaty = _povodneDokumenty.SelectMany(d => d.FormatyPapiera).ToList();
            var prvky = _povodneDokumenty.SelectMany(d => d.BezpecnostnePrvky.Select(p =>
                $"dokument {d.CisloDokumentu}: list {p.VyskytNaListePovodnehoDokumentu}, strana {p.VyskytNaStranePovodnehoDokumentu}, {ciselniky.MiestoUmiestnenia.FindById(p.MiestoUmiestneniaId.Value)?.Value}, "
                + $"{ciselniky.SlovnyOpis.FindById(p.SlovnyOpisId.Value)?.Value}{(string.IsNullOrWhiteSpace(p.Text) ? "" : " " + p.Text)}, strana nového dokumentu {p.VyskytNaStraneKonvertovanehoDokumentu}"));
            var values = new Dictionary<string, object>
            {
                ["EvidencneCislo"] = ConversionEvidenceNumber,
                // As the records' search compares it: round-trip UTC.
                ["DatumVykonaniaKonverzie"] = ConversionDateTime.ToString("O"),
                ["TypKonverzie"] = (int)Ciselniky.TypyKonverzie.ListovaPokladEPokladA,
                ["FormatPovodnehoDokumentu"] = Spoj(_povodneDokumenty.Select(d => NazovFormatuDokumentu(Sablona(d)?.FormatPovodnehoDokumentu ?? (int)Ciselniky.FormatyPovodnehoDokumentu.EArch))),
                ["FormatNovovzniknutehoDokumentu"] = Spoj(_povodneDokumenty.Select(d => NazovFormatuDokumentu(Sablona(d)?.FormatNovehoDokumentu ?? (int)Ciselniky.FormatyNovehoDokumentu.Doc))),
                ["FormatPapiera"] = Spoj(formaty.Select(NazovFormatuPapiera)),
                ["InyFormat"] = Spoj(formaty.Select(f => f.InyFormat)),
                ["DruhPovodnehoDokumentu"] = Spoj(_povodneDokumenty.Select(d => d.cmbDruhDokumentu.Text)),
                ["NazovPovodnehoDokumentu"] = Spoj(_povodneDokumenty.Select(d => d.tbNazovPovodnehoDokumentu.Text)),
                ["FyzickaOsobaMeno"] = tbFyzickaOsobaMeno.Text,
                ["FyzickaOsobaPriezvisko"] = tbFyzickaOsobaPriezvisko.Text,
                ["FyzickaOsobaFunkcia"] = tbFyzickaOsobaFunkcia.Text,
                ["OpravnenaOsobaNazov"] = Spoj(new[] { tbOpravnenaOsobaNazov.Text }),
                ["OpravnenaOsobaIcoPravnickejOsoby"] = Spoj(new[] { tbOpravnenaOsobaIco.Text }),
                ["PouzityProstriedok"] = tbPouzityProstriedok.Text,
                ["AutorizacneUdajePovodnehoDokumentu"] = Spoj(_povodneDokumenty.Select(d => Sablona(d)?.AutorizacneUdajePovodnehoDokumentu)),
                ["VysledokOvereniaPlatnostiAutorizacie"] = Spoj(_povodneDokumenty.Select(d => Sablona(d)?.VysledokOvereniaPlatnostiAutorizacie)),
                ["BezpecnostnePrvkyDokumentu"] = Spoj(prvky, "; "),
                ["HashDokumentu"] = Spoj(listFiles.Items.Cast<string>().Select(f => BytesToHexStr(_filesHash[f]))),
                ["FunkciaPreHash"] = "SHA-256",
                ["Podpisal"] = new X509Certificate2(System.Convert.FromBase64String(_signingCert)).Subject,
                ["Subor"] = subor,
                ["PocetListov"] = _povodneDokumenty.Sum(d => int.Parse(d.tbPocetListov.Text)),
                ["PocetStran"] = _povodneDokumenty.Sum(d => int.Parse(d.tbPocetStran.Text)),
            };
            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            using (SQLiteCommand command = connection.CreateCommand())
            {
                command.CommandText = $"INSERT INTO ZaznamOKonverzii ({string.Join(", ", values.Keys)}) VALUES ({string.Join(", ", values.Keys.Select(k => "@" + k))})";
                foreach (var value in values)
                {
                    command.Parameters.AddWithValue("@" + value.Key, value.Value ?? DBNull.Value);
                }
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
