/*
 * Calls a remote verification service through WCF with three operations: checking a time stamp
 * against a document digest, checking a signed data summary with its SCID, and checking a
 * certificate. Each public method wraps its requirement in a request message, sends it through the
 * explicit interface implementation to the channel, and returns only the result member of the
 * response message. The messages are wrapped, so each body holds one element inside an element
 * named after the operation. The requirement and result classes carry XmlSerializer attributes
 * that decide their XML shape.
 */
namespace SelroLix.ZensaNiaService {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;
    using SelroLix.DORTELORVerifyService;

    /// <summary>
    /// Client of the DORTELORVerify contract; each operation takes the requirement and returns the
    /// result carried in the wrapped request and response messages.
    /// </summary>
    public partial class CAVerifyClient : ClientBase<DORTELORVerify>, DORTELORVerify {

        /// <summary>
        /// Both the binding and the endpoint address come from the caller, so ClientBase reads no
        /// endpoint from the configuration file for this client.
        /// </summary>
        public CAVerifyClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        /// <summary>
        /// Reached only through a DORTELORVerify reference, which is how the public overload below
        /// calls it. It hands the message to the channel proxy that ClientBase builds on first use.
        /// </summary>
        verifyTimeStampResponse DORTELORVerify.verifyTimeStamp(verifyTimeStampRequest request) {
            return base.Channel.verifyTimeStamp(request);
        }

        /// <summary>
        /// The cast to the interface selects the explicit implementation instead of calling this
        /// overload again, since both share a name. Only the response's result member is returned,
        /// and it is null if the reply body lacked that element.
        /// </summary>
        public VerificationReportResult verifyTimeStamp(VerifyTimeStampRequirement arg0) {
            return ((DORTELORVerify)(this)).verifyTimeStamp(new verifyTimeStampRequest(arg0)).@return;
        }

        splitVerifyResponse DORTELORVerify.splitVerify(splitVerifyRequest request) {
            return base.Channel.splitVerify(request);
        }

        /// <summary>
        /// Same pattern: wrap the requirement, call through the interface, unwrap the result.
        /// </summary>
        public VerifyResult splitVerify(SplitVerifyRequirement arg0) {
            return ((DORTELORVerify)(this)).splitVerify(new splitVerifyRequest(arg0)).@return;
        }

        verifyCertificateResponse DORTELORVerify.verifyCertificate(verifyCertificateRequest request) {
            return base.Channel.verifyCertificate(request);
        }

        /// <summary>
        /// Same pattern as the two operations above, for a certificate check.
        /// </summary>
        public VerificationReportResult verifyCertificate(VerifyCertificateRequirement arg0) {
            return ((DORTELORVerify)(this)).verifyCertificate(new verifyCertificateRequest(arg0)).@return;
        }
    }

    [MessageContract(WrapperName = "verifyTimeStamp", WrapperNamespace = "http://webservice.verifyws.example/", IsWrapped = true)]
    public partial class verifyTimeStampRequest {
        /// <summary>
        /// The empty namespace leaves the arg0 element unqualified inside the wrapper element,
        /// which itself takes the wrapper namespace.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerifyTimeStampRequirement arg0;

        /// <summary>
        /// The parameterless constructor lets the message formatter create an empty instance before
        /// filling its member.
        /// </summary>
        public verifyTimeStampRequest() {
        }

        public verifyTimeStampRequest(VerifyTimeStampRequirement arg0) {
            this.arg0 = arg0;
        }
    }

    [MessageContract(WrapperName = "verifyTimeStampResponse", WrapperNamespace = "http://webservice.verifyws.example/", IsWrapped = true)]
    public partial class verifyTimeStampResponse {
        /// <summary>
        /// The reply is read from an element named return inside the response wrapper; the @ only
        /// lets the keyword serve as a field name.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerificationReportResult @return;

        public verifyTimeStampResponse() {
        }

        public verifyTimeStampResponse(VerificationReportResult @return) {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "splitVerify", WrapperNamespace = "http://webservice.verifyws.example/", IsWrapped = true)]
    public partial class splitVerifyRequest {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public SplitVerifyRequirement arg0;

        public splitVerifyRequest() {
        }

        public splitVerifyRequest(SplitVerifyRequirement arg0) {
            this.arg0 = arg0;
        }
    }

    [MessageContract(WrapperName = "splitVerifyResponse", WrapperNamespace = "http://webservice.verifyws.example/", IsWrapped = true)]
    public partial class splitVerifyResponse {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerifyResult @return;

        public splitVerifyResponse() {
        }

        public splitVerifyResponse(VerifyResult @return) {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "verifyCertificate", WrapperNamespace = "http://webservice.verifyws.example/", IsWrapped = true)]
    public partial class verifyCertificateRequest {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerifyCertificateRequirement arg0;

        public verifyCertificateRequest() {
        }

        public verifyCertificateRequest(VerifyCertificateRequirement arg0) {
            this.arg0 = arg0;
        }
    }

    [MessageContract(WrapperName = "verifyCertificateResponse", WrapperNamespace = "http://webservice.verifyws.example/", IsWrapped = true)]
    public partial class verifyCertificateResponse {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public VerificationReportResult @return;

        public verifyCertificateResponse() {
        }

        public verifyCertificateResponse(VerificationReportResult @return) {
            this.@return = @return;
        }
    }

    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class VerifyTimeStampRequirement {
        public string clientID;
        public string requirementID;
        /// <summary>
        /// The byte arrays travel as Base64 text inside the XML element.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] timestamp;
        [XmlElement(DataType = "base64Binary")]
        public byte[] documentDigest;
        public string documentDigestAlgorithm;
        public DateTime verifyTime;
        /// <summary>
        /// Under XmlSerializer, verifyTime is written only when this flag is true; if it is left
        /// false, the element is omitted even when verifyTime has been set.
        /// </summary>
        [XmlIgnore]
        public bool verifyTimeSpecified;
        public string nonce;
    }

    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class SplitVerifyRequirement {
        public string clientID;
        public string requirementID;
        public string dataSummary;
        [XmlElement(DataType = "base64Binary")]
        public byte[] signedDataSummary;
        /// <summary>
        /// SCID is sent as Base64 bytes, while dataSummary is plain text.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] SCID;
        public DateTime verifyTime;
        /// <summary>
        /// The same rule applies here: set the flag together with verifyTime or the time is not
        /// sent.
        /// </summary>
        [XmlIgnore]
        public bool verifyTimeSpecified;
    }

    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class VerifyCertificateRequirement {
        public string clientID;
        public string requirementID;
        /// <summary>
        /// Unlike the byte-array fields, the certificate is a string, so the caller must supply it
        /// already encoded as text.
        /// </summary>
        public string certificate;
        public DateTime verifyTime;
        /// <summary>
        /// The flag must be set for verifyTime to be sent.
        /// </summary>
        [XmlIgnore]
        public bool verifyTimeSpecified;
    }

    /// <summary>
    /// The protocol XML and its detached CMS signature.
    /// </summary>
    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class SignedReport {
        /// <summary>
        /// The protocol bytes and their signature arrive Base64-decoded from the reply.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] content;
        [XmlElement(DataType = "base64Binary")]
        public byte[] signature;
    }

    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class VerificationReportResult {
        public string requirementID;
        public SignedReport verificationReport;
    }

    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class VerifyResult {
        public string requirementID;
        public SignedReport signatureVerificationReport;
    }

    [XmlType(Namespace = "http://webservice.verifyws.example/")]
    public partial class faultBean {
        public string message;
    }
}
