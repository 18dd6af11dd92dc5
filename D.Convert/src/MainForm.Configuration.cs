/*
 * Handles the configuration part of the main form: editing and deleting users, viewing and
 * replacing the XSLT, XSD and filter files, the automatic input and output folder options, the
 * invalid-SSL option, checking the settings, importing settings from XML and editing the code
 * lists. Changes are committed on the form's data sets (the pouzivatel, konfiguracia and ciselniky
 * fields, or the grid's source) with AcceptChanges and then assigned back to DcCommon.Settings.
 * After that the bound controls or combos are refreshed. Changes to users and code lists are
 * refused while Wizard exists, is not disposed and reports IsInProcess. Import reads one of three
 * configuration schema types and also brings in and upgrades a Pouzivatel.xml placed next to the
 * source file.
 */
using D.Convert.Data;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using DcCommon = D.Convert.Common;
using KonfiguraciaData = D.Convert.Data.KonfiguraciaV31;
using KonfiguraciaV21 = D.Convert.Data.KonfiguraciaV21;
using KonfiguraciaV30 = D.Convert.Data.KonfiguraciaV30;

namespace D.Convert
{
	/// <summary>
	/// Hlavný formulár
	/// </summary>
	public sealed partial class MainForm
		: Form
	{
		#region btnUserChange_Click(object sender, EventArgs e)

		/// <summary>
		/// Zmena vybraného používateľa
		/// </summary>
		private void btnUserChange_Click(object sender, EventArgs e)
		{
			// Editing works on exactly one selected row, so nothing happens when no row or several
			// rows are selected.
			if (gridUsers.SelectedRows.Count != 1)
			{
				return;
			}
			DataGridViewRow selectedRow = gridUsers.SelectedRows[0];
			// The index is kept so the finally block can select the same row again after the data
			// set is committed or rolled back.
			int currentRow = selectedRow.Index;
			try
			{
				// The wizard check sits inside the try, so this early return still runs the
				// finally block, which restores the selection and re-enables the grid.
				if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess)
				{
					MessageBox.Show(
						"Kým nedokončíte alebo nezrušíte začatý proces konverzie, údaje používateľov nemôžete meniť.",
						"Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The grid and user buttons stay disabled while the modal editor is open, and the
				// finally block turns them back on.
				gridUsers.Enabled = btnUsersAdd.Enabled = btnUserChange.Enabled = btnUsersDel.Enabled = false;
				// The grid's BindingSource wraps the Pouzivatel data set, and the row is looked up
				// by the value of the idColumn cell rather than by the grid position.
				var users = (Pouzivatel)((BindingSource)gridUsers.DataSource).DataSource;
				Pouzivatel.UserRow editUser = users.User.FindById((int)selectedRow.Cells["idColumn"].Value);
				var frmUser = new frmUser(editUser);
				if (frmUser.ShowDialog() == DialogResult.OK)
				{
					// Each field the dialog exposes through its Pouzivatel property is copied back
					// onto the bound row, so a field left out here would not be kept.
					editUser.FyzickaOsobaMeno = frmUser.Pouzivatel.FyzickaOsobaMeno;
					editUser.FyzickaOsobaPriezvisko = frmUser.Pouzivatel.FyzickaOsobaPriezvisko;
					editUser.FyzickaOsobaFunkcia = frmUser.Pouzivatel.FyzickaOsobaFunkcia;
					editUser.OpravnenaOsobaNazov = frmUser.Pouzivatel.OpravnenaOsobaNazov;
					editUser.OpravnenaOsobaIco = frmUser.Pouzivatel.OpravnenaOsobaIco;
					editUser.UriSchranky = frmUser.Pouzivatel.UriSchranky;
					editUser.SignCert = frmUser.Pouzivatel.SignCert;
					editUser.SignCertName = frmUser.Pouzivatel.SignCertName;
					editUser.SignCertIssuer = frmUser.Pouzivatel.SignCertIssuer;
					editUser.SignCertSerial = frmUser.Pouzivatel.SignCertSerial;
					editUser.SignCertLocation = frmUser.Pouzivatel.SignCertLocation;
					editUser.SignaturePolicyId = frmUser.Pouzivatel.SignaturePolicyId;
					editUser.DigestAlgUri = frmUser.Pouzivatel.DigestAlgUri;
					editUser.TsSslCert = frmUser.Pouzivatel.TsSslCert;
					editUser.TsSslCertName = frmUser.Pouzivatel.TsSslCertName;
					editUser.TsSslCertIssuer = frmUser.Pouzivatel.TsSslCertIssuer;
					editUser.TsSslCertSerial = frmUser.Pouzivatel.TsSslCertSerial;
					editUser.TsSslCertLocation = frmUser.Pouzivatel.TsSslCertLocation;
					editUser.TsaId = frmUser.Pouzivatel.TsaId;
					editUser.TsaAuthType = frmUser.Pouzivatel.TsaAuthType;
					editUser.TsaLoginName = frmUser.Pouzivatel.TsaLoginName;
					editUser.TsaLoginPassword = frmUser.Pouzivatel.TsaLoginPassword;
					editUser.VerifyAuthType = frmUser.Pouzivatel.VerifyAuthType;
					editUser.VerifyLoginName = frmUser.Pouzivatel.VerifyLoginName;
					editUser.VerifyLoginPassword = frmUser.Pouzivatel.VerifyLoginPassword;
					editUser.VerifyCert = frmUser.Pouzivatel.VerifyCert;
					editUser.VerifyCertName = frmUser.Pouzivatel.VerifyCertName;
					editUser.VerifyCertIssuer = frmUser.Pouzivatel.VerifyCertIssuer;
					editUser.VerifyCertSerial = frmUser.Pouzivatel.VerifyCertSerial;
					editUser.VerifyCertLocation = frmUser.Pouzivatel.VerifyCertLocation;
					editUser.EzzkAppId = frmUser.Pouzivatel.EzzkAppId;
					editUser.EzzkUserName = frmUser.Pouzivatel.EzzkUserName;
					editUser.EzzkPassword = frmUser.Pouzivatel.EzzkPassword;

					// Commits the edited row before the whole data set is stored in Settings and
					// the user combo is rebuilt from it.
					editUser.AcceptChanges();
					DcCommon.Settings.Pouzivatel = users;
					InitializeUsersCombo();
				}
				else
				{
					// Cancelling rolls back any pending changes on the row, and ResetBindings
					// makes the grid show the restored values again.
					editUser.RejectChanges();
					bsPouzivatel.ResetBindings(false);
				}
			}
			finally
			{
				gridUsers.Rows[currentRow].Selected = true;
				gridUsers.Enabled = btnUsersAdd.Enabled = true;
				// The change and delete buttons come back on only when a row is actually selected.
				btnUserChange.Enabled = btnUsersDel.Enabled = gridUsers.SelectedRows.Count > 0;
			}
		}
		#endregion btnUserChange_Click(object sender, EventArgs e)

		#region btnUsersDel_Click(object sender, EventArgs e)

		/// <summary>
		/// Odstránenie vybraného používateľa
		/// </summary>
		private void btnUsersDel_Click(object sender, EventArgs e)
		{
			// Like editing, deleting needs exactly one selected row and is blocked while the
			// wizard runs a conversion.
			if (gridUsers.SelectedRows.Count != 1)
			{
				return;
			}
			if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess)
			{
				MessageBox.Show(
					"Kým nedokončíte alebo nezrušíte začatý proces konverzie, údaje používateľov nemôžete meniť.",
					"Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show(
				this, "Želáte si skutočne odstrániť vybratého používateľa?",
				"", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// The row is deleted in the data set the grid shows (Mono removes only the grid row on Rows.RemoveAt).
				((DataRowView)gridUsers.SelectedRows[0].DataBoundItem).Delete();
				// The delete is committed on the pouzivatel field, and that data set is what gets
				// stored in Settings and used to rebuild the user combo.
				pouzivatel.AcceptChanges();
				DcCommon.Settings.Pouzivatel = pouzivatel;
				InitializeUsersCombo();
			}
		}
		#endregion btnUsersDel_Click(object sender, EventArgs e)

		#region btnPodpisovanieXsltView_Click(object sender, EventArgs e)

		/// <summary>
		/// Zobrazenie Xslt
		/// </summary>
		private void btnPodpisovanieXsltView_Click(object sender, EventArgs e)
		{
			// The text box holds a file name relative to the executable's folder, and the viewer
			// opens only when that combined path exists. An empty name or a missing file does
			// nothing and shows no message.
			if (string.IsNullOrWhiteSpace(tbPodpisovanieXsltData.Text))
			{
				return;
			}
			if (!File.Exists(Path.Combine(DcCommon.Settings.PathToExeFolder, tbPodpisovanieXsltData.Text)))
			{
				return;
			}
			// The viewer's title is the bare file name as typed, not the full path.
			new DcCommon.XmlView(Path.Combine(DcCommon.Settings.PathToExeFolder, tbPodpisovanieXsltData.Text)){ Text = tbPodpisovanieXsltData.Text } .ShowDialog();
		}
		#endregion btnPodpisovanieXsltView_Click(object sender, EventArgs e)

		#region btnPodpisovanieXsdView_Click(object sender, EventArgs e)

		/// <summary>
		/// Zobrazenie Xsd
		/// </summary>
		private void btnPodpisovanieXsdView_Click(object sender, EventArgs e)
		{
			// Works like the XSLT viewer, using the schema file name resolved against the
			// executable's folder.
			if (string.IsNullOrWhiteSpace(tbPodpisovanieXsdData.Text))
			{
				return;
			}
			if (!File.Exists(Path.Combine(DcCommon.Settings.PathToExeFolder, tbPodpisovanieXsdData.Text)))
			{
				return;
			}
			new DcCommon.XmlView(Path.Combine(DcCommon.Settings.PathToExeFolder, tbPodpisovanieXsdData.Text)){ Text = tbPodpisovanieXsdData.Text } .ShowDialog();
		}
		#endregion btnPodpisovanieXsdView_Click(object sender, EventArgs e)

		#region btnFilterView_Click(object sender, EventArgs e)

		/// <summary>
		/// Zobrazenie Filter
		/// </summary>
		private void btnFilterView_Click(object sender, EventArgs e)
		{
			// Works like the XSLT viewer, using the filter file name resolved against the
			// executable's folder.
			if (string.IsNullOrWhiteSpace(tbPodpisovanieFilter.Text))
			{
				return;
			}
			if (!File.Exists(Path.Combine(DcCommon.Settings.PathToExeFolder, tbPodpisovanieFilter.Text)))
			{
				return;
			}
			new DcCommon.XmlView(Path.Combine(DcCommon.Settings.PathToExeFolder, tbPodpisovanieFilter.Text)){ Text = tbPodpisovanieFilter.Text } .ShowDialog();
		}
		#endregion btnFilterView_Click(object sender, EventArgs e)

		#region btnPodpisovanieXsltChange_Click(object sender, EventArgs e)

		/// <summary>
		/// Výmena Xslt
		/// </summary>
		private void btnPodpisovanieXsltChange_Click(object sender, EventArgs e)
		{
			// The filter is set on every use because the same openFileDialog is shared with the
			// schema picker.
			openFileDialog.Filter = "súbory transformácie|*.xslt";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				// A blank SafeFileName would make the copy target the folder itself, so it is
				// rejected before copying.
				if (openFileDialog.SafeFileName == null || string.IsNullOrWhiteSpace(openFileDialog.SafeFileName))
				{
					throw new FileNotFoundException("Súbor sa nenašiel", openFileDialog.SafeFileName);
				}
				// The chosen file is copied into the executable's folder, overwriting any file of
				// the same name. Only its bare name is stored, which is the relative form the view
				// handlers resolve again.
				File.Copy(
					openFileDialog.FileName,
					Path.Combine(DcCommon.Settings.PathToExeFolder, openFileDialog.SafeFileName),
					true);
				tbPodpisovanieXsltData.Text = openFileDialog.SafeFileName;
			}
			catch(Exception ex)
			{
				// Any failure in the copy, including the blank-name exception above, is shown in
				// ErrorForm and the text box keeps its old value.
				DcCommon.ErrorForm.Show("Pri aktualizácii súboru transformácie nastala chyba", ex);
			}
		}
		#endregion btnPodpisovanieXsltChange_Click(object sender, EventArgs e)

		#region btnPodpisovanieXsdChange_Click(object sender, EventArgs e)

		/// <summary>
		/// Výmena Xsd
		/// </summary>
		private void btnPodpisovanieXsdChange_Click(object sender, EventArgs e)
		{
			// Works like the XSLT replacement, with an *.xsd filter and the schema text box as the
			// target.
			openFileDialog.Filter = "súbory schémy|*.xsd";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				if (openFileDialog.SafeFileName == null || string.IsNullOrWhiteSpace(openFileDialog.SafeFileName))
				{
					throw new FileNotFoundException("Súbor sa nenašiel", openFileDialog.SafeFileName);
				}
				File.Copy(
					openFileDialog.FileName,
					Path.Combine(DcCommon.Settings.PathToExeFolder, openFileDialog.SafeFileName),
					true);
				tbPodpisovanieXsdData.Text = openFileDialog.SafeFileName;
			}
			catch(Exception ex)
			{
				DcCommon.ErrorForm.Show("Pri aktualizácii súboru schémy nastala chyba", ex);
			}
		}
		#endregion btnPodpisovanieXsdChange_Click(object sender, EventArgs e)

		#region chkAutUkladatSubor_CheckedChanged(object sender, EventArgs e)

		/// <summary>
		/// Zmena výberu automatické ukladanie konvertovaného súboru
		/// </summary>
		private void chkAutUkladatSubor_CheckedChanged(object sender, EventArgs e)
		{
			// Turning the option on with no folder set opens the folder picker at once. Turning it
			// off clears the stored folder.
			if (chkAutUkladatSubor.Checked)
			{
				if (string.IsNullOrWhiteSpace(tbAdresarPreVystup.Text))
				{
					btnAdresarPreVystup_Click(null, null);
				}
				return;
			}
			tbAdresarPreVystup.Clear();
		}
		#endregion chkAutUkladatSubor_CheckedChanged(object sender, EventArgs e)

		#region chkAutNacitatVstupneSubory_CheckedChanged(object sender, EventArgs e)

		/// <summary>
		/// Zmena výberu automatického načítavania vstupného súboru
		/// </summary>
		private void chkAutNacitatVstupneSubory_CheckedChanged(object sender, EventArgs e)
		{
			// Same as the output option: turning it on with an empty input folder opens the folder
			// picker, and turning it off clears the input folder.
			if (chkAutNacitatVstupneSubory.Checked)
			{
				if (string.IsNullOrWhiteSpace(tbAdresarPreVstup.Text))
				{
					btnAdresarPreVstup_Click(null, null);
				}
				return;
			}
			tbAdresarPreVstup.Clear();
		}
		#endregion chkAutNacitatVstupneSubory_CheckedChanged(object sender, EventArgs e)

		#region lblAcceptInvalidSsl_Click(object sender, EventArgs e)

		/// <summary>
		/// Zmena nastavenia povolenia prijímať neplatné SSL
		/// </summary>
		private void lblAcceptInvalidSsl_Click(object sender, EventArgs e)
		{
			// Only toggles the checkbox; unlike the other label handlers, it does not call the
			// CheckedChanged handler directly.
			chkAcceptInvalidSsl.Checked = !chkAcceptInvalidSsl.Checked;
		}
		#endregion lblAcceptInvalidSsl_Click(object sender, EventArgs e)

		#region chkAcceptInvalidSsl_CheckedChanged(object sender, EventArgs e)

		/// <summary>
		/// Zmena výberu povolenia prijímať neplatné SSL
		/// </summary>
		private void chkAcceptInvalidSsl_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAcceptInvalidSsl.Checked)
			{
				// Adds this form's callback to the process-wide validation delegate used by
				// ServicePointManager connections.
				ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
			}
			else
			{
				// Clearing sets the global delegate to null, which removes every handler attached
				// to it, not only this form's.
				ServicePointManager.ServerCertificateValidationCallback = null;
				GC.Collect();
			}
		}
		#endregion chkAcceptInvalidSsl_CheckedChanged(object sender, EventArgs e)

		#region ServerCertificateValidationCallback(...)

		/// <summary>
		/// Validácia certifikátu servera pri SSL pripojení
		/// </summary>
		private bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			// A certificate with no policy errors is accepted without further checks.
			if (errors == SslPolicyErrors.None)
			{
				return true;
			}
			// Only chain errors are examined further. A name mismatch or a missing certificate
			// alone falls through to the else branch and is rejected.
			if ((errors & SslPolicyErrors.RemoteCertificateChainErrors) != 0)
			{
				if (chain != null)
				{
					// Each chain status is checked in order, and the first one that decides the
					// case returns.
					foreach (X509ChainStatus x509ChainStatus in chain.ChainStatus)
					{
						// The inner if belongs to this one: an UntrustedRoot status on a
						// certificate whose subject equals its issuer (self-signed) skips to the
						// next status.
						if (x509ChainStatus.Status == X509ChainStatusFlags.UntrustedRoot)
						if (certificate.Subject == certificate.Issuer)
						{
							continue;
						}
						// A status saying the certificate or trust list is outside its validity
						// period accepts the connection immediately, even if later statuses would
						// fail.
						if(x509ChainStatus.Status == X509ChainStatusFlags.NotTimeValid
							|| x509ChainStatus.Status == X509ChainStatusFlags.CtlNotTimeValid)
						{
							return true;
						}
						// Any other status that is not NoError rejects the certificate. For
						// example, a Revoked status returns false here.
						if (x509ChainStatus.Status != X509ChainStatusFlags.NoError)
						return false;
					}
				}
				// Reached when the chain is null or every status was skipped or NoError, and then
				// the certificate is accepted.
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)

		#region lblAutUkladatSubor_Click(object sender, EventArgs e)

		/// <summary>
		/// Kliknutie na názov nastavenia automatické ukladanie konvertovaného súboru
		/// </summary>
		private void lblAutUkladatSubor_Click(object sender, EventArgs e)
		{
			// The label only acts while its checkbox is enabled. It flips the box and then runs
			// the checkbox handler directly.
			if (!chkAutUkladatSubor.Enabled)
			{
				return;
			}
			chkAutUkladatSubor.Checked = !chkAutUkladatSubor.Checked;
			chkAutUkladatSubor_CheckedChanged(null, null);
		}
		#endregion lblAutUkladatSubor_Click(object sender, EventArgs e)

		#region lblAutNacitatVstupneSubory_Click(object sender, EventArgs e)

		/// <summary>
		/// Kliknutie na názov nastavenia automatické načítavanie vstupného súboru
		/// </summary>
		private void lblAutNacitatVstupneSubory_Click(object sender, EventArgs e)
		{
			// Same pattern as the output label: ignored while the checkbox is disabled, otherwise
			// the box is toggled and its handler run.
			if (!chkAutNacitatVstupneSubory.Enabled)
			{
				return;
			}
			chkAutNacitatVstupneSubory.Checked = !chkAutNacitatVstupneSubory.Checked;
			chkAutNacitatVstupneSubory_CheckedChanged(null, null);
		}
		#endregion lblAutNacitatVstupneSubory_Click(object sender, EventArgs e)

		#region gridUsers_DataBindingComplete(...)

		/// <summary>
		/// Po naplnení používateľov
		/// </summary>
		private void gridUsers_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// After binding, the change and delete buttons reflect whether the grid came up with a
			// selected row.
			btnUserChange.Enabled = btnUsersDel.Enabled = (gridUsers.SelectedRows.Count > 0);
		}
		#endregion gridUsers_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)

		#region gridUsers_SelectionChanged(...)

		/// <summary>
		/// Pri zmene výberu používateľov
		/// </summary>
		private void gridUsers_SelectionChanged(object sender, EventArgs e)
		{
			btnUserChange.Enabled = btnUsersDel.Enabled = (gridUsers.SelectedRows.Count > 0);
		}
		#endregion gridUsers_SelectionChanged(object sender, EventArgs e)

		#region gridUsers_CellDoubleClick(...)

		/// <summary>
		/// Aktivácia zmeny záznamu používateľa dvojklikom na riadok
		/// </summary>
		private void gridUsers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A row index of -1 means the column header was double-clicked. The new-row
			// placeholder has no data row to edit, so both cases are ignored.
			if (e.RowIndex < 0 || gridUsers.SelectedRows[0].IsNewRow)
			{
				return;
			}
			btnUserChange_Click(sender, e);
		}
		#endregion gridUsers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)

		#region ValidateKonfiguracia(out string validateErrors)

		/// <summary>
		/// Kontrola konfigurácie
		/// </summary>
		/// <param name="validateErrors">Body s chybami</param>
		/// <returns>True, ak konfigurácia je platná</returns>
		private bool ValidateKonfiguracia(out string validateErrors)
		{
			// Every tab page is selected once before any field is read, and then the original tab
			// is selected again, so the visible tab does not change.
			var selTab = tabControlConfig.SelectedTab;
			foreach (TabPage tabPage in tabControlConfig.TabPages)
			{
				tabControlConfig.SelectTab(tabPage);
			}
			tabControlConfig.SelectTab(selTab);
			// Each missing item adds a new line of the form tab caption, a dash, then the field
			// label. A non-empty result therefore means the configuration is invalid.
			validateErrors = string.Empty;
			var defaultColor = Control.DefaultForeColor;
			var errorColor = Color.Firebrick;
			// The label turns Firebrick when the value is missing and goes back to the default
			// colour once it is filled in, so a second validation clears an earlier highlight.
			if (string.IsNullOrWhiteSpace(tbPouzityProstriedok.Text))
			{
				validateErrors += Environment.NewLine + tabNastavenia.Text + " - " + lblPouzityProstriedok.Text;
				lblPouzityProstriedok.ForeColor = errorColor;
			}
			else
			{
				lblPouzityProstriedok.ForeColor = defaultColor;
			}

			#region Web Proxy Server

			Uri proxyUri;
			// A proxy address that cannot be parsed shows its own error and returns false at once.
			// Any earlier entries stay in validateErrors.
			if (!string.IsNullOrWhiteSpace(tbProxyUrl.Text) && !Uri.TryCreate(tbProxyUrl.Text, UriKind.RelativeOrAbsolute, out proxyUri))
			{
				DcCommon.ErrorForm.Show(lblProxyUrl.Text + " nie je platná URL adresa", null, false);
				return false;
			}
			#endregion Web Proxy Server

			return String.IsNullOrEmpty(validateErrors);
		}
		#endregion ValidateKonfiguracia(out string validateErrors)

		#region ImportKonfiguraciaXml(string sourceFile, Type type)

		/// <summary>
		/// Načítanie konfigurácie z XML
		/// </summary>
		private void ImportKonfiguraciaXml(string sourceFile, Type type)
		{
			if (string.IsNullOrWhiteSpace(sourceFile))
			{
				throw new ArgumentNullException("sourceFile");
			}
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			// The current settings are copied so that tables which the imported file does not
			// supply keep their present values.
			var currentKonfiguracia = (KonfiguraciaData.Konfiguracia)DcCommon.Settings.Konfiguracia.Copy();

			// The konfiguracia field is cleared first because the current-schema branch reads the
			// file directly into it.
			konfiguracia.Clear();
			// Older schema files are read into their own typed data set. Only the first Nastavenia
			// row is carried over, field by field, into the copy of the current settings.
			if (type == typeof(KonfiguraciaV21.Konfiguracia))
			{
				var oldKonfiguracia = new KonfiguraciaV21.Konfiguracia();
				oldKonfiguracia.ReadXml(sourceFile);
				if (oldKonfiguracia.Nastavenia.Rows.Count > 0)
				{
					currentKonfiguracia.Nastavenia.Clear();
					currentKonfiguracia.Nastavenia.AddNastaveniaRow(
						oldKonfiguracia.Nastavenia[0].PouzityProstriedok,
						oldKonfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor,
						oldKonfiguracia.Nastavenia[0].AdresarNaUkladanieVystupnychSuborov,
						oldKonfiguracia.Nastavenia[0].AdresarPreVstupneSubory,
						oldKonfiguracia.Nastavenia[0].AutomatickyNacitavatVstupneSubory,
						oldKonfiguracia.Nastavenia[0].PdfFopPrinterUri,
						oldKonfiguracia.Nastavenia[0].WebProxyUri,
						oldKonfiguracia.Nastavenia[0].WebProxyPort,
						oldKonfiguracia.Nastavenia[0].WebProxyUser,
						oldKonfiguracia.Nastavenia[0].WebProxyUserPassword,
						oldKonfiguracia.Nastavenia[0].WebProxyUserDomain,
						oldKonfiguracia.Nastavenia[0].AcceptInvalidSsl,
						oldKonfiguracia.Nastavenia[0].CertificateFilter);
				}
				// Whether or not the old file had a settings row, the field now points at the
				// copy, so the other tables always come from the current settings.
				konfiguracia = currentKonfiguracia;
			}
			else if (type == typeof(KonfiguraciaV30.Konfiguracia))
			{
				var oldKonfiguracia = new KonfiguraciaV30.Konfiguracia();
				oldKonfiguracia.ReadXml(sourceFile);
				if (oldKonfiguracia.Nastavenia.Rows.Count > 0)
				{
					currentKonfiguracia.Nastavenia.Clear();
					currentKonfiguracia.Nastavenia.AddNastaveniaRow(
						oldKonfiguracia.Nastavenia[0].PouzityProstriedok,
						oldKonfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor,
						oldKonfiguracia.Nastavenia[0].AdresarNaUkladanieVystupnychSuborov,
						oldKonfiguracia.Nastavenia[0].AdresarPreVstupneSubory,
						oldKonfiguracia.Nastavenia[0].AutomatickyNacitavatVstupneSubory,
						oldKonfiguracia.Nastavenia[0].PdfFopPrinterUri,
						oldKonfiguracia.Nastavenia[0].WebProxyUri,
						oldKonfiguracia.Nastavenia[0].WebProxyPort,
						oldKonfiguracia.Nastavenia[0].WebProxyUser,
						oldKonfiguracia.Nastavenia[0].WebProxyUserPassword,
						oldKonfiguracia.Nastavenia[0].WebProxyUserDomain,
						oldKonfiguracia.Nastavenia[0].AcceptInvalidSsl,
						oldKonfiguracia.Nastavenia[0].CertificateFilter);
				}
				konfiguracia = currentKonfiguracia;
			}
			else if(type == typeof(KonfiguraciaData.Konfiguracia))
			{
				// A current-schema file is read straight into the field, and only its first
				// Nastavenia row and first Ezzk row are moved into the copy.
				konfiguracia.ReadXml(sourceFile);
				if (konfiguracia.Nastavenia.Rows.Count > 0)
				{
					currentKonfiguracia.Nastavenia.Clear();
					currentKonfiguracia.Nastavenia.ImportRow(konfiguracia.Nastavenia[0]);
					// After import the invalid-SSL option is always turned off, whatever the file
					// said.
					currentKonfiguracia.Nastavenia[0].AcceptInvalidSsl = false;
				}
				if (konfiguracia.Ezzk.Rows.Count > 0)
				{
					currentKonfiguracia.Ezzk.Clear();
					currentKonfiguracia.Ezzk.ImportRow(konfiguracia.Ezzk[0]);
				}
				konfiguracia = currentKonfiguracia;
			}
			else
			{
				// For an unsupported type, the type's full name is passed to the exception as its
				// parameter name.
				konfiguracia.RejectChanges();
				throw new ArgumentException("Nepodporovaný dátový typ", type.FullName);
			}
			konfiguracia.AcceptChanges();
			DcCommon.Settings.Konfiguracia = konfiguracia;
			// Every binding source is repointed because konfiguracia now refers to a different
			// data set object than the one they were bound to.
			bsNastavenia.DataSource = bsDruhDokumentu.DataSource = bsFormatPodpisu.DataSource = bsPodpisovanie.DataSource =
			bsZaznamOKonverzii.DataSource = bsPdfPluginReqLevel.DataSource = bsTimestampAuthority.DataSource = konfiguracia;
			// A Pouzivatel.xml found next to the imported file overwrites the one in the
			// application data folder. Without it, the existing user file is reloaded and upgraded
			// as below.
			var userFileName = Path.Combine(Path.GetDirectoryName(sourceFile), "Pouzivatel.xml");
			var newUserFileName = Path.Combine(DcCommon.Settings.PathToAppData, "Pouzivatel.xml");
			if (File.Exists(userFileName))
			{
				File.Copy(userFileName, newUserFileName, true);
			}
			if (File.Exists(newUserFileName))
			{
				// The same pouzivatel instance is reused and cleared when one already exists.
				if (pouzivatel == null)
				{
					pouzivatel = new Pouzivatel();
				}
				else
				{
					pouzivatel.Clear();
				}
				var xmlDocument = new XmlDocument();
				xmlDocument.Load(newUserFileName);
				var manager = new XmlNamespaceManager(xmlDocument.NameTable);
				// The user file uses this default namespace, so the XPath queries need a prefix
				// bound to it.
				manager.AddNamespace("a", "http://tempuri.org/Pouzivatel.xsd");

				// A file without any EzzkAppId element is treated as old format, and every User
				// element gets UriSchranky after OpravnenaOsobaIco plus three Ezzk elements at its
				// end. If even one user already has EzzkAppId, no user is changed.
				if (xmlDocument.SelectSingleNode("//a:EzzkAppId", manager) == null)
				{
					xmlDocument.DocumentElement?.ChildNodes.Cast<XmlNode>().Where(node => node.Name == "User")?.ToList().ForEach(
						node =>
						{
							var ico = node.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => n.Name == "OpravnenaOsobaIco");
							if (ico != null)
							{
								// New elements take the parent's namespace so the prefixed XPath
								// queries that follow can find them.
								node.InsertAfter(xmlDocument.CreateElement("UriSchranky", node.NamespaceURI), ico);
							}
							var ezzkAppId = xmlDocument.CreateElement("EzzkAppId", node.NamespaceURI);
							// The application id is filled with the result of
							// DcCommon.Extensions.ToB64 on the text EZZK, and the name and
							// password are left empty.
							ezzkAppId.InnerText = DcCommon.Extensions.ToB64("EZZK");
							node.AppendChild(ezzkAppId);
							node.AppendChild(xmlDocument.CreateElement("EzzkUserName", node.NamespaceURI));
							node.AppendChild(xmlDocument.CreateElement("EzzkPassword", node.NamespaceURI));
						}
					);
					xmlDocument.Save(newUserFileName);
				}

				var nodes = xmlDocument.SelectNodes("//a:UriSchranky", manager);
				if (nodes != null)
				{
					foreach (XmlNode node in nodes)
					{
						if (!string.IsNullOrWhiteSpace(node.InnerText) &&
							node.InnerText.Length > "ico://sk/".Length)
						{
							node.InnerText = "ico://sk/" + node.InnerText.Substring("ico://sk/".Length).TrimStart('0');
						}
					}
					// The file is saved even when no UriSchranky nodes matched.
					xmlDocument.Save(newUserFileName);
				}
				// Each InsertAfter places its element right after TsaId, so inserting them in
				// reverse gives TsaId, TsaAuthType, TsaLoginName, TsaLoginPassword, with the auth
				// type set to 1. Users without a TsaId element get nothing.
				if (xmlDocument.SelectSingleNode("//a:TsaAuthType", manager) == null)
				{
					xmlDocument.DocumentElement?.ChildNodes.Cast<XmlNode>().Where(node => node.Name == "User")?.ToList().ForEach(
						node =>
						{
							var tsaId = node.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => n.Name == "TsaId");
							if (tsaId != null)
							{
								node.InsertAfter(xmlDocument.CreateElement("TsaLoginPassword", node.NamespaceURI), tsaId);
								node.InsertAfter(xmlDocument.CreateElement("TsaLoginName", node.NamespaceURI), tsaId);
								node.InsertAfter(xmlDocument.CreateElement("TsaAuthType", node.NamespaceURI), tsaId)
									.InnerText = "1";
							}
						}
					);
					xmlDocument.Save(newUserFileName);
				}

				// InsertBefore the same VerifyCert node in forward order gives VerifyAuthType (set
				// to 1), VerifyLoginName, VerifyLoginPassword, VerifyCert. Users without
				// VerifyCert are skipped.
				if (xmlDocument.SelectSingleNode("//a:VerifyAuthType", manager) == null)
				{
					xmlDocument.DocumentElement?.ChildNodes.Cast<XmlNode>().Where(node => node.Name == "User")?.ToList().ForEach(
						node =>
						{
							var verifyCert = node.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => n.Name == "VerifyCert");
							if (verifyCert != null)
							{
								node.InsertBefore(xmlDocument.CreateElement("VerifyAuthType", node.NamespaceURI), verifyCert)
									.InnerText = "1";
								node.InsertBefore(xmlDocument.CreateElement("VerifyLoginName", node.NamespaceURI), verifyCert);
								node.InsertBefore(xmlDocument.CreateElement("VerifyLoginPassword", node.NamespaceURI), verifyCert);
							}
						}
					);
					xmlDocument.Save(newUserFileName);
				}

				// Every user's signature policy id is overwritten with this fixed value on each
				// import.
				var nodesSignature = xmlDocument.SelectNodes("//a:SignaturePolicyId", manager);
				if (nodesSignature != null)
				{
					foreach (XmlNode node in nodesSignature)
					{
						node.InnerText = "urn:oid:1.3.158.36061701.1.2.3";
					}
					xmlDocument.Save(newUserFileName);
				}

				// The data set is loaded only after all the upgrades have been saved to the file,
				// so it always reads the upgraded form.
				DcCommon.Extensions.ReadXmlEncoded(pouzivatel, newUserFileName);

				DcCommon.Settings.Pouzivatel = pouzivatel;
				bsPouzivatel.DataSource = pouzivatel;
				// The grid binds to the User table of the reloaded data set, and the combo is
				// rebuilt from it.
				bsPouzivatel.DataMember = "User";
				InitializeUsersCombo();
			}
		}
		#endregion ImportKonfiguraciaXml(string sourceFile, Type type)

		#region cmbCiselnik_SelectedIndexChanged(object sender, EventArgs e)

		/// <summary>
		/// Zmena výberu číselníka, ktorý sa zobrazí
		/// </summary>
		private void cmbCiselnik_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The code lists are fetched from Settings again on every selection change. Any
			// unsaved edits in the grid are replaced by what Settings returns.
			ciselniky = DcCommon.Settings.Ciselniky;
			gridCiselnik.DataSource = ciselniky;
			// Index 0 shows one table and index 1 the other. Any other index, including -1 when
			// nothing is selected, throws.
			switch(cmbCiselnik.SelectedIndex)
			{
				case 0:
					gridCiselnik.DataMember = "DruhPovodnehoDokumentu";
					break;
				case 1:
					gridCiselnik.DataMember = "FormatPapiera";
					break;
				default:
					throw new Exception("Neznámy číselník");
			}
		}
		#endregion cmbCiselnik_SelectedIndexChanged(object sender, EventArgs e)

		#region btnCiselnikySave_Click(object sender, EventArgs e)

		/// <summary>
		/// Uloženie zmien v číselníkoch
		/// </summary>
		private void btnCiselnikySave_Click(object sender, EventArgs e)
		{
			// Saving is refused while the wizard is running a conversion, and the warning is
			// shown.
			if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess)
			{
				MessageBox.Show(
					"Kým nedokončíte alebo nezrušíte začatý proces konverzie Číselníky nemôžete meniť.",
					"Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				// Grid edits are committed on the data set first, and then that same set is stored
				// in Settings.
				ciselniky.AcceptChanges();
				DcCommon.Settings.Ciselniky = ciselniky;
				MessageBox.Show("Číselníky boli aktualizované", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// The combos and, if present, the wizard's certification form are rebuilt so that
				// they show the saved code lists.
				InitializeComboBoxes();
				if (Wizard != null && !Wizard.IsDisposed)
				{
					Wizard.InitializeOsvedcovaciaDolozkaForm();
				}
			}
			catch(Exception ex)
			{
				// A failure anywhere in the save or refresh is reported in ErrorForm, after the
				// success message may already have been shown.
				DcCommon.ErrorForm.Show("Pri aktualizácii číselníkov nastala chyba", ex);
			}
		}
		#endregion btnCiselnikySave_Click(object sender, EventArgs e)
	}
}
