[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.zep.verifysigsvc.dortelor.cz/", ConfigurationName="VerifyZEP")]
public interface VerifyZEP {
    
    // CODEGEN: Generování kontraktu zprávy, protože operace verify není ani RPC, ani zabalený dokument.
    [System.ServiceModel.OperationContractAttribute(Action="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verifyRequest", ReplyAction="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verifyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(webservice.zep.verifysigsvc.dortelor.cz.faultBean), Action="http://webservice.zep.verifysigsvc.dortelor.cz/VerifyZEP/verify/Fault/VerifySigSvcWebServic" +
        "eException", Name="VerifySigSvcWebServiceException")]
    [System.ServiceModel.XmlSerializerFormat()]
    [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
    verifyResponse verify(verifyRequest request);
}
