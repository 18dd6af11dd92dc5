namespace D.Convert.Common.IamSvcRef {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://lorbenia/2017/06/iam/core", ConfigurationName="IamSvcRef.ILogInService")]
    public interface ILogInService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lorbenia/2017/06/iam/core/ILogInService/ListAllowedAuthenticationTypes", ReplyAction="http://lorbenia/2017/06/iam/core/ILogInService/ListAllowedAuthenticationTypesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Output))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NameId))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Input))]
        OutputMessageOf_AuthenticationTypesOutput ListAllowedAuthenticationTypes(InputMessageOf_AllowedAuthenticationTypesInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lorbenia/2017/06/iam/core/ILogInService/ListAllowedAuthenticationTypes", ReplyAction="http://lorbenia/2017/06/iam/core/ILogInService/ListAllowedAuthenticationTypesResponse")]
        System.Threading.Tasks.Task<OutputMessageOf_AuthenticationTypesOutput> ListAllowedAuthenticationTypesAsync(InputMessageOf_AllowedAuthenticationTypesInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lorbenia/2017/06/iam/core/ILogInService/LogIn", ReplyAction="http://lorbenia/2017/06/iam/core/ILogInService/LogInResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Output))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NameId))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Input))]
        OutputMessageOf_LogInOutput LogIn(InputMessageOf_LogInInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lorbenia/2017/06/iam/core/ILogInService/LogIn", ReplyAction="http://lorbenia/2017/06/iam/core/ILogInService/LogInResponse")]
        System.Threading.Tasks.Task<OutputMessageOf_LogInOutput> LogInAsync(InputMessageOf_LogInInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lorbenia/2017/06/iam/core/ILogInService/GetMetadata", ReplyAction="http://lorbenia/2017/06/iam/core/ILogInService/GetMetadataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Output))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NameId))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Input))]
        OutputMessageOf_GetMetadataOutput GetMetadata(InputMessageOf_GetMetadataInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://lorbenia/2017/06/iam/core/ILogInService/GetMetadata", ReplyAction="http://lorbenia/2017/06/iam/core/ILogInService/GetMetadataResponse")]
        System.Threading.Tasks.Task<OutputMessageOf_GetMetadataOutput> GetMetadataAsync(InputMessageOf_GetMetadataInput request);
    }
}
