/*
 * Declares a WCF client for the VerifyZEP contract, with the wrapped SOAP messages and XML data
 * types it exchanges. A public call builds the request message around its single argument. It
 * passes that message through the explicit interface member to the channel that ClientBase opened
 * for the caller's binding and address, then returns the @return member of the response. The two
 * operations differ in payload: verify carries SignedData items and returns VerifyResult with
 * modified signatures, while verify2 carries one summary string and returns verifyResult with only
 * the report. All data types share the XML namespace of the message wrappers.
 */
namespace TalnoZa.VerifyZEPService110 {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    /// <summary>
    /// Client of the VerifyZEP contract: verify takes the signatures of a ZEPf one by one, verify2
    /// the summary of an XZEP.
    /// </summary>
    public partial class VerifyZEPClient : ClientBase<VerifyZEP>, VerifyZEP {

        /// <summary>
        /// The caller supplies binding and address, so transport security, proxy and credentials
        /// are configured outside this class.
        /// </summary>
        public VerifyZEPClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        verifyResponse VerifyZEP.verify(verifyRequest request) {
            // The call goes straight to the WCF channel, which serializes the wrapped message and
            // raises a WCF exception when the call or the service fails.
            return base.Channel.verify(request);
        }

        public VerifyResult verify(VerifyRequirement arg0) {
            // Casting to the interface reaches the explicit member above, so callers deal only in
            // VerifyRequirement and VerifyResult and never see the message wrappers.
            return ((VerifyZEP)(this)).verify(new verifyRequest(arg0)).@return;
        }

        verify2Response VerifyZEP.verify2(verify2Request request) {
            return base.Channel.verify2(request);
        }

        public verifyResult verify2(verifyRequirementV2 arg0) {
            // Works like verify, but the result is the lower-case verifyResult, which has no
            // signedDataModified.
            return ((VerifyZEP)(this)).verify2(new verify2Request(arg0)).@return;
        }
    }

    [MessageContract(WrapperName = "verify", WrapperNamespace = "http://webservice.zep.verifysigsvc.dortelor.cz/", IsWrapped = true)]
    public partial class verifyRequest {
        /// <summary>
        /// An empty namespace makes arg0 an unqualified child of the wrapper element, which itself
        /// is in the service namespace.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerifyRequirement arg0;

        public verifyRequest() {
        }

        public verifyRequest(VerifyRequirement arg0) {
            this.arg0 = arg0;
        }
    }

    [MessageContract(WrapperName = "verifyResponse", WrapperNamespace = "http://webservice.zep.verifysigsvc.dortelor.cz/", IsWrapped = true)]
    public partial class verifyResponse {
        /// <summary>
        /// The @ escapes the C# keyword, so the member maps to a body element named return.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerifyResult @return;

        public verifyResponse() {
        }

        public verifyResponse(VerifyResult @return) {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "verify2", WrapperNamespace = "http://webservice.zep.verifysigsvc.dortelor.cz/", IsWrapped = true)]
    public partial class verify2Request {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public verifyRequirementV2 arg0;

        public verify2Request() {
        }

        public verify2Request(verifyRequirementV2 arg0) {
            this.arg0 = arg0;
        }
    }

    [MessageContract(WrapperName = "verify2Response", WrapperNamespace = "http://webservice.zep.verifysigsvc.dortelor.cz/", IsWrapped = true)]
    public partial class verify2Response {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public verifyResult @return;

        public verify2Response() {
        }

        public verify2Response(verifyResult @return) {
            this.@return = @return;
        }
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class VerifyRequirement {
        public bool addTimeStamp;
        public DateTime verifyTime;
        /// <summary>
        /// XmlSerializer writes verifyTime only when this flag is true; while it is false, the
        /// element is left out whatever verifyTime holds.
        /// </summary>
        [XmlIgnore]
        public bool verifyTimeSpecified;
        public string requirementID;
        /// <summary>
        /// Each SignedData is written as a repeated signedData element directly inside the
        /// requirement, with no wrapping array element.
        /// </summary>
        [XmlElement("signedData")]
        public SignedData[] signedData;
    }

    /// <summary>
    /// One CAdES signature of a ZEPf: the signature itself and the digest of the data it signs.
    /// </summary>
    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class SignedData {
        public Digest digest;
        public string fileName;
        [XmlElement(DataType = "base64Binary")]
        public byte[] contentInfo;
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class Digest {
        public string algorithmOID;
        [XmlElement(DataType = "base64Binary")]
        public byte[] value;
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class verifyRequirementV2 {
        public bool addTimeStamp;
        public DateTime verifyTime;
        /// <summary>
        /// The same Specified rule as in VerifyRequirement governs verifyTime here.
        /// </summary>
        [XmlIgnore]
        public bool verifyTimeSpecified;
        public string requirementID;
        /// <summary>
        /// A plain string: a summary that is already Base64, as DocumentSummary holds it, is sent
        /// unchanged.
        /// </summary>
        public string signedDataSummary;
    }

    /// <summary>
    /// The protocol XML and its detached CMS signature.
    /// </summary>
    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class SignatureVerificationReport {
        [XmlElement(DataType = "base64Binary")]
        public byte[] content;
        [XmlElement(DataType = "base64Binary")]
        public byte[] signature;
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class VerifyResult {
        public string requirementID;
        public SignatureVerificationReport signatureVerificationReport;
        [XmlElement("signedDataModified")]
        public SignedDataModified[] signedDataModified;
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class verifyResult {
        public string requirementID;
        public SignatureVerificationReport signatureVerificationReport;
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class VerifySigSvcWebServiceException {
        public string message;
    }

    [XmlType(Namespace = "http://webservice.zep.verifysigsvc.dortelor.cz/")]
    public partial class faultBean {
        public string message;
    }
}
