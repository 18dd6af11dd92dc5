/*
 * Drives the part of the conversion wizard that prints the chosen converted documents and then
 * checks the signatures on them. The print step collects the ticked grid rows into
 * DigestValsAndPrintIds, and later steps use that map to pick which authorizations to show. The
 * validation step fills the authorization and time-stamp grids and starts a background
 * verification. The completion handler turns the service result into a state for each grid row. It
 * may first run the verification a second time, at the document's only time-stamp time, when the
 * trusted-list service found no suitable time stamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using D.Convert.Common;
using D.Convert.Data.E2L;
using D.Convert.Data.KonfiguraciaV31;
using D.Convert.E2LConversion.Properties;
using Lorbenia.Zep.AuthorizationInfo;
using ICAVerifyWithZEPClientNET;
using SelroLix.Utilities;
using log4net;

namespace D.Convert.E2LConversion
{
  #region Wizard

  public sealed partial class Wizard: WizardControl
  {
    #region Handling Tlqci

    #region Krok 0 Konvertovane dokumenty

    #region Udalosti tlacidiel

    /// <summary>
    /// Rebuilds DigestValsAndPrintIds from the ticked rows (row id to row value) and writes a print
    /// file for the matching authorized objects into a product-named folder under the temp path.
    /// The buttons change after a print or after an error, but not when nothing is selected.
    /// </summary>
    private void btnPrint_Click(object sender, EventArgs e)
    {
      try
      {
        // The map is shared with the validation step and with gridAutorizacia_RowEnter, so it is
        // cleared and not replaced once it exists.
        if(DigestValsAndPrintIds == null)
          DigestValsAndPrintIds = new Dictionary<Guid, string>();
        else
          DigestValsAndPrintIds.Clear();
        
        if(gridDokumenty.SelectedRows.Count == 0)
          return;

        if(!this.gridDokumenty.Columns.Contains("colValue"))
          return;

        // A row counts only when its check cell holds true; a null value, as on a row never
        // ticked, is skipped.
        foreach(DataGridViewRow gridDokumentyRow in
          this.gridDokumenty.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["colChecked"].Value != null && (bool)r.Cells["colChecked"].Value)
        )
        {
          // Add throws on a duplicate id, which ends the loop in the catch below before any file
          // is written.
          DigestValsAndPrintIds.Add(Guid.Parse(gridDokumentyRow.Cells["colId"].Value.ToString()), gridDokumentyRow.Cells["colvalue"].Value.ToString());
        }
        // Only the authorized objects whose Id was collected above are printed; the values kept in
        // the map are what the validation step matches against digest values.
        ShowFileForPrint(AuthObjects.FindAll(ao => DigestValsAndPrintIds.ContainsKey(ao.Id)),
          Path.Combine(Path.GetTempPath(), Application.ProductName));
      }
      catch(Exception ex)
      {
        ErrorForm.Show("Pri vytváraní súboru pre tlač nastala chyba.", ex);
      }

      // Printing is allowed once; the repeat button and Next take over from here.
      btnPrint.Enabled = false;
      btnPrintRepeat.Enabled = btnNext.Enabled = true;
      btnNext.Select();
    }

    /// <summary>
    /// Repeats the whole print, including rebuilding the map from the current ticks.
    /// </summary>
    private void btnPrintRepeat_Click(object sender, EventArgs e)
    {
      btnPrint_Click(sender, e);
    }

    #endregion

    #region Dokoncenie kroku

    /// <summary>
    /// Joins every document-type error into one message, one line per row, headed by that row's
    /// order number. For example, a row ordered 3 with error text E adds a new line, then "3 - E".
    /// The step passes only when no row has error text.
    /// </summary>
    protected override bool ValidateData(out string errorMessage)
    {
      errorMessage = string.Empty;
      foreach(DataGridViewRow gridDokumentyRow in this.gridDokumenty.Rows.Cast<DataGridViewRow>())
      {
        if(!string.IsNullOrWhiteSpace(gridDokumentyRow.Cells["colDruhDokumentu"].ErrorText))
          errorMessage += Environment.NewLine + gridDokumentyRow.Cells["colPoradie"].FormattedValue + " - " + gridDokumentyRow.Cells["colDruhDokumentu"].ErrorText;
      }
      // The message starts with a line break, so it is trimmed before the empty test.
      return string.IsNullOrEmpty(errorMessage.Trim());
    }
    #endregion

    #endregion

    #region Krok 1 - Validácia

    /// <summary>
    /// Fills the grids from the authorizations that cover at least one printed document, then
    /// starts the verification. With no such authorization it marks "no authorization", informs the
    /// user and passes the step without verifying.
    /// </summary>
    protected override bool DoStep1()
    {
      InitializeOsvedcovaciaDolozkaForm();

      #region Zaplnenie udajov z autorizacnook doloziek (a TS)


        bool hasTS;
        hasTS = false;

        bool hasAutorizacia;
        hasAutorizacia = false;
      
      try
      {
        #region Zaplnenie udajov autorizacii a TS

          // The step runs again after Previous, so the rows of an earlier run go first.
          gridAutorizacia.Rows.Clear();
          gridTimestamp.Rows.Clear();

          // An authorization is kept when any of its authorized objects has a digest value that
          // was stored as a print value in btnPrint_Click.
          foreach (Authorization auth in
            Authorizations.FindAll(
              a => a.AuthorizedObjects.Any(o => DigestValsAndPrintIds.ContainsValue(o.DigestValue))))
                

          {
          // Any single authorization with a time stamp is enough to show the time-stamp group.
          hasTS |= auth.TimeStampTF;

          int i;

              #region Pridat riadok autorizacie
              i = gridAutorizacia.Rows.Add();

              gridAutorizacia.Rows[i].Cells["ColCasAutorizacie"].Value = auth.AuthorizationTime;
              gridAutorizacia.Rows[i].Cells["ColCasOverenia"].Value = ConversionDateTime;
              gridAutorizacia.Rows[i].Cells["ColHasTS"].Value = auth.TimeStampTF;
              gridAutorizacia.Rows[i].Cells["ColTypPodpisu"].Value = auth.SignatureType;
              gridAutorizacia.AutoResizeColumns();
              #endregion

              #region Pridat ci nepridat riadky casovych peciatok

              foreach(TimeStampInfo ts in auth.TimeStamps)
              {
                int j;
                j = gridTimestamp.Rows.Add();
                
                // A time stamp starts as "cannot be determined" and stays read-only; the
                // completion handler sets it to valid only when the whole document passes.
                gridTimestamp.Rows[j].Cells["ColStavCP"].Value = (int)Common.Settings.StavCasovejPeciatky.NieJeMozneZistit;
                gridTimestamp.Rows[j].Cells["ColStavCP"].ReadOnly = true;
                gridTimestamp.Rows[j].Cells["ColCasVystaveniaCP"].Value = ts.TimeStampDateTimeUtc; 
                // Shows the issuer's organization, the "O" part of the distinguished name, or
                // leaves the cell empty when the issuer has none.
                gridTimestamp.Rows[j].Cells["ColVydavatelCP"].Value = ts.TimeStampSignatureCertificate.Issuer.Find(rule => rule.Type == Lorbenia.Zep.AuthorizationInfo.SignatureCertificateInfo.CertRuleType.DistinguishedNamePart && rule.Key == "O")?.Value;
                gridTimestamp.Rows[j].Cells["ColCasOvereniaCP"].Value = ConversionDateTime; 
                // Ties each time-stamp row to the index of its authorization row just added.
                gridTimestamp.Rows[j].Cells["ColAutorizaciaIndex"].Value = i;
              }
              gridTimestamp.AutoResizeColumns();
              hasAutorizacia = true;
              #endregion

          }
        
        groupTimestamp.Visible = hasTS;
        if(hasTS)
        {
          // With time stamps, the group's table row takes the free height (100 percent); without
          // them, the hidden group's row shrinks to its content.
          tableConversionData1.RowStyles[tableConversionData1.GetRow(groupTimestamp)].SizeType = SizeType.Percent;
          tableConversionData1.RowStyles[tableConversionData1.GetRow(groupTimestamp)].Height = 100;
        }
        else
        {
          tableConversionData1.RowStyles[tableConversionData1.GetRow(groupTimestamp)].SizeType = SizeType.AutoSize;
        }

        // Found authorizations lock "no authorization" off so the user cannot skip their state.
        if(hasAutorizacia)
          chkZiadnaAutorizacia.Checked = chkZiadnaAutorizacia.Enabled = false;
        else
        {
          chkZiadnaAutorizacia.Enabled = true;
          chkZiadnaAutorizacia.Checked = true;

          MessageBox.Show(Resources.Error_Validation1, "Informácia", MessageBoxButtons.OK,
            MessageBoxIcon.Information);
          return true;
        }

        #endregion
        
      }
      catch(Exception ex)
      {
        ErrorForm.Show("Nastala chyba pri čítaní autorizačných údajov.", ex);
        return false;
      }
      #endregion
      #region Spustenie overenia v RunWorkerCompleted
      try
      {
        // A fresh run starts as a first pass; the completion handler may start the second.
        IsSecondPass = false;
        ShowStatus("Overovanie dokumentu...", true, false);
        bwVerifyService.RunWorkerAsync();
        

        // RunWorkerAsync marks the worker busy before it returns, so this is normally false. The
        // step then waits, and bwVerifyService_RunWorkerCompleted sets WizardStepSuccess.
        return !bwVerifyService.IsBusy;
      }
      catch(Exception ex)
      {
        // A failure to start the worker reports the error but still lets the step pass.
        ErrorForm.Show(Resources.Error_Validation1, ex);
        return true;
      }
      #endregion
    }

    /// <summary>
    /// Runs on the worker thread and only stores the result in VerificationResultTuple, one item
    /// per service. e.Argument is null on the first pass and the time-stamp time on the second.
    /// </summary>
    private void bwVerifyService_DoWork(object sender, DoWorkEventArgs e)
    {
      // Loads the log4net configuration from LogConfigFileName at the start of every verification
      // run.
      log4net.Config.XmlConfigurator.Configure(new FileInfo(LogConfigFileName));

      // The schema folder path ends with a backslash; the CA certificate file lies beside the
      // executable.
      string schemasFolder = Path.Combine("" + Path.GetDirectoryName(Application.ExecutablePath), "schemas") + "\\";

      string caFile = Path.Combine("" + Path.GetDirectoryName(Application.ExecutablePath), "cacert.crt");

      VerifierTL verifierTl;

      // Only when every authorization is an ASiC-E container (prefix compared ignoring case) is
      // the trusted-list service used. An empty list also counts as all, and any other mix goes to
      // the other verifier.
      if(Authorizations.All(a => a.AsicType.StartsWith("ASiC_e", StringComparison.InvariantCultureIgnoreCase)))
      {
        #region Overenie pomocou slzby Validacie TL

        verifierTl =
          new VerifierTL(SetConnParameters(true, false), schemasFolder, caFile);
        // The result sits in Item2, with Item1 null, which is how the completion handler tells the
        // two services apart.
        VerificationResultTuple =
          new Tuple<VerificationReport, VerificationReportTL>(null,
            verifierTl.Verify(ConvertedFilePath, Path.GetFileName(ConvertedFilePath), e.Argument as DateTime?));

        #endregion
      }
      else
      {
        #region Overenie ostatnych formatov

        SelroLix.ConnectionParameters fidesConnParameters = SetConnParameters(false, false);
        SelroLix.ConnectionParameters zepConnParameters = SetConnParameters(false, true);

        // This verifier gets two connections, one with the general settings and one with the ZEP
        // settings.
        Verifier verifier = new Verifier(fidesConnParameters, zepConnParameters, schemasFolder, caFile);

        VerificationResultTuple =
          new Tuple<VerificationReport, VerificationReportTL>(
            verifier.Verify(ConvertedFilePath, Path.GetFileName(ConvertedFilePath)), null);

        #endregion
      }
    }

    /// <summary>
    /// Builds service connection settings from the first configuration rows and the selected user.
    /// isAsice picks the trusted-list client id, port and URI; otherwise isZep picks the ZEP ones,
    /// and with both false the general ones are used. For example, (false, true) gives ZepClientId,
    /// ZepServerPort and ZepServerUri.
    /// </summary>
    private SelroLix.ConnectionParameters SetConnParameters(bool isAsice, bool isZep)
    {
      #region Nastavenie datovej struktury

      Konfiguracia.OverovanieRow overovanie = Common.Settings.Konfiguracia.Overovanie[0];
      Konfiguracia.NastaveniaRow nastavenia = Common.Settings.Konfiguracia.Nastavenia[0];

      // Any authorization type other than certificate falls back to a user name and password.
      AuthenticationMethod authMethod = SelectedUser.VerifyAuthType == (int)Common.Settings.AuthorizationType.Certificate ? AuthenticationMethod.Certificate : AuthenticationMethod.BasicAuthentication;
      System.Security.Cryptography.X509Certificates.X509Certificate2 clientCertificate = null;
      string zepUserName = null;
      string zepPassword = null;
      #endregion

      #region Ziskanie prihlasovacich udajov a zakaznickeho CA certifikatu

      if(authMethod == AuthenticationMethod.BasicAuthentication)
      {
        // An empty user name or password is passed as null, not as an empty string.
        zepUserName = String.IsNullOrEmpty(SelectedUser.VerifyLoginName)
          ? null
          : SelectedUser.VerifyLoginName;
        zepPassword = String.IsNullOrEmpty(SelectedUser.VerifyLoginPassword)
          ? null
          : SelectedUser.VerifyLoginPassword;
      }
      else
      {
        // A file location reads the certificate straight from the path in VerifyCert; otherwise
        // the store location is picked by the numbers below.
        if(SelectedUser.VerifyCertLocation == (int)Common.Settings.CertSearchLocation.File)
          clientCertificate =
            new System.Security.Cryptography.X509Certificates.X509Certificate2(File.ReadAllBytes(
              SelectedUser.VerifyCert));
        else
        {
          System.Security.Cryptography.X509Certificates.StoreLocation storLoc;
          switch (SelectedUser.VerifyCertLocation)
          {
            case 1:
              storLoc = System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser;
              break;
            case 2:
              storLoc = System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine;
              break;
            default:
              // Any location other than 1 or 2 stops the connection setup with an exception, which
              // fails the verification run.
              throw new Exception("Nerozpoznané úložisko certifikátov.");
          }
          clientCertificate = Tools.GetCertificateFromStore(SelectedUser.VerifyCertIssuer,
            SelectedUser.VerifyCertSerial, true, System.Security.Cryptography.X509Certificates.StoreName.My, storLoc);
        }
      }
      #endregion
      #region Nastavenie

      // Empty proxy and port settings become null; a port that is set but not numeric makes
      // Int32.Parse throw.
      SelroLix.ConnectionParameters conn = new SelroLix.ConnectionParameters
      {
        AuthenticationMethod = authMethod,
        UserName = zepUserName,
        Password = zepPassword,
        ClientCertificate = clientCertificate,

        ClientID = isAsice ? overovanie.TLClientId : (isZep ? overovanie.ZepClientId : overovanie.ClientId),

        ProxyHost = String.IsNullOrEmpty(nastavenia.WebProxyUri) ? null : nastavenia.WebProxyUri,
        ProxyPort = String.IsNullOrEmpty(nastavenia.WebProxyPort) ? (int?)null : Int32.Parse(nastavenia.WebProxyPort),
        ProxyCredentials_Username = String.IsNullOrEmpty(nastavenia.WebProxyUser) ? null : nastavenia.WebProxyUser,
        ProxyCredentials_Password = String.IsNullOrEmpty(nastavenia.WebProxyUserPassword)
          ? null
          : nastavenia.WebProxyUserPassword,

        ServerPort = isAsice ? (string.IsNullOrEmpty(overovanie.TLServerPort) ? (int?) null : Int32.Parse(overovanie.TLServerPort)) : (isZep ? (string.IsNullOrEmpty(overovanie.ZepServerPort) ? (int?) null : Int32.Parse(overovanie.ZepServerPort)) : (string.IsNullOrEmpty(overovanie.ServerPort) ? (int?) null : Int32.Parse(overovanie.ServerPort))),
        ServerURI = isAsice ? overovanie.TLServerUri : (isZep ? overovanie.ZepServerUri : overovanie.ServerUri)
      };

      // With a user name and password and no configured port, port 4443 is used.
      if(authMethod == AuthenticationMethod.BasicAuthentication && conn.ServerPort == null)
        conn.ServerPort = 4443;
      #endregion

      return conn;

    }

    /// <summary>
    /// Runs on the UI thread after each verification pass. It reports service errors and may start
    /// the second pass. Otherwise it sets each authorization row's state from the service's status
    /// or indication, then shows the resulting message.
    /// </summary>
    private void bwVerifyService_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      #region Udalosti Zatvaranie+koniec
      HideStatus(true);
      Message = null;
      // The buttons that waited for the verification come back whatever its outcome.
      SetWizardButtons(true);
      // The state column is locked by default and only opened below when the user must set it by
      // hand.
      ColStavOverenia.ReadOnly = true;
      #endregion
      #region Zobrazenie chyb
      if(e.Error != null)
      {
        #region Varovanie pri chybe pripojenia - poslana obalka verifikovana voci obalkovej sluzbe

        // Errors are classed by their message and source text. This first case is a service
        // endpoint that could not be reached.
        if(e.Error.Message.StartsWith("There was no endpoint listening at") &&
            e.Error.InnerException != null &&
            e.Error.InnerException.Message.Contains("Unable to connect to the remote server"))
        {
          Message = Resources.Error_Validation3;
          ErrorForm.Show(Message, e.Error);
        }
        #endregion
        #region Varovanie pri neautorizovanom pristupe ku sluzbe - Odkaz na e-shop
        else if((e.Error.Source.Equals("TalnoZaNET") || e.Error.Source.Equals("SelroLixNET")) &&
          e.Error.Message.StartsWith("VerifySigSvcWebServiceException") && e.Error.Message.Contains("Unauthorized access to the service"))
        {
          Message = Resources.Question_Validation1;
          if(MessageBox.Show(Message, "Nefunkčný prístup ku službe validácie KEP", MessageBoxButtons.YesNo,
              MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            // Opens the web page in the default browser only when the user answers Yes.
            Process.Start(
              "https://www.eshop.example/product/signature-verification-service");
          }
        }
        else if((e.Error.Source == "SelroLixNET") && e.Error.Message.StartsWith("Předaný typ dokumentu není knihovnou podporován."))
        {
          Message = Properties.Resources.Error_Validation2;
          MessageBox.Show(Message, "Informácia", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region Varovanie pri ostatnych chybach
        else
        {
          Message = Resources.Error_Validation1;
          MessageBox.Show(Message, "Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        ShowStatus("Nefunkčný prístup k službe overenia", false, true);
        // "No authorization" can only be chosen when the grid has no authorization rows.
        chkZiadnaAutorizacia.Enabled = gridAutorizacia.Rows.Count == 0;
        // Where the message asks for the authorization's state to be entered by hand, it is chosen in the grid and
        // Next goes on; where the service could not be used, Next runs the verification again.
        WizardStepSuccess = Message == Resources.Error_Validation1 || Message == Resources.Error_Validation2;
        ColStavOverenia.ReadOnly = !WizardStepSuccess;
        return;
      }
      #endregion

      // Without a result from either service, the step stays unfinished and nothing in the grids
      // changes.
      if(VerificationResultTuple?.Item1 == null && VerificationResultTuple?.Item2 == null)
        return;

      #region Ziskanie XML protokolu
      // The XML protocol of the general verifier wins; the trusted-list one is used only when the
      // first is missing.
      if(VerificationResultTuple?.Item1?.XmlReport != null)
        VerificationReportXml = Encoding.UTF8.GetString(VerificationResultTuple.Item1.XmlReport);
      else if(VerificationResultTuple?.Item2?.XmlReport != null)
        VerificationReportXml = Encoding.UTF8.GetString(VerificationResultTuple.Item2.XmlReport);
      else
        VerificationReportXml = null;
      #endregion
      #region Ziskanie udajov z XML protokolu
      // A report without its XML protocol gives no data from one, and none of an earlier pass stays.
      ReportData = null;
      if(VerificationReportXml != null)
        GetReportXmlData(VerificationReportXml);
      #endregion

      #region Dvojprechod

      // The second pass happens at most once per DoStep1 run, because IsSecondPass is then true.
      if(!IsSecondPass)
      {
        if(VerificationResultTuple?.Item2?.Indication == VerificationReportTL.IndicationType.NO_TLOF_BASED_VALIDATION &&
          VerificationResultTuple?.Item2?.SubIndication == VerificationReportTL.SubIndicationType.NO_SUITABLE_TIMESTAMP)
        {
          // The retry needs a single time stamp across all authorizations to supply the time; with
          // none or several, the open result is handled as it is.
          if(Authorizations.SelectMany(a => a.TimeStamps).Count() == 1)
          {
            TimeStampInfo ts = Authorizations.SelectMany(a => a.TimeStamps).First();

            ShowStatus("Overovanie dokumentu...", true, false);
            SetWizardButtons(false);

            // Setting IsSecondPass after the start still comes before the next completion, since
            // BackgroundWorker raises that event on this UI thread only after this handler
            // returns.
            bwVerifyService.RunWorkerAsync(ts.TimeStampDateTimeUtc);
            IsSecondPass = true;
            return;
          }
        }
      }


      #endregion

      // On the trusted-list path Item1 is null, so the status is null and only the Item2
      // indication decides the branch.
      VerificationReport.VerificationStatus? status = VerificationResultTuple?.Item1?.Status;
      {
        if(status == VerificationReport.VerificationStatus.Valid || VerificationResultTuple?.Item2?.Indication == VerificationReportTL.IndicationType.TOTAL_PASSED)
        {
          #region Stav overovania - Valid(Vsetky autorizacie)
          // New rows from the grid are skipped; only real rows get a state.
          foreach(DataGridViewRow gridAutorizaciaRow in
            gridAutorizacia.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
          {
            gridAutorizaciaRow.Cells["ColStavOverenia"].Value = (int)Common.Settings.StavAutorizacie.Platna;
          }
          #endregion
          #region Stav overovania - Valid(Vsetky CP)
          foreach (DataGridViewRow gridTimestampRow in
            gridTimestamp.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
          {
            gridTimestampRow.Cells["ColStavCP"].Value = (int)Common.Settings.StavCasovejPeciatky.Platna;
          }
          #endregion
        }
        else if(status == VerificationReport.VerificationStatus.PartiallyValid || VerificationResultTuple?.Item2?.Indication == VerificationReportTL.IndicationType.INDETERMINATE)
        {
          // A partial or indeterminate result is status 3 (Nie je možné zistiť), on row 0 with one
          // authorization and on every row with several.
          if(Authorizations.Count == 1)
          {
            #region Stav overovania - NotKeyValid
            // With one authorization only the first grid row changes; a row added by hand keeps
            // its value.
            gridAutorizacia.Rows[0].Cells["ColStavOverenia"].Value = (int)Common.Settings.StavAutorizacie.NieJeMozneZistit;
            #endregion
          }
          else if(Authorizations.Count > 1)
          {
            #region Stav overovania - NotCompletelyValid (Niektore podpisy su valid)
            foreach(DataGridViewRow gridAutorizaciaRow in
              gridAutorizacia.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
              gridAutorizaciaRow.Cells["ColStavOverenia"].Value = (int)Common.Settings.StavAutorizacie.NieJeMozneZistit;
            }
            #endregion
          }

          Message = Resources.Warning_Validation1;
        }
        else
        {
          #region Stav overovania - Invalid(Vsetky a z niektorych dovodov)
          // A failed document is status 2 (Neplatná); a result that stays open (no trusted-list
          // validation) is 3.
          foreach (DataGridViewRow gridAutorizaciaRow in
            gridAutorizacia.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
          {
            gridAutorizaciaRow.Cells["ColStavOverenia"].Value = status == VerificationReport.VerificationStatus.Invalid || VerificationResultTuple?.Item2?.Indication == VerificationReportTL.IndicationType.TOTAL_FAILED ? (int)Common.Settings.StavAutorizacie.Neplatna : (int)Common.Settings.StavAutorizacie.NieJeMozneZistit;
          }
          #endregion

          if (status == VerificationReport.VerificationStatus.Invalid)
          {
            #region Stav overovania - Invalid(Z niektorych dovodov)
            // The placeholder is replaced with the next verification date in local time in the
            // format d. M. yyyy HH:mm, or with N/A when the report gives none.
            Message = Resources.Warning_Validation2.Replace("%pDatumACas%",
              VerificationResultTuple.Item1.NextVerifyDate?.ToLocalTime().ToString("d. M. yyyy HH:mm") ?? "N/A");
            #endregion
          }
          else
          {
            #region Stav overovania - Invalid(Vsetky a z niektorych dovodov)
            Message = Resources.Warning_Validation1;
            #endregion
          }
        }
      }
      if(!string.IsNullOrEmpty(Message))
        MessageBox.Show(Message, "Informácia", MessageBoxButtons.OK,
          MessageBoxIcon.Information);
        // Set after every completed result, whether or not a message was shown.
        WizardStepSuccess = true;

      //Povolenie zobrazenia detailov
      SetWizardButtons(true);
    }

    /// <summary>
    /// Reads the time-stamp reports and the signer's qualified-certificate flag from the protocol
    /// into a new ReportData.
    /// </summary>
    private void GetReportXmlData(string verificationReportXml)
    {
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(verificationReportXml + "");

      #region Casove peciatky

      // ReportData is replaced, so nothing from an earlier pass remains; its time-stamp list stays
      // unset when the protocol has no time stamps.
      ReportData = new VerificationReportXmlData();

      XmlNodeList xnlTimestamps = xmlDoc.SelectNodes("//TimeStampValidationReports/TimeStampValidationReport/TimeStamp");
      if(xnlTimestamps != null && xnlTimestamps.Count > 0)
      {
        ReportData.TimeStampValidationReports = new List<VerificationReportXmlData.TimeStampValidationReportType>();
        foreach(XmlNode xnTimeStamp in xnlTimestamps)
        {
          VerificationReportXmlData.TimeStampValidationReportType timestampValidationReport = new VerificationReportXmlData.TimeStampValidationReportType

          {
            TimeStamp = new VerificationReportXmlData.TimeStampType()
            {
              ValidationTime = DateTime.Parse(xnTimeStamp.SelectSingleNode("ValidationTime")?.InnerText).ToUniversalTime(),
              DateTime = DateTime.Parse(xnTimeStamp.SelectSingleNode("DateTime")?.InnerText).ToUniversalTime(),
              LegalStatus = xnTimeStamp.SelectSingleNode("LegalStatus")?.InnerText
            }
          };
          ReportData.TimeStampValidationReports.Add(timestampValidationReport);
        }
      }
      #endregion

      #region Autor

      // The node list is reused for the signer certificates. [1] selects the first certificate
      // under each SignatureInfo, and only the first match in the document is read.
      xnlTimestamps = xmlDoc.SelectNodes("//Signature/SignatureInfo/SignerCertificate[1]");
      if(xnlTimestamps != null && xnlTimestamps.Count > 0)
      {
        XmlNode xnQC = xnlTimestamps[0].SelectSingleNode("QC");
        if(xnQC != null)
        {
          // QC is true only when the node text is "true", ignoring case; without a QC node the
          // signer certificate stays unset.
          ReportData.SignerCertificate = new VerificationReportXmlData.SignerCertificateType
          {
            QC = xnQC.InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase)
          };
        }
      }
      #endregion
    }

    /// <summary>
    /// Checking "no authorization" hides the authorization grid, its buttons, the person group and
    /// the time-stamp buttons; unchecking shows them again.
    /// </summary>
    private void chkZiadnaAutorizacia_CheckedChanged(object sender, EventArgs e)
    {
      groupAutorizujucaOsoba.Visible = flGridTimestampButtons.Visible = !chkZiadnaAutorizacia.Checked;
      flGridAutorizaciaButtons.Visible = gridAutorizacia.Visible = !chkZiadnaAutorizacia.Checked;
    }

    private void btnOvereniePodpisu_Click(object sender, EventArgs e)
    {
      // Opens the configured manual verification address through the shell.
      Process.Start(Common.Settings.Konfiguracia.Overovanie[0].ManualVerifyUri);
    }

    #endregion

    #region Udalosti+funkcie naveho ovladacu Autorizacii

    /// <summary>
    /// Adds an empty row for a hand-entered authorization and selects its state cell.
    /// </summary>
    private void btnGridAutorizaciaAdd_Click(object sender, EventArgs e)
    {
      int i = gridAutorizacia.Rows.Add();
      gridAutorizacia.Rows[i].Cells["ColStavOverenia"].Selected = true;
    }

    private void btnGridAutorizaciaDel_Click(object sender, EventArgs e)
    {
      // Removes the row of the first selected cell; with nothing selected it does nothing.
      if(gridAutorizacia.SelectedCells.Count == 0)
        return;

      gridAutorizacia.Rows.RemoveAt(gridAutorizacia.SelectedCells[0].RowIndex);
    }

    /// <summary>
    /// Shows the mandate details of the authorization at the entered row's index. This relies on
    /// the grid rows keeping the order and filter used in DoStep1.
    /// </summary>
    private void gridAutorizacia_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
      if(this.Authorizations.Count - 1 < e.RowIndex)
        return;

      // Exists here matches the Any filter in DoStep1, so the list index equals the grid row index
      // for rows filled there.
      List<Authorization> authFilteredList =
        this.Authorizations.FindAll(
          a => a.AuthorizedObjects.Exists(ao => this.DigestValsAndPrintIds.ContainsValue(ao.DigestValue)));
      // The grid shows only the authorizations that cover a printed document, so a row added by hand can lie below
      // the number of all authorizations and still beyond those shown.
      if(authFilteredList.Count - 1 < e.RowIndex)
        return;

      tbIdOsoby.Text = authFilteredList[e.RowIndex].SignatureCertificate.GetMandatar();
      tbKonanieVMene.Text = authFilteredList[e.RowIndex].SignatureCertificate.GetMandant();
      tbMandat.Text = authFilteredList[e.RowIndex].SignatureCertificate.GetMandat();
    }
    #endregion

    #region Varovania pri zmene hodnoty v autorizacii

    private void gridAutorizacia_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
    }
    #endregion
    #endregion
  }
  #endregion
}
