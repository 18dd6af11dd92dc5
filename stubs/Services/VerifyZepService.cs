// Stand-in of the VerifyZEP signature-verification service (TalnoZa): verifies the ZEP signatures that the TalnoZa native library summarised, and returns a signed protocol.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using TalnoZa.VerifyZEPService110;

namespace DConvert.Services
{
    public class VerifyZepService : VerifyZEP
    {
        /// <summary>
        /// ZEPf: each signed data item is a CAdES signature (the signed document inside it) and
        /// the digest of the document. With addTimeStamp each signature that can be read comes back
        /// in signedDataModified with a signature timestamp of the stand-in's authority (CAdES-T).
        /// </summary>
        public verifyResponse verify(verifyRequest request)
        {
            VerifyRequirement requirement = request.arg0;
            DateTime at = requirement.verifyTimeSpecified ? requirement.verifyTime.ToUniversalTime() : DateTime.UtcNow;
            if (requirement.signedData == null || requirement.signedData.Length == 0)
                throw Fault("No signed data were sent.");
            var verdicts = new List<Verdict>();
            var modified = new List<TalnoZa.SignedDataModified>();
            foreach (SignedData data in requirement.signedData)
            {
                verdicts.Add(Signatures.Cms(data.contentInfo, null, at, data.digest?.value, data.digest?.algorithmOID));
                if (requirement.addTimeStamp && verdicts.Last().SubIndication != "FORMAT_FAILURE")
                    modified.Add(new TalnoZa.SignedDataModified { fileName = data.fileName, contentInfo = StandInServices.Tsa.TimeStampSignatures(data.contentInfo) });
            }
            Verdict verdict = Verdict.Worst(verdicts);
            return new verifyResponse(new VerifyResult
            {
                requirementID = requirement.requirementID,
                signatureVerificationReport = Report(verdict.Protocol(requirement.requirementID, null, at, "ZEPf", requirement.signedData[0].fileName)),
                signedDataModified = modified.ToArray()
            });
        }

        /// <summary>
        /// XZEP: the summary is Base64 of
        /// ICASignedDataSummaryZEP/XZEP/{FileName, SignatureData (Base64 of the XML envelope)}.
        /// </summary>
        public verify2Response verify2(verify2Request request)
        {
            verifyRequirementV2 requirement = request.arg0;
            DateTime at = requirement.verifyTimeSpecified ? requirement.verifyTime.ToUniversalTime() : DateTime.UtcNow;
            XElement xzep;
            byte[] envelope;
            try
            {
                xzep = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(requirement.signedDataSummary))).Element("XZEP");
                envelope = Convert.FromBase64String((string)xzep.Element("SignatureData"));
            }
            catch (Exception e)
            {
                throw Fault("Invalid signed data summary: " + e.Message);
            }
            Verdict verdict = Signatures.Xml(envelope, at);
            return new verify2Response(new verifyResult
            {
                requirementID = requirement.requirementID,
                signatureVerificationReport = Report(verdict.Protocol(requirement.requirementID, null, at, "XZEP", (string)xzep.Element("FileName")))
            });
        }

        static SignatureVerificationReport Report(byte[] protocol)
        {
            return new SignatureVerificationReport { content = protocol, signature = StandInServices.Signer.Sign(protocol) };
        }

        static FaultException<VerifySigSvcWebServiceException> Fault(string message)
        {
            return new FaultException<VerifySigSvcWebServiceException>(new VerifySigSvcWebServiceException { message = message }, new FaultReason(message));
        }
    }
}
