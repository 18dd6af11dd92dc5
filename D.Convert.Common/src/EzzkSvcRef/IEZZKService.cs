namespace D.Convert.Common.EzzkSvcRef {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.lorbenia.sk/IEZZKService", ConfigurationName="EzzkSvcRef.IEZZKService")]
    public interface IEZZKService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordEvidenceNumber", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordEvidenceNumberResponse")]
        GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg GetConversionRecordEvidenceNumber(GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordEvidenceNumber", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordEvidenceNumberResponse")]
        System.Threading.Tasks.Task<GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg> GetConversionRecordEvidenceNumberAsync(GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecord", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordResponse")]
        GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g GetConversionRecord(GetConversionRecordReqOfZiadostVypisAP_Pvyx3g request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecord", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordResponse")]
        System.Threading.Tasks.Task<GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g> GetConversionRecordAsync(GetConversionRecordReqOfZiadostVypisAP_Pvyx3g request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/ReceiveConversionRecord", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/ReceiveConversionRecordResponse")]
        ReceiveConversionRecordRespOfanyType ReceiveConversionRecord(ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/ReceiveConversionRecord", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/ReceiveConversionRecordResponse")]
        System.Threading.Tasks.Task<ReceiveConversionRecordRespOfanyType> ReceiveConversionRecordAsync(ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/ConsumeConversionRecordEvidenceNumber", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/ConsumeConversionRecordEvidenceNumberResponse")]
        ConsumeConversionRecordEvidenceNumberRespOfanyType ConsumeConversionRecordEvidenceNumber(ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/ConsumeConversionRecordEvidenceNumber", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/ConsumeConversionRecordEvidenceNumberResponse")]
        System.Threading.Tasks.Task<ConsumeConversionRecordEvidenceNumberRespOfanyType> ConsumeConversionRecordEvidenceNumberAsync(ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordInformationPurpose", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordInformationPurposeResponse")]
        GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8 GetConversionRecordInformationPurpose(GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordInformationPurpose", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetConversionRecordInformationPurposeResponse")]
        System.Threading.Tasks.Task<GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8> GetConversionRecordInformationPurposeAsync(GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/PersonPerformingConversionRegistration", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/PersonPerformingConversionRegistrationResponse")]
        PersonPerformingConversionRegistrationResp PersonPerformingConversionRegistration(PersonPerformingConversionRegistrationReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/PersonPerformingConversionRegistration", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/PersonPerformingConversionRegistrationResponse")]
        System.Threading.Tasks.Task<PersonPerformingConversionRegistrationResp> PersonPerformingConversionRegistrationAsync(PersonPerformingConversionRegistrationReq request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetOptions", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetOptionsResponse")]
        void GetOptions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetOptions", ReplyAction="http://www.lorbenia.sk/IEZZKService/IEZZKService/GetOptionsResponse")]
        System.Threading.Tasks.Task GetOptionsAsync();
    }
}
