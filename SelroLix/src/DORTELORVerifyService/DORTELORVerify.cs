namespace SelroLix.DORTELORVerifyService {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using SelroLix.ZensaNiaService;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://webservice.verifyws.example/", ConfigurationName="DORTELORVerifyService.DORTELORVerify")]
    public interface DORTELORVerify {
        
        [OperationContractAttribute(Action="http://webservice.verifyws.example/DORTELORVerify/verifyTimeStampRequest", ReplyAction="http://webservice.verifyws.example/DORTELORVerify/verifyTimeStampResponse")]
        [FaultContractAttribute(typeof(faultBean), Action="http://webservice.verifyws.example/DORTELORVerify/verifyTimeStamp/Fault/VerifySigS" +
            "vcWebServiceException", Name="VerifySigSvcWebServiceException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        verifyTimeStampResponse verifyTimeStamp(verifyTimeStampRequest request);
        
        [OperationContractAttribute(Action="http://webservice.verifyws.example/DORTELORVerify/splitVerifyRequest", ReplyAction="http://webservice.verifyws.example/DORTELORVerify/splitVerifyResponse")]
        [FaultContractAttribute(typeof(faultBean), Action="http://webservice.verifyws.example/DORTELORVerify/splitVerify/Fault/VerifySigSvcW" +
            "ebServiceException", Name="VerifySigSvcWebServiceException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        splitVerifyResponse splitVerify(splitVerifyRequest request);
        
        [OperationContractAttribute(Action="http://webservice.verifyws.example/DORTELORVerify/verifyCertificateRequest", ReplyAction="http://webservice.verifyws.example/DORTELORVerify/verifyCertificateResponse")]
        [FaultContractAttribute(typeof(faultBean), Action="http://webservice.verifyws.example/DORTELORVerify/verifyCertificate/Fault/Verify" +
            "SigSvcWebServiceException", Name="VerifySigSvcWebServiceException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        verifyCertificateResponse verifyCertificate(verifyCertificateRequest request);
    }
}
