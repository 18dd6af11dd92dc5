/*
 * Base wizard page that keeps the chosen user and the conversion time, and talks to the EZZK
 * conversion-record service for the evidence number of a conversion record. Each service call
 * follows the same path: log in to IAM with the user's credentials, unless this instance already
 * holds a token descriptor, then send that token as a cookie on the EZZK request. The evidence
 * number is cached in a static field shared by all pages, and is also kept in the first Ezzk
 * configuration row with a consumed flag. GetConversionEvidenceNumber reuses a stored number that
 * is not yet consumed, and SaveConversionRecordToEzzk marks it consumed once the record is
 * accepted. The file also rewrites XML timestamps into Central European time and writes output
 * files for callers that started the program with parameters.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;
using D.Convert.Common.EzzkSvcRef;
using D.Convert.Common.IamSvcRef;
using D.Convert.Data.KonfiguraciaV31;
using static D.Convert.Data.Pouzivatel;

namespace D.Convert.Common
{
    public class WizardControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Static, so every WizardControl in the process shares one cached evidence number. It is
        /// filled lazily by ConversionEvidenceNumber and reset to null whenever any instance is
        /// disposed.
        /// </summary>
        private static string _conversionEvidenceNumber;

        #endregion

        #region Internal

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Clearing happens after the base dispose and affects all pages. The next read of
            // ConversionEvidenceNumber runs GetConversionEvidenceNumber again, which returns the
            // stored number from configuration if it is still marked unconsumed.
            _conversionEvidenceNumber = null;
        }

        #endregion

        #region Public

        /// <summary>
        /// Null until SetUser is called. GetConversionEvidenceNumber returns null for a null user
        /// once the stored-number check has failed, but the login and the request builders read its
        /// members directly, so SetUser must come before any service call.
        /// </summary>
        protected UserRow SelectedUser { get; private set; }
        public void SetUser(UserRow user)
        {
            SelectedUser = user;
        }
        /// <summary>
        /// Empty hook that derived pages may override; the base does nothing.
        /// </summary>
        public virtual void InitializeOsvedcovaciaDolozkaForm()
        {
        }

        /// <summary>
        /// Checks the data of the current page before the wizard moves on; false with the reasons in errorMessage.
        /// </summary>
        protected virtual bool ValidateData(out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Does the work of the first step; false while it is not done.
        /// </summary>
        protected virtual bool DoStep1()
        {
            return true;
        }

        public bool DoSilentReset { get; protected set; }
        /// <summary>
        /// Starts true; only derived classes can change it.
        /// </summary>
        public bool IsInProcess { get; protected set; } = true;
        /// <summary>
        /// Fetches only while the cache is null or empty. The failure paths of
        /// GetConversionEvidenceNumber return null, so the cache stays empty after a failure. Every
        /// later read then retries the lookup, and that retry may call the services and show an
        /// error dialog again.
        /// </summary>
        public string ConversionEvidenceNumber
        {
            get
            {
                if (string.IsNullOrEmpty(_conversionEvidenceNumber))
                {
                    _conversionEvidenceNumber = GetConversionEvidenceNumber();
                }
                return _conversionEvidenceNumber;
            }
        }

        /// <summary>
        /// Vráti serializáciu XML záznamu o konverzii, v ktorej sú časové údaje prevedené na stredoeurópsky čas.
        /// </summary>
        /// <param name="serializedXml">Serializácia XML záznamu o konverzii</param>
        /// <returns>Serializácia XML</returns>
        protected string SetCetOrCestDateTimeToConversionRecordXml(string serializedXml)
        {
            // Whitespace-only input is rejected like null. The throw sits outside the try below,
            // so the exception reaches the caller instead of the input being returned.
            if (string.IsNullOrWhiteSpace(serializedXml))
            {
                throw new ArgumentNullException(nameof(serializedXml));
            }
            // Any failure inside the block returns the input text unchanged. This covers malformed
            // XML, a missing time zone and a formatting error, so the caller gets either a fully
            // rewritten document or the original.
            try
            {
                DateTimeOffset dto;
                var serializedXmlToInsert = new XmlDocument();
                serializedXmlToInsert.LoadXml(serializedXml);
                var xmlNamespaceManager = new XmlNamespaceManager(serializedXmlToInsert.NameTable);
                if (serializedXmlToInsert.DocumentElement != null)
                {
                    // The ns prefix is bound to the root element's namespace. The XPath
                    // expressions below therefore match only elements in that same namespace.
                    xmlNamespaceManager.AddNamespace("ns", serializedXmlToInsert.DocumentElement.NamespaceURI);
                }
                // Only the first ConversionExecutionDateTime is touched. Its text is replaced by
                // ConversionDateTime whatever it held before.
                var cetConversionExecutionDateTimeNode = serializedXmlToInsert.SelectSingleNode("//ns:ConversionExecutionDateTime", xmlNamespaceManager);
                if (cetConversionExecutionDateTimeNode != null)
                {
                    // ConversionDateTime is converted to DateTimeOffset by its Kind. The default
                    // UtcNow value gets offset zero, so 10:00 UTC in winter is written as
                    // 11:00:00+01:00.
                    cetConversionExecutionDateTimeNode.InnerText = SetCetOrCestDateTimeOffset(ConversionDateTime);
                }
                // The path needs an OriginalDocumentAuthorization element directly inside another
                // element of the same name. Only nodes whose text is non-empty and parses as a
                // date are rewritten; others keep their text.
                var cetOriginalDocumentAuthorizationAuthorizationTimeNodes = serializedXmlToInsert.SelectNodes("//ns:OriginalDocumentAuthorization/ns:OriginalDocumentAuthorization/ns:AuthorizationTime", xmlNamespaceManager);
                if (cetOriginalDocumentAuthorizationAuthorizationTimeNodes != null)
                {
                    foreach (XmlNode node in cetOriginalDocumentAuthorizationAuthorizationTimeNodes)
                    {
                        // TryParse reads text without an offset as local time, and the conversion
                        // then starts from that local offset.
                        if (!string.IsNullOrWhiteSpace(node.InnerText) && DateTimeOffset.TryParse(node.InnerText, out dto))
                        {
                            node.InnerText = SetCetOrCestDateTimeOffset(dto);
                        }
                    }
                }
                var cetOriginalDocumentAuthorizationAuthorizationValidationTimeNodes = serializedXmlToInsert.SelectNodes("//ns:OriginalDocumentAuthorization/ns:OriginalDocumentAuthorization/ns:AuthorizationValidationTime", xmlNamespaceManager);
                if (cetOriginalDocumentAuthorizationAuthorizationValidationTimeNodes != null)
                {
                    foreach (XmlNode node in cetOriginalDocumentAuthorizationAuthorizationValidationTimeNodes)
                    {
                        if (!string.IsNullOrWhiteSpace(node.InnerText) && DateTimeOffset.TryParse(node.InnerText, out dto))
                        {
                            node.InnerText = SetCetOrCestDateTimeOffset(dto);
                        }
                    }
                }
                // Same rewrite as above, for each timestamp creation time and then each timestamp
                // validation time under the same nested authorization element.
                var cetOriginalDocumentAuthorizationTimeStampCreatedNodes = serializedXmlToInsert.SelectNodes("//ns:OriginalDocumentAuthorization/ns:OriginalDocumentAuthorization/ns:TimeStamp/ns:TimeStampCreated", xmlNamespaceManager);
                if (cetOriginalDocumentAuthorizationTimeStampCreatedNodes != null)
                {
                    foreach (XmlNode node in cetOriginalDocumentAuthorizationTimeStampCreatedNodes)
                    {
                        if (!string.IsNullOrWhiteSpace(node.InnerText) && DateTimeOffset.TryParse(node.InnerText, out dto))
                        {
                            node.InnerText = SetCetOrCestDateTimeOffset(dto);
                        }
                    }
                }
                var cetOriginalDocumentAuthorizationTimeStampValidationTimeNodes = serializedXmlToInsert.SelectNodes("//ns:OriginalDocumentAuthorization/ns:OriginalDocumentAuthorization/ns:TimeStamp/ns:TimeStampValidationTime", xmlNamespaceManager);
                if (cetOriginalDocumentAuthorizationTimeStampValidationTimeNodes != null)
                {
                    foreach (XmlNode node in cetOriginalDocumentAuthorizationTimeStampValidationTimeNodes)
                    {
                        if (!string.IsNullOrWhiteSpace(node.InnerText) && DateTimeOffset.TryParse(node.InnerText, out dto))
                        {
                            node.InnerText = SetCetOrCestDateTimeOffset(dto);
                        }
                    }
                }
                // The whole document is returned, including every node that was left untouched.
                return serializedXmlToInsert.InnerXml;
            }
            catch
            {
                return serializedXml;
            }
        }

        /// <summary>
        /// Converts any offset to Central Europe time, formatted with its offset.
        /// </summary>
        private static string SetCetOrCestDateTimeOffset(DateTimeOffset dateTimeOffset)
        {
            // One Windows zone ID covers both winter (+01:00) and summer (+02:00) offsets. If the
            // zone is unknown to the system, the exception ends up in the caller's catch and the
            // original XML is returned.
            var cetTimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time");
            // Quoted literal separators keep the output independent of the current culture; zzz
            // gives the offset as +01:00 or +02:00.
            return TimeZoneInfo.ConvertTime(dateTimeOffset, cetTimeZoneInfo).ToString("yyyy'-'MM'-'ddTHH':'mm':'sszzz");
        }

        #endregion

        #region Private

        /// <summary>
        /// Set to UTC when the page is constructed, so each page instance has its own conversion
        /// time unless a derived class assigns one.
        /// </summary>
        protected DateTime ConversionDateTime { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// Held per instance. It is filled by LogInToIam and reused by every later call on this
        /// page, so each page logs in at most once while logins succeed.
        /// </summary>
        private string IamTokenDescriptor { get; set; }

        private void LogInToIam()
        {
            using (var client = new LogInServiceClient())
            {
                var tokenInputData = new TokenInputData { ApplicationId = SelectedUser.EzzkAppId };
                var loginParameters = new PasswordInput {Login = SelectedUser.EzzkUserName, Password = SelectedUser.EzzkPassword};
                var logInInputAuthentication = new LogInInputAuthentication { AuthenticationInput = loginParameters, InputData = tokenInputData };
                // DefaultWebProxy is process-wide, so this assignment affects every WebRequest in
                // the program, not only this client. The same assignment precedes each EZZK call
                // below.
                System.Net.WebRequest.DefaultWebProxy = Tools.GetProxy();
                var logInOutput = client.LogIn(logInInputAuthentication);
                if (logInOutput.ErrorCode == null)
                {
                    // The cast assumes that a response without an error code is a token output.
                    IamTokenDescriptor = ((TokenLogInOutput)logInOutput).TokenDescriptor;
                }
                else
                {
                    IamTokenDescriptor = null;
                    // The message ends with the error code and a period. The callers trim trailing
                    // periods and test the ending for CORE-003 to choose their dialog text.
                    throw new Exception("LogIn to Iam failed with ErrorCode: " + logInOutput.ErrorCode + ".");
                }
            }
        }

        /// <summary>
        /// Builds the person block that all three EZZK requests send. It holds the authorized
        /// person's name and identifier from SelectedUser, with the identifier type given by fixed
        /// codelist values.
        /// </summary>
        private PersonPerformingConversion GetPersonPerformingConversion()
        {
            return new PersonPerformingConversion
            {
                PersonData = new PersonDataCType
                {
                    CorporateBody = new CorporateBodyCType { CorporateBodyFullName = SelectedUser.OpravnenaOsobaNazov },
                    ID = new IDCType { IdentifierType = new CodelistDataElementCType { Codelist = new CodelistCType { CodelistCode = "4001", CodelistItem = new CodelistItemCType { ItemCode = "7", ItemName = new ItemNameSCType { ItemName = "ICO", Language = "sk" } } } }, IdentifierValue = SelectedUser.OpravnenaOsobaIco },
                }
            };
        }

        /// <summary>
        /// Returns the full evidence-number URI, or null after showing an error dialog. The flag
        /// allows one retry after consuming numbers; the recursive call passes false, so the
        /// recursion is at most one level deep.
        /// </summary>
        private string GetConversionEvidenceNumber(bool tryConsumeEvidenceNumber = true)
        {
            var ezzk = Settings.Konfiguracia.Ezzk.FirstOrDefault();
            // Only the first Ezzk row counts. An unconsumed stored number is returned without any
            // service call, with the URI prefix added if missing (checked without regard to case).
            // The prefixed form is not written back.
            if (ezzk != null && !ezzk.SpotrebovaneEC)
            {
                if (!ezzk.PosledneEC.StartsWith("https://data.gov.sk/id/egov/conversion-record/", StringComparison.InvariantCultureIgnoreCase))
                {
                    return $"https://data.gov.sk/id/egov/conversion-record/{ezzk.PosledneEC}";
                }
                return ezzk.PosledneEC;
            }
            // Without a user the method returns null and shows no dialog.
            if (SelectedUser == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(IamTokenDescriptor))
            {
                try
                {
                    LogInToIam();
                }
                catch (Exception ex)
                {
                    // A login failure shows the invalid-credentials text when the message ends
                    // with CORE-003, otherwise the service-unavailable text. It then returns null,
                    // so nothing is cached.
                    ErrorForm.Show(ex.Message.TrimEnd('.').EndsWith("CORE-003", StringComparison.InvariantCultureIgnoreCase)
                        ? "Neplatné meno a heslo v konfigurácii prístupu do centrálnej evidencie záznamov"
                        : "Server EZZK je aktuálne nedostupný.\r\nV prípade pretrvávania výpadku odporúčame kontaktovať prevádzkovateľa centrálnej evidencie záznamov o vykonanej zaručenej konverzii.", ex);
                    return null;
                }
            }

            using (var client = new EZZKServiceClient())
            {
                // The scope makes this channel's context current. The HTTP property added inside
                // it puts the token into the Cookie header of the next call; outside the scope the
                // header would not be sent.
                using (new OperationContextScope(client.InnerChannel))
                {
                    var httpRequestProperty = new HttpRequestMessageProperty { Headers = { ["Cookie"] = $"IamTokenDescriptor={IamTokenDescriptor};" } };
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                    // Asks for exactly one number. The MessageId is fresh for each request and
                    // appears in the error text to trace the call.
                    var conversionRecordEvidenceNumberReq = new GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
                    {
                        Container =
                            new ContainerConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
                            {
                                EvidenceNumberAmount = 1,
                                MessageId = Guid.NewGuid(),
                                SenderBusinessReference = null,
                                Object = new ObjectOfPersonPerformingConversionx8nNu1YM
                                {
                                    Class = "FORM",
                                    Data = GetPersonPerformingConversion(),
                                    Encoding = "XML",
                                    Id = Guid.NewGuid().ToString(),
                                    IsSigned = false,
                                    Mimetype = "application/xml"
                                }
                            }
                    };
                    System.Net.WebRequest.DefaultWebProxy = Tools.GetProxy();
                    var getConversionRecordEvidenceNumber = client.GetConversionRecordEvidenceNumber(conversionRecordEvidenceNumberReq);
                    // Success needs result code 0 and at least one data item; only the first item
                    // is used.
                    if (getConversionRecordEvidenceNumber?.Container?.Result?.Code == 0 && getConversionRecordEvidenceNumber.Container.Result.Object?.Data?.Count > 0)
                    {
                        var conversionRecordEvidenceNumber = getConversionRecordEvidenceNumber.Container.Result.Object.Data[0].ConversionRecordEvidenceNumber;
                        // This prefix check is case-sensitive, unlike the one for the stored
                        // number above.
                        if (!conversionRecordEvidenceNumber.StartsWith("https://data.gov.sk/id/egov/conversion-record/"))
                        {
                            conversionRecordEvidenceNumber = $"https://data.gov.sk/id/egov/conversion-record/{conversionRecordEvidenceNumber}";
                        }
                        // The configuration is copied, changed and assigned back through the
                        // Settings setter. The new number is stored as unconsumed, so later calls
                        // reuse it until SaveConversionRecordToEzzk marks it consumed.
                        var konfiguracia = (Konfiguracia)Settings.Konfiguracia.Copy();
                        if (ezzk == null)
                        {
                            konfiguracia.Ezzk.AddEzzkRow(conversionRecordEvidenceNumber, false);
                        }
                        else
                        {
                            konfiguracia.Ezzk[0].PosledneEC = conversionRecordEvidenceNumber;
                            konfiguracia.Ezzk[0].SpotrebovaneEC = false;
                        }
                        Settings.Konfiguracia = konfiguracia;
                        return conversionRecordEvidenceNumber;
                    }
                    // Result code 113 on the first attempt triggers ConsumeEvidenceNumbers and one
                    // retry with the flag off. A second 113 falls through to the error dialog.
                    if (getConversionRecordEvidenceNumber?.Container?.Result?.Code == 113 && tryConsumeEvidenceNumber)
                    {
                        ConsumeEvidenceNumbers();
                        return GetConversionEvidenceNumber(false);
                    }
                    // Every other outcome, including a null response, shows the code, description
                    // and MessageId, then returns null.
                    ErrorForm.Show("Nepodarilo sa získať evidenčné číslo konverzie.",
                        new Exception($"Code: {getConversionRecordEvidenceNumber?.Container?.Result?.Code}, Description: {getConversionRecordEvidenceNumber?.Container?.Result?.Description}, MessageID: {conversionRecordEvidenceNumberReq.Container?.MessageId}"));
                    return null;
                }
            }
        }

        /// <summary>
        /// At the end of a conversion that a caller started with its parameters (the DBridge plug-in, through its working
        /// folder), writes what the caller reads back: the signed conversion record, the new electronic document where the
        /// conversion made one, and the output parameters, into the folder that the parameters name, else the working
        /// folder. The conversion is then done, and the program's exit code is 0.
        /// </summary>
        protected static void WriteConversionOutputs(string conversionRecordB64, string outDataObjectB64)
        {
            // Without input parameters nothing is written and the exit code is left as it is.
            if (Settings.InputParams == null)
            {
                return;
            }
            // A blank or missing output directory falls back to the input directory.
            // CreateDirectory does nothing when the folder already exists.
            var folder = string.IsNullOrWhiteSpace(Settings.InputParams.ExpectedOutput?.OutputDirectory) ? Settings.PathToInputDir : Settings.InputParams.ExpectedOutput.OutputDirectory;
            Directory.CreateDirectory(folder);
            // Bad base64 text throws, and so does a null record. Either way the exception
            // propagates before OutParams.xml or the exit code is written.
            File.WriteAllBytes(Path.Combine(folder, "ConversionRecord.asice"), System.Convert.FromBase64String(conversionRecordB64));
            // A null second payload skips its file; the record file and OutParams.xml are still
            // written.
            if (outDataObjectB64 != null)
            {
                File.WriteAllBytes(Path.Combine(folder, "OutDataObject.asice"), System.Convert.FromBase64String(outDataObjectB64));
            }
            // File.Create overwrites an existing OutParams.xml.
            using (var file = File.Create(Path.Combine(folder, "OutParams.xml")))
            {
                new XmlSerializer(typeof(Data.OutputParamsCType)).Serialize(file, Settings.OutputParams);
            }
            // Reached only after all writes succeed, since any exception above leaves the method
            // first.
            Environment.ExitCode = 0;
        }

        /// <summary>
        /// Sends the signed record as base64 to EZZK under the current evidence number. A login
        /// failure shows a dialog and returns without throwing, while a rejection by the service
        /// throws. A caller can tell these two outcomes apart only by the exception.
        /// </summary>
        protected void SaveConversionRecordToEzzk(string dataInB64)
        {
            if (string.IsNullOrWhiteSpace(dataInB64))
            {
                throw new ArgumentNullException(nameof(dataInB64));
            }
            if (string.IsNullOrEmpty(IamTokenDescriptor))
            {
                try
                {
                    LogInToIam();
                }
                catch (Exception ex)
                {
                    ErrorForm.Show(ex.Message.TrimEnd('.').EndsWith("CORE-003", StringComparison.InvariantCultureIgnoreCase)
                        ? "Neplatné meno a heslo v konfigurácii prístupu do centrálnej evidencie záznamov"
                        : "Server EZZK je aktuálne nedostupný.\r\nV prípade pretrvávania výpadku odporúčame kontaktovať prevádzkovateľa centrálnej evidencie záznamov o vykonanej zaručenej konverzii.", ex);
                    return;
                }
            }

            using (var client = new EZZKServiceClient())
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    var httpRequestProperty = new HttpRequestMessageProperty { Headers = { ["Cookie"] = $"IamTokenDescriptor={IamTokenDescriptor};" } };
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                    // SenderId is null when the user's box URI is blank. Non-blank text is parsed
                    // as a Uri, which throws if it is malformed.
                    var receiveConversionRecordReq = new ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM
                    {
                        Container = new ContainerConversionRecordReqOfPersonPerformingConversionx8nNu1YM
                        {
                            MessageId = Guid.NewGuid(),
                            Object = new ObjectOfPersonPerformingConversionx8nNu1YM
                            {
                                Class = "FORM",
                                Encoding = "XML",
                                Id = Guid.NewGuid().ToString(),
                                IsSigned = false,
                                Mimetype = "application/xml",
                                Data = GetPersonPerformingConversion()
                            },
                            SenderBusinessReference = null,
                            SenderId = string.IsNullOrWhiteSpace(SelectedUser.UriSchranky) ? null : new Uri(SelectedUser.UriSchranky),
                            ObjectDataList =
                                new System.Collections.Generic.List<ObjectOfstring>
                                {
                                    new ObjectOfstring
                                    {
                                        // The attachment Id reads ConversionEvidenceNumber. If the
                                        // cache is empty, this runs GetConversionEvidenceNumber
                                        // while the request is being built. The MIME type follows
                                        // the first signing setting: ASiC gives the ASiC-S zip
                                        // type, anything else the XAdES type.
                                        Class = "ATTACHMENT",
                                        Encoding = "base64",
                                        Id = ConversionEvidenceNumber,
                                        IsSigned = true,
                                        Mimetype = Settings.Konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu == (int)Settings.SignatureType.ASiC ? "application/vnd.etsi.asic-s+zip" : "application/x-xades_zep",
                                        Data = dataInB64
                                    }
                                }
                        }
                    };
                    System.Net.WebRequest.DefaultWebProxy = Tools.GetProxy();
                    var receiveConversionRecord = client.ReceiveConversionRecord(receiveConversionRecordReq);
                    // On code 0 the first Ezzk row is marked consumed, so the next
                    // GetConversionEvidenceNumber requests a new number. The static cache is left
                    // as it is and only Dispose clears it.
                    if (receiveConversionRecord?.Container?.Result?.Code == 0)
                    {
                        var konfiguracia = Settings.Konfiguracia;
                        konfiguracia.Ezzk[0].SpotrebovaneEC = true;
                        Settings.Konfiguracia = konfiguracia;
                        return;
                    }
                    // Any other code or a null response throws with the code, description and
                    // MessageId.
                    throw new Exception($"Chyba v externom systéme (EZZK). Kód chyby: {receiveConversionRecord?.Container?.Result?.Code}. Popis: {receiveConversionRecord?.Container?.Result?.Description}. MessageID: {receiveConversionRecordReq.Container?.MessageId}");
                }
            }
        }

        /// <summary>
        /// Called only from GetConversionEvidenceNumber after result code 113, just before its
        /// single retry. Failures here only show dialogs; the caller retries whatever happens. If
        /// the login failed, the retry tries the login again.
        /// </summary>
        private void ConsumeEvidenceNumbers()
        {
            if (string.IsNullOrEmpty(IamTokenDescriptor))
            {
                try
                {
                    LogInToIam();
                }
                catch (Exception ex)
                {
                    ErrorForm.Show(ex.Message.TrimEnd('.').EndsWith("CORE-003", StringComparison.InvariantCultureIgnoreCase)
                        ? "Neplatné meno a heslo v konfigurácii prístupu do centrálnej evidencie záznamov"
                        : "Server EZZK je aktuálne nedostupný.\r\nV prípade pretrvávania výpadku odporúčame kontaktovať prevádzkovateľa centrálnej evidencie záznamov o vykonanej zaručenej konverzii.", ex);
                    return;
                }
            }

            using (var client = new EZZKServiceClient())
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    var httpRequestProperty = new HttpRequestMessageProperty { Headers = { ["Cookie"] = $"IamTokenDescriptor={IamTokenDescriptor};" } };
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                    // The request names no evidence number and carries only the person block and
                    // sender.
                    var consumeConversionRecordEvidenceNumberReq = new ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
                    {
                        Container = new ContainerConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
                        {
                            MessageId = Guid.NewGuid(),
                            Object = new ObjectExtendedOfPersonPerformingConversionx8nNu1YM
                            {
                                Data = GetPersonPerformingConversion(),
                                Class = "FORM",
                                Encoding = "XML",
                                Id = Guid.NewGuid().ToString(),
                                IsSigned = false,
                                Mimetype = "application/xml",
                                ConversionRecordEvidenceNumber = null
                            },
                            SenderBusinessReference = null,
                            SenderId = string.IsNullOrWhiteSpace(SelectedUser.UriSchranky) ? null : new Uri(SelectedUser.UriSchranky)
                        }
                    };
                    System.Net.WebRequest.DefaultWebProxy = Tools.GetProxy();
                    var response = client.ConsumeConversionRecordEvidenceNumber(consumeConversionRecordEvidenceNumberReq);
                    // A non-zero or missing code shows the service's description with the
                    // MessageId. Nothing is thrown and the configuration is not changed.
                    if (response?.Container?.Result?.Code != 0)
                    {
                        ErrorForm.Show(response?.Container?.Result?.Description, new Exception($"MessageID: {consumeConversionRecordEvidenceNumberReq.Container?.MessageId}"));
                    }
                    return;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries the tab being left and the tab requested; both are fixed at construction. Cancel is
    /// a writable field that starts false.
    /// </summary>
    public class TabPageChangeEventArgs : EventArgs
    {
        public bool Cancel;

        public TabPage CurrentTab { get; }

        public TabPage NextTab { get; }

        public TabPageChangeEventArgs(TabPage currentTab, TabPage nextTab)
        {
            CurrentTab = currentTab;
            NextTab = nextTab;
        }
    }
}
