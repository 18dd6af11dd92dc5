/*
 * Builds the conversion certificate as XML from the wizard's state, turns it into a PDF and opens
 * that PDF for printing. The printed objects, the rows of the authorization and timestamp grids,
 * the chosen paper formats and the person text boxes each fill one part of the certificate. If
 * building or printing fails, the stored conversion record for the current evidence number is
 * deleted from SQLite. The Next button stays disabled until the user confirms the print with the
 * success button, which writes the conversion outputs. Smaller helpers manage the status label,
 * the wizard buttons, the numeric count boxes and temporary files opened for printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorbenia.Zep.AuthorizationInfo;
using D.Convert.Common;
using static D.Convert.Common.PdfFop;
using static D.Convert.Common.Settings;
using D.Convert.Data;
using D.Convert.Data.E2L;
using D.Convert.Data.E2L.Dolozka;

namespace D.Convert.E2LConversion
{
	public sealed partial class Wizard : WizardControl
	{
		#region Functions

		/// <summary>
		/// Runs in two phases: first build and serialize the certificate, then render and open it.
		/// Either phase shows an error, deletes the conversion record and returns false on failure.
		/// The finally block runs on every path, including the successful return.
		/// </summary>
		private bool DoStep4()
		{
			// Assigned only in the first try; that block returns on any failure, so the print
			// phase always has serialized XML.
			string dolozkaXml;
			try
			{
				// Keeps the AuthObjects whose digest appears among the values of
				// DigestValsAndPrintIds, in their original order; each later array of original
				// documents is sized and indexed by this list.
				var validPrintedObjects = AuthObjects.FindAll(ao => DigestValsAndPrintIds.ContainsValue(ao.DigestValue));

				ConversionCertificateOfElectronicDocumentToPaperCType xmlDolozkaData = new ConversionCertificateOfElectronicDocumentToPaperCType
				{
					// Orig doc
					OriginalDocumentInfo = new OriginalDocumentInfoCType[validPrintedObjects.Count],
					OriginalDocumentAuthorization = new OriginalDocumentAuthorizationCType(),

					// New doc
					NewDocumentInfo = new NewDocumentInfoCType(),

					// Person
					PersonPerformingConversion = new PersonPerformingConversionCType(),

					ConversionRecordEvidenceNumber = ConversionEvidenceNumber,
					ConversionExecutionDateTime = ConversionDateTime,
				};

				// ORIGINAL DOC INFO
				for (int i = 0; i < validPrintedObjects.Count; i++)
				{
					AuthObject ao = validPrintedObjects[i];
					string imageType = ao.MimeType;
					// For an e-mail object (message/rfc822), the format is taken from the first
					// printed object whose Id is a key of DigestValsAndPrintIds. If none matches,
					// Find yields null and the resulting exception ends the step in the catch
					// below.
					if (!string.IsNullOrEmpty(imageType) && imageType.Equals("message/rfc822", StringComparison.OrdinalIgnoreCase))
						imageType = validPrintedObjects.Find(po => DigestValsAndPrintIds.ContainsKey(po.Id)).MimeType;
					// The extension loses its dot and is upper-cased, so ".pdf" becomes "PDF",
					// which is then reported as "PDF/a-1a"; an empty result becomes "e-other".
					string imageExt = Tools.GetFileExtension(imageType).TrimStart('.').ToUpper();
					if (string.IsNullOrEmpty(imageExt))
						imageExt = "e-other";
					else if (imageExt == "PDF")
						imageExt = "PDF/a-1a";
					// Invalid Base64 in the digest makes FromBase64String throw, which aborts the
					// whole certificate.
					xmlDolozkaData.OriginalDocumentInfo[i] = new OriginalDocumentInfoCType
					{
						OriginalDocumentName = ao.CustomName + " - " + ao.Description,
						OriginalDocumentFormat = new CodelistDataElementCType(),
						ElectronicFingerprintCalculationMethod = new CodelistDataElementCType(),
						// The digest is Base64 text; the element holds its bytes.
						ElectronicFingerprintValue = System.Convert.FromBase64String(ao.DigestValue)
					};
					// The same extension text serves as both the item name and the item code.
					xmlDolozkaData.OriginalDocumentInfo[i].OriginalDocumentFormat.Codelist = new CodelistCType
					{
						CodelistItem = new CodelistItemCType
						{
							ItemName = new ItemNameSCType { Language = "sk", Value = imageExt },
							ItemCode = imageExt
						},
						CodelistCode = "53"
					};
					// The calculation method is fixed for every document and does not depend on
					// the object.
					xmlDolozkaData.OriginalDocumentInfo[i].ElectronicFingerprintCalculationMethod.Codelist = new CodelistCType
					{
						CodelistItem = new CodelistItemCType
						{
							ItemName = new ItemNameSCType { Language = "sk", Value = "SHA-256" },
							ItemCode = "SHA-256"
						},
						CodelistCode = "14"
					};
				}

				// The occurrence flag is the inverse of the "no authorization" checkbox; when the
				// box is checked, the authorization array is never created.
				xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorizationOccurance = !chkZiadnaAutorizacia.Checked;

				// AUTHORIZATIONS
				if (!chkZiadnaAutorizacia.Checked)
				{
					// One entry per grid row, and entry i always describes row i.
					xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization = new DocumentAuthorizationCType[gridAutorizacia.RowCount];
					for (int i = 0; i < gridAutorizacia.RowCount; i++)
					{
						DataGridViewRow row = gridAutorizacia.Rows[i];
						// Both times are parsed from the cell text in the current culture; an
						// empty cell gives null rather than an exception.
						DateTime? authTime = row.Cells["ColCasAutorizacie"].Value != null ? (DateTime?)DateTime.Parse(row.Cells["ColCasAutorizacie"].Value.ToString()) : null;
						DateTime? verifTime = row.Cells["ColCasOverenia"].Value != null ? (DateTime?)DateTime.Parse(row.Cells["ColCasOverenia"].Value.ToString()) : null;
						// Links the row to its timestamp-grid row through the stored row index; if
						// no row matches, stavCP below stays null.
						DataGridViewRow gridTimestampRow = gridTimestamp.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (int)r.Cells["ColAutorizaciaIndex"].Value == row.Index);
						// The enum is parsed from the cell's text, which may be a member name or
						// its number.
						StavCasovejPeciatky? stavCP = gridTimestampRow?.Cells["ColStavCP"].Value != null ? (StavCasovejPeciatky)Enum.Parse(typeof(StavCasovejPeciatky), gridTimestampRow.Cells["ColStavCP"].Value.ToString()) : null;
						string typPodpisu = GetAutorizacneUdaje(row.Cells["ColTypPodpisu"].Value.ToString());
						// The authorization is found by matching the signature type and by
						// formatting its time with "G" and comparing it with the cell text. The
						// cell must therefore hold the time in that same format, or auth is null
						// and the step fails in the catch.
						Authorization auth = Authorizations.Find(a => a.SignatureType == row.Cells["ColTypPodpisu"].Value.ToString() && a.AuthorizationTime.ToString("G") == row.Cells["ColCasAutorizacie"].Value.ToString());
						// Lists the printed objects this signature covers, found by digest; the
						// order of the printed list is kept.
						var authObjects = validPrintedObjects.Where(sd => auth.AuthorizedObjects.Select(o => o.DigestValue).Any(dv => dv == sd.DigestValue)).ToList();
						// verifTime.Value requires a verification time in the row.
						// AuthorizationTimeSpecified and the time set further down depend on the
						// same authTime check.
						xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i] = new DocumentAuthorizationCType
						{
							AuthorizationType = new CodelistDataElementCType(),
							AuthorizedDocument = new DocumentAuthorizationCTypeAuthorizedDocument[authObjects.Count],
							AuthorizationState = new CodelistDataElementCType(),
							AuthorizationTimeSpecified = authTime != null,
							AuthorizationValidationTime = verifTime.Value,
							AuthorizationLocation = row.Cells["ColMiesto"].FormattedValue?.ToString(),
							AuthorizationPerson = new DocumentAuthorizationCTypeAuthorizationPerson()
						};
						// The item name comes from the signature type through GetAutorizacneUdaje,
						// and the item code is left empty.
						xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizationType.Codelist = new CodelistCType
						{
							CodelistItem = new CodelistItemCType
							{
								ItemName = new ItemNameSCType { Language = "sk", Value = typPodpisu },
								ItemCode = ""
							},
							CodelistCode = "54"
						};
						// Names follow the same "CustomName - Description" pattern as the original
						// document entries.
						for (int j = 0; j < authObjects.Count; j++)
						{
							xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizedDocument[j] = new DocumentAuthorizationCTypeAuthorizedDocument
							{
								AuthorizedDocumentName = authObjects[j].CustomName + " - " + authObjects[j].Description
							};
						}
						// The displayed verification state text is used as both the item name and
						// the item code.
						xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizationState.Codelist = new CodelistCType
						{
							CodelistItem = new CodelistItemCType
							{
								ItemName = new ItemNameSCType { Language = "sk", Value = row.Cells["ColStavOverenia"].FormattedValue?.ToString() },
								ItemCode = row.Cells["ColStavOverenia"].FormattedValue?.ToString()
							},
							CodelistCode = "16"
						};
						if (authTime != null)
							xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizationTime = authTime.Value;

						// PersonID is always set from GetMandatar; mandant and mandate are set
						// only when they are not blank.
						string mandant = auth.SignatureCertificate.GetMandant();
						string mandat = auth.SignatureCertificate.GetMandat();
						xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizationPerson.PersonID = auth.SignatureCertificate.GetMandatar();
						if (!string.IsNullOrWhiteSpace(mandant))
							xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizationPerson.Mandant = mandant;
						if (!string.IsNullOrWhiteSpace(mandat))
							xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].AuthorizationPerson.Mandate = mandat;

						// TIMESTAMP
						if (auth.TimeStampTF)
						{
							// Timestamp entries exist only when the authorization has timestamps,
							// one per timestamp.
							xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].TimeStamp = new DocumentAuthorizationCTypeTimeStamp[auth.TimeStamps.Count];
							for (int j = 0; j < auth.TimeStamps.Count; j++)
							{
								// The publisher is the "O" RDN of the issuer of the timestamp's
								// certificate, or null if there is none. The validation time
								// reuses the row's verification time.
								xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].TimeStamp[j] = new DocumentAuthorizationCTypeTimeStamp
								{
									TimeStampType = new CodelistDataElementCType(),
									TimeStampState = new CodelistDataElementCType(),
									TimeStampCreated = auth.TimeStamps[j].TimeStampDateTimeUtc,
									TimeStampPublisher = auth.TimeStamps[j].TimeStampSignatureCertificate.Issuer.Find(v => v.Type == SignatureCertificateInfo.CertRuleType.RDN && v.Key == "O")?.Value,
									TimeStampValidationTime = verifTime.Value
								};
								// Looks up the legal status in the validation report by matching
								// the report's time with the timestamp's UTC time. A non-empty
								// status of "Qualified Electronic TimeStamp" in any letter case
								// gives "Kvalifikovaná", and any other non-empty status gives
								// "Nekvalifikovaná".
								string qualifiedTimestampLegalStatus = ReportData?.TimeStampValidationReports?.Find(r => r.TimeStamp.DateTime == auth.TimeStamps[j].TimeStampDateTimeUtc)?.TimeStamp.LegalStatus;
								// When the validation report has no legal status for this
								// timestamp, the type falls back to the verification state of its
								// authorization row i. A "Platná" state there yields
								// "Kvalifikovaná", anything else "Nekvalifikovaná".
								string timestampTypeValue = string.IsNullOrEmpty(qualifiedTimestampLegalStatus) ? (gridAutorizacia.Rows[i].Cells["ColStavOverenia"].FormattedValue.ToString().Equals("Platná") ? "Kvalifikovaná" : "Nekvalifikovaná") : (qualifiedTimestampLegalStatus.Equals("Qualified Electronic TimeStamp", StringComparison.InvariantCultureIgnoreCase) ? "Kvalifikovaná" : "Nekvalifikovaná");
								xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].TimeStamp[j].TimeStampType.Codelist = new CodelistCType
								{
									CodelistItem = new CodelistItemCType
									{
										ItemName = new ItemNameSCType
										{
											Language = "sk",
											Value = timestampTypeValue
										},
										ItemCode = timestampTypeValue
									},
									CodelistCode = "55"
								};
								// The state text comes from the codelist entry of stavCP. A
								// timestamped authorization therefore needs a linked timestamp row
								// with a state, because casting a null stavCP throws.
								xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].TimeStamp[j].TimeStampState.Codelist = new CodelistCType
								{
									CodelistItem = new CodelistItemCType
									{
										ItemName = new ItemNameSCType
										{
											Language = "sk",
											Value = ciselniky.StavCasovejPeciatky.FindById((int)stavCP).Value
										},
										ItemCode = ciselniky.StavCasovejPeciatky.FindById((int)stavCP).Value
									},
									CodelistCode = "16"
								};
							}
						}
						// EXTENSIONS
						if (ReportData?.SignerCertificate != null)
							xmlDolozkaData.OriginalDocumentAuthorization.OriginalDocumentAuthorization[i].OtherAuthorizationInfo = $"certifikát - {(ReportData.SignerCertificate.QC ? string.Empty : "ne")}kvalifikovaný";
					}
				}

				// NEW DOCUMENT
				xmlDolozkaData.NewDocumentInfo.NewDocumentNumberOfSheets = int.Parse(tbPocetListov.Text);
				// The numeric handlers keep both count boxes empty or positive. An empty box makes
				// int.Parse throw, and the step then ends in the catch.
				xmlDolozkaData.NewDocumentInfo.NewDocumentNonEmptyPageCount = int.Parse(tbPocetStran.Text);
				// One paper-size entry is made per format in ucFormatPapiera. Each format must
				// have its sheet count set, because .Value is read unchecked.
				xmlDolozkaData.NewDocumentInfo.NewDocumentPaperSize = new NewDocumentInfoCTypeNewDocumentPaperSize[ucFormatPapiera.Formaty.Count];
				for (int i = 0; i < ucFormatPapiera.Formaty.Count; i++)
				{
					xmlDolozkaData.NewDocumentInfo.NewDocumentPaperSize[i] = new NewDocumentInfoCTypeNewDocumentPaperSize
					{
						PaperSize = new CodelistDataElementCType(),
						PaperSizeOther = ucFormatPapiera.Formaty[i].InyFormat,
						PaperSizeNumberOfSheets = ucFormatPapiera.Formaty[i].PocetListovaDanehoFormatu.Value
					};
					// The name and the code come from the same codelist entry, looked up by
					// FormatPapieraId. A custom format is carried in PaperSizeOther instead.
					xmlDolozkaData.NewDocumentInfo.NewDocumentPaperSize[i].PaperSize.Codelist = new CodelistCType
					{
						CodelistItem = new CodelistItemCType
						{
							ItemName = new ItemNameSCType { Language = "sk", Value = ciselniky.FormatPapiera.FirstOrDefault(fp => fp.Id == ucFormatPapiera.Formaty[i].FormatPapieraId)?.Value },
							ItemCode = ciselniky.FormatPapiera.FirstOrDefault(fp => fp.Id == ucFormatPapiera.Formaty[i].FormatPapieraId)?.ExtCode  // returns null id formaty[i] == iny
						},
						CodelistCode = "12"
					};
				}

				// PERSON
				xmlDolozkaData.PersonPerformingConversion.PersonData = new PersonDataCType
				{
					ID = new IDCType(),
					LegalSubject = new LegalSubjectCType(),
					PhysicalPerson = new PhysicalPersonCType()
				};
				// The identifier is the fixed prefix followed by the IČO text exactly as shown.
				// SetPouzivatelTextBoxes strips whitespace from the IČO so that the identifier
				// contains none.
				xmlDolozkaData.PersonPerformingConversion.PersonData.ID.IdentifierValue = "https://data.gov.sk/id/legal-subject/" + tbOpravnenaOsobaIco.Text;
				// The identifier type is a constant codelist item, because the identifier is
				// always an IČO.
				xmlDolozkaData.PersonPerformingConversion.PersonData.ID.IdentifierType = new CodelistDataElementCType
				{
					Codelist = new CodelistCType
					{
						CodelistItem = new CodelistItemCType
						{
							ItemName = new ItemNameSCType { Language = "sk", Value = "IČO (Identifikačné číslo organizácie)" },
							ItemCode = "7"
						},
						CodelistCode = "4001"
					}
				};
				xmlDolozkaData.PersonPerformingConversion.PersonData.LegalSubject.Name = tbOpravnenaOsobaNazov.Text;
				xmlDolozkaData.PersonPerformingConversion.PersonData.PhysicalPerson.Position = tbFyzickaOsobaFunkcia.Text;
				xmlDolozkaData.PersonPerformingConversion.PersonData.PhysicalPerson.PersonName = new PersonNameCType
				{
					GivenName = tbFyzickaOsobaMeno.Text,
					FamilyName = tbFyzickaOsobaPriezvisko.Text
				};

				// The Base64 copy goes to the output parameters only when the input parameters ask
				// for B64 output.
				dolozkaXml = xmlDolozkaData.Serialize();
				if (Settings.InputParams?.ExpectedOutput?.WriteToOutput != null
				&& Settings.InputParams.ExpectedOutput.WriteToOutput.Contains(ExpectedOutputCTypeWriteToOutput.B64))
					Settings.OutputParams.ConversionCertificateB64 = dolozkaXml.ToB64();
			}
			catch (Exception ex)
			{
				// On a build failure the step cleans up and returns before anything is printed.
				ErrorForm.Show("Pri vytváraní osvedčovacej doložky nastala chyba.", ex);
				DeleteZaznamOKonverzii();
				return false;
			}

			// print
			try
			{
				// Temporary PDFs go to a folder named after the product in the system temp path; a
				// GUID name keeps each repeated print in its own file.
				string tempDir = Path.Combine(Path.GetTempPath(), Application.ProductName);
				if (!Directory.Exists(tempDir))
					Directory.CreateDirectory(tempDir);
				string pdfFile = Path.Combine(tempDir, Guid.NewGuid().ToString() + ".pdf");
				// The serialized certificate is sent as Base64 in the second argument, with the
				// first left null. The printer URI comes from the first configuration entry.
				PdfResult pdfResult = new PdfFop().PrintPdf(null, dolozkaXml.ToB64(), Settings.Konfiguracia.Nastavenia[0].PdfFopPrinterUri);
				// Code 0 means success. Any other code only shows a message; no file is written,
				// the success button stays disabled, and the method still returns true.
				if (pdfResult.Code == 0)
				{
					File.WriteAllBytes(pdfFile, pdfResult.PdfData);
				}
				else
				{
					ErrorForm.Show("Chyba tlače osvedčovacej doložky. Kód: " + pdfResult.Code, pdfResult.Description, false);
				}
				// The success button is enabled only when a PDF file exists to print from.
				if (File.Exists(pdfFile))
				{
					// Where no program opens PDF files, the clause is printed from the file that is written.
					try
					{
						// Opens the file through the shell with the application associated with
						// PDF files.
						System.Diagnostics.Process.Start(pdfFile);
					}
					catch (Win32Exception ex)
					{
						ErrorForm.Show("So súborom typu '.pdf' nie je asociovaná žiadna aplikácia. Osvedčovaciu doložku vytlačte zo súboru '" + pdfFile + "'.", ex);
					}
					btnDolozkaPrintSuccess.Enabled = true;
				}
				return true;
			}
			catch (Exception ex)
			{
				// A print failure is handled like a build failure: the conversion record is
				// deleted.
				ErrorForm.Show("Chyba tlače osvedčovacej doložky.", ex);
				DeleteZaznamOKonverzii();
				return false;
			}
			finally
			{
				// Because this runs on every path, the user can always reprint, and Next is
				// enabled only by the success button.
				btnDolozkaPrintRepeat.Enabled = true;
				btnNext.Enabled = false;
			}
		}
		/// <summary>
		/// Reprinting runs the whole step again. It rebuilds the XML from the current fields and
		/// writes a new PDF file.
		/// </summary>
		private void btnDolozkaPrintRepeat_Click(object sender, EventArgs e)
		{
			DoStep4();
		}
		/// <summary>
		/// Completes the conversion. Both print buttons are disabled so nothing is reprinted, the
		/// wizard is marked as no longer in process, and the outputs are written from
		/// conversionRecordB64.
		/// </summary>
		private void btnDolozkaPrintSuccess_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Zaručená konverzia elektronického dokumentu do listinnej podoby bola úspešne zrealizovaná. Osvedčovaciu doložku v listinnej podobe neoddeliteľne spojte so skonvertovaným dokumentom v listinnej podobe.", "Dokončenie konverzie", MessageBoxButtons.OK, MessageBoxIcon.Information);
			btnNext.Enabled = true;
			btnDolozkaPrintRepeat.Enabled = btnDolozkaPrintSuccess.Enabled = false;
			DoSilentReset = true;
			IsInProcess = false;
			WriteConversionOutputs(conversionRecordB64, null);
		}
		/// <summary>
		/// The time is taken in UTC and shown unconverted in the box; DoStep4 writes this same
		/// value into the certificate.
		/// </summary>
		private void SetConversionDateTime()
		{
			ConversionDateTime = DateTime.UtcNow;
			tbDtCasKonverzie.Text = ConversionDateTime.ToString("dd. MM. yyyy HH:mm:ss");
			tbEvidencneCislo.Text = ConversionEvidenceNumber;
		}
		/// <summary>
		/// All three buttons get the same state first; Previous is then forced off on the first tab
		/// and Next on the last. A wait cursor shows while they are disabled.
		/// </summary>
		private void SetWizardButtons(bool enabled)
		{
			btnCancel.Enabled = btnPrevious.Enabled = btnNext.Enabled = enabled;
			if (wizardTabs.SelectedIndex == 0)
				btnPrevious.Enabled = false;
			if (wizardTabs.SelectedIndex == wizardTabs.TabPages.Count - 1)
				btnNext.Enabled = false;
			Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
		}
		/// <summary>
		/// An unknown id leaves all person boxes unchanged. A null IČO in the database clears the
		/// box, and any other IČO is stripped of whitespace.
		/// </summary>
		private void SetPouzivatelTextBoxes(int id)
		{
			Pouzivatel.UserRow userRow = pouzivatel.User.FirstOrDefault(u => u.Id == id);
			if (userRow == null)
				return;

			tbOpravnenaOsobaNazov.Text = userRow.OpravnenaOsobaNazov;
			tbOpravnenaOsobaIco.Text = userRow.IsOpravnenaOsobaIcoNull() ? null : userRow.OpravnenaOsobaIco.RemoveWhiteSpaces();
			tbFyzickaOsobaMeno.Text = userRow.FyzickaOsobaMeno;
			tbFyzickaOsobaPriezvisko.Text = userRow.FyzickaOsobaPriezvisko;
			tbFyzickaOsobaFunkcia.Text = userRow.FyzickaOsobaFunkcia;
		}
		/// <summary>
		/// Important messages are bold and firebrick, others use the default colour and regular
		/// weight; each call creates a new Font from the current one.
		/// </summary>
		private void ShowStatus(string message, bool showProgressBar = true, bool important = false)
		{
			lblStatus.Text = message;
			if (important)
			{
				lblStatus.ForeColor = Color.Firebrick;
				lblStatus.Font = new Font(lblStatus.Font, FontStyle.Bold);
			}
			else
			{
				lblStatus.ForeColor = Control.DefaultForeColor;
				lblStatus.Font = new Font(lblStatus.Font, FontStyle.Regular);
			}
			lblStatus.Visible = true;
			progressBar.Visible = showProgressBar;
		}
		/// <summary>
		/// The progress bar stays visible only when false is passed.
		/// </summary>
		private void HideStatus(bool hideProgressBar = true)
		{
			lblStatus.Text = null;
			lblStatus.Visible = false;
			progressBar.Visible = !hideProgressBar;
		}

		#region static

		/// <summary>
		/// Blocks a leading '0' in the sheet and page count boxes, so a count cannot start with
		/// zero, then applies the general digits-only filter.
		/// </summary>
		private void AllowNumbersOnly_KeyPress(object sender, KeyPressEventArgs ea)
		{
			if (sender is TextBox tb && ea.KeyChar == '0' && string.IsNullOrWhiteSpace(tb?.Text) && (tb == tbPocetListov || tb == tbPocetStran))
				ea.Handled = true;
			Tools.AllowNumbersOnly_KeyPress(ea);
		}
		/// <summary>
		/// Normalizes the box to a positive number without leading zeros: "007" becomes "7", while
		/// "0" or an empty box is cleared. A number beyond the int range makes int.Parse throw.
		/// </summary>
		private void tbNumericTextbox_TextChanged(object sender, EventArgs e)
		{
			if (!(sender is TextBox textbox))
				return;
			int pocetListov = string.IsNullOrWhiteSpace(textbox.Text) ? 0 : int.Parse(textbox.Text);
			if (pocetListov <= 0)
			{
				textbox.Clear();
				return;
			}
			textbox.Text = pocetListov.ToString();
		}
		/// <summary>
		/// Writes each object to a temporary file named CustomName_GUID plus its extension,
		/// trimming a leading underscore when there is no custom name, and opens it. XML is first
		/// rendered to PDF, and the raw XML is used if rendering fails. index follows the current
		/// file so the error message can name it.
		/// </summary>
		private static void ShowFileForPrint(IEnumerable<AuthObject> authorizedObjects, string directoryPath)
		{
			List<string> filenames = new List<string>();
			int index = 0;
			try
			{
				if (!Directory.Exists(directoryPath))
					Directory.CreateDirectory(directoryPath);
				foreach (var authObject in authorizedObjects)
				{
					var extension = Tools.GetFileExtension(authObject.MimeType);
					var filename = (authObject.CustomName + "_" + Guid.NewGuid().ToString() + extension).TrimStart('_');
					filenames.Add(Path.Combine(directoryPath, filename));

					if (string.Equals(extension, ".xml", StringComparison.OrdinalIgnoreCase))
					{
						var result = new PdfFop().PrintPdf(Encoding.UTF8.GetString(authObject.Data), null, Settings.Konfiguracia.Nastavenia[0].PdfFopPrinterUri);
						if (result.Code == 0)
						{
							// Swaps the extension for ".pdf", so "name_GUID.xml" becomes
							// "name_GUID.pdf" before the rendered bytes are written.
							filenames[index] = filenames[index].Substring(0, filenames[index].LastIndexOf('.')) + ".pdf";
							File.WriteAllBytes(filenames[index], result.PdfData);
						}
						else
						{
							MessageBox.Show("Dokument sa nepodarilo transformovať do PDF podoby." + Environment.NewLine + "Zobrazí sa Vám preto v pôvodnej podobe v asociovanom XML prehliadači.", "Chyba vizualizácie XML", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							File.WriteAllBytes(filenames[index], authObject.Data);
						}
					}
					else
					{
						File.WriteAllBytes(filenames[index], authObject.Data);
					}

					System.Diagnostics.Process.Start(filenames[index]);

					index++;
				}
			}
			catch (Exception ex)
			{
				throw new Exception((filenames.Count > 0) ? "Nepodarilo sa vytvoriť dočasný súbor pre zobrazenie a tlač '" + filenames[index] + "'." : "Nepodarilo sa vytvoriť dočasný súbor pre zobrazenie a tlač.", ex);
			}
		}

		/// <summary>
		/// Deletes the conversion record stored under the current evidence number, passed as a
		/// parameter; a null number is sent as an empty string.
		/// </summary>
		private void DeleteZaznamOKonverzii()
		{
			string query = "DELETE FROM ZaznamOKonverzii WHERE EvidencneCislo = @EvidencneCislo";
			using (SQLiteConnection connection = new SQLiteConnection(Settings.ConnectionString))
			{
				connection.Open();
				using (SQLiteCommand command = connection.CreateCommand())
				{
					command.CommandText = query;
					command.CommandType = CommandType.Text;
					command.Parameters.AddWithValue("@EvidencneCislo", ConversionEvidenceNumber ?? string.Empty);
					command.ExecuteNonQuery();
				}
				connection.Close();
			}
		}
		#endregion static
		#endregion Functions

		#region Disposal

		/// <summary>
		/// Disposes the designer's components when disposing, then lets the base class release its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Disposal
	}
}
