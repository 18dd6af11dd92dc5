namespace TalnoZa.VerifyZEPService110 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.zep.verifysigsvc.dortelor.cz/", ConfigurationName="VerifyZEPService110.VerifyZEP")]
    public interface VerifyZEP {
        
        // CODEGEN: Generování kontraktu zprávy, protože operace verify není ani RPC, ani zabalený dokument.
        [System.ServiceModel.OperationContractAttribute(Action="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verifyRequest", ReplyAction="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(VerifySigSvcWebServiceException), Action="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verify/Fault/VerifySigSvcWebServic" +
            "eException", Name="VerifySigSvcWebServiceException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        verifyResponse verify(verifyRequest request);
        
        // CODEGEN: Generování kontraktu zprávy, protože operace verify2 není ani RPC, ani zabalený dokument.
        [System.ServiceModel.OperationContractAttribute(Action="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verify2Request", ReplyAction="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verify2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(VerifySigSvcWebServiceException), Action="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verify2/Fault/VerifySigSvcWebServi" +
            "ceException", Name="VerifySigSvcWebServiceException")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        verify2Response verify2(verify2Request request);
    }
}
