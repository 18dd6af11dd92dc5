/*
 * Declares the WCF data contracts and the client for the EZZK service. Three operations carry real
 * payloads: requesting conversion-record evidence numbers, sending a conversion record, and
 * consuming an evidence number. Each of these requests wraps a container that holds a message Id,
 * sender references and an object whose Data describes the person performing the conversion.
 * Responses wrap a Result with an integer Code and a Description, and the number request's
 * response also carries a list of evidence numbers. The client forwards each call to its channel
 * and wraps three of the synchronous calls in Tools.WithoutSynchronizationContext.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace D.Convert.Common.EzzkSvcRef
{
    // The data and message classes of the EZZK service, in the form a service reference generates: only the members
    // that the program sends or reads. The classes of the operations that nothing calls stay empty.

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
    {
        /// <summary>
        /// No contract or member sets Name, so the wire names are the class and property names,
        /// suffixes included. Renaming any of these types or properties changes the XML the service
        /// receives.
        /// </summary>
        [DataMember] public ContainerConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM Container { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ContainerConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
    {
        /// <summary>
        /// Without an explicit Order, members are serialized alphabetically by name, which is the
        /// order they are listed here. A renamed property can therefore also move to another
        /// position in the message.
        /// </summary>
        [DataMember] public int EvidenceNumberAmount { get; set; }
        /// <summary>
        /// A MessageId left unset is sent as Guid.Empty.
        /// </summary>
        [DataMember] public Guid MessageId { get; set; }
        [DataMember] public ObjectOfPersonPerformingConversionx8nNu1YM Object { get; set; }
        [DataMember] public string SenderBusinessReference { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg
    {
        [DataMember] public ContainerRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg Container { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ContainerRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg
    {
        [DataMember] public ResultOfArrayOfConversionRecordEvidenceNumberListss6lzcPg Result { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ResultOfArrayOfConversionRecordEvidenceNumberListss6lzcPg
    {
        /// <summary>
        /// Code and Description report the outcome. An absent Code element deserializes as 0.
        /// </summary>
        [DataMember] public int Code { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public ObjectOfArrayOfConversionRecordEvidenceNumberListss6lzcPg Object { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ObjectOfArrayOfConversionRecordEvidenceNumberListss6lzcPg
    {
        /// <summary>
        /// The evidence numbers come back in this list, which stays null if the response had no
        /// Data element.
        /// </summary>
        [DataMember] public List<ConversionRecordEvidenceNumberList> Data { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ConversionRecordEvidenceNumberList
    {
        [DataMember] public string ConversionRecordEvidenceNumber { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM
    {
        [DataMember] public ContainerConversionRecordReqOfPersonPerformingConversionx8nNu1YM Container { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ContainerConversionRecordReqOfPersonPerformingConversionx8nNu1YM
    {
        [DataMember] public Guid MessageId { get; set; }
        [DataMember] public ObjectOfPersonPerformingConversionx8nNu1YM Object { get; set; }
        /// <summary>
        /// The record's content goes as a list of string objects next to the person Object.
        /// SenderId is a Uri and is written as its string form.
        /// </summary>
        [DataMember] public List<ObjectOfstring> ObjectDataList { get; set; }
        [DataMember] public string SenderBusinessReference { get; set; }
        [DataMember] public Uri SenderId { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ReceiveConversionRecordRespOfanyType
    {
        [DataMember] public ContainerRespOfanyType Container { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
    {
        [DataMember] public ContainerConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM Container { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ContainerConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM
    {
        [DataMember] public Guid MessageId { get; set; }
        /// <summary>
        /// Unlike the other two requests, this one declares the extended object type, which adds
        /// the ConversionRecordEvidenceNumber being consumed.
        /// </summary>
        [DataMember] public ObjectExtendedOfPersonPerformingConversionx8nNu1YM Object { get; set; }
        [DataMember] public string SenderBusinessReference { get; set; }
        [DataMember] public Uri SenderId { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ConsumeConversionRecordEvidenceNumberRespOfanyType
    {
        [DataMember] public ContainerRespOfanyType Container { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ContainerRespOfanyType
    {
        [DataMember] public ResultOfanyType Result { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ResultOfanyType
    {
        [DataMember] public int Code { get; set; }
        [DataMember] public string Description { get; set; }
    }

    /// <summary>
    /// KnownType lets the serializer read and write the extended object wherever this base type is
    /// declared. The XML marks it with an xsi:type attribute.
    /// </summary>
    [DataContract(Namespace = EzzkNamespace.Data)]
    [KnownType(typeof(ObjectExtendedOfPersonPerformingConversionx8nNu1YM))]
    public class ObjectOfPersonPerformingConversionx8nNu1YM
    {
        [DataMember] public string Class { get; set; }
        [DataMember] public PersonPerformingConversion Data { get; set; }
        [DataMember] public string Encoding { get; set; }
        [DataMember] public string Id { get; set; }
        [DataMember] public bool IsSigned { get; set; }
        [DataMember] public string Mimetype { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ObjectExtendedOfPersonPerformingConversionx8nNu1YM : ObjectOfPersonPerformingConversionx8nNu1YM
    {
        [DataMember] public string ConversionRecordEvidenceNumber { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ObjectOfstring
    {
        [DataMember] public string Class { get; set; }
        [DataMember] public string Data { get; set; }
        [DataMember] public string Encoding { get; set; }
        [DataMember] public string Id { get; set; }
        [DataMember] public bool IsSigned { get; set; }
        [DataMember] public string Mimetype { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class PersonPerformingConversion
    {
        [DataMember] public PersonDataCType PersonData { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class PersonDataCType
    {
        /// <summary>
        /// EmitDefaultValue is left at its default, so null members are still written, as nil
        /// elements.
        /// </summary>
        [DataMember] public CorporateBodyCType CorporateBody { get; set; }
        [DataMember] public IDCType ID { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class CorporateBodyCType
    {
        [DataMember] public string CorporateBodyFullName { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class IDCType
    {
        /// <summary>
        /// The identifier type is a nested code-list entry: a code list code, an item code and an
        /// item name with its language.
        /// </summary>
        [DataMember] public CodelistDataElementCType IdentifierType { get; set; }
        [DataMember] public string IdentifierValue { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class CodelistDataElementCType
    {
        [DataMember] public CodelistCType Codelist { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class CodelistCType
    {
        [DataMember] public string CodelistCode { get; set; }
        [DataMember] public CodelistItemCType CodelistItem { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class CodelistItemCType
    {
        [DataMember] public string ItemCode { get; set; }
        [DataMember] public ItemNameSCType ItemName { get; set; }
    }

    [DataContract(Namespace = EzzkNamespace.Data)]
    public class ItemNameSCType
    {
        [DataMember] public string ItemName { get; set; }
        [DataMember] public string Language { get; set; }
    }

    /// <summary>
    /// These types have no members. Any data the service returns in them is dropped during
    /// deserialization.
    /// </summary>
    [DataContract(Namespace = EzzkNamespace.Data)] public class GetConversionRecordReqOfZiadostVypisAP_Pvyx3g { }
    [DataContract(Namespace = EzzkNamespace.Data)] public class GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g { }
    [DataContract(Namespace = EzzkNamespace.Data)] public class GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 { }
    [DataContract(Namespace = EzzkNamespace.Data)] public class GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8 { }
    [DataContract(Namespace = EzzkNamespace.Data)] public class PersonPerformingConversionRegistrationReq { }
    [DataContract(Namespace = EzzkNamespace.Data)] public class PersonPerformingConversionRegistrationResp { }

    internal static class EzzkNamespace
    {
        /// <summary>
        /// Every contract above uses this namespace, and it must match the service's data namespace
        /// exactly or messages stop matching the service's contracts.
        /// </summary>
        public const string Data = "http://www.lorbenia.sk/IEZZKService/Data";
    }

    /// <summary>
    /// The client of the EZZK service. Without arguments it takes its endpoint from the program's configuration
    /// (contract "EzzkSvcRef.IEZZKService").
    /// </summary>
    public partial class EZZKServiceClient : ClientBase<IEZZKService>, IEZZKService
    {
        /// <summary>
        /// ClientBase throws if the configuration has no endpoint for the contract.
        /// </summary>
        public EZZKServiceClient()
        {
        }

        /// <summary>
        /// Takes the binding and address from the caller instead of from the configuration file.
        /// </summary>
        public EZZKServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// The synchronous call runs through Tools.WithoutSynchronizationContext. The Async variant
        /// below goes straight to the channel and returns its task.
        /// </summary>
        public GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg GetConversionRecordEvidenceNumber(GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request) => Tools.WithoutSynchronizationContext(() => Channel.GetConversionRecordEvidenceNumber(request));

        public System.Threading.Tasks.Task<GetConversionRecordEvidenceNumberRespOfArrayOfConversionRecordEvidenceNumberListss6lzcPg> GetConversionRecordEvidenceNumberAsync(GetConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request) => Channel.GetConversionRecordEvidenceNumberAsync(request);

        /// <summary>
        /// This operation and the others with member-less contracts call the channel directly,
        /// without that wrapper.
        /// </summary>
        public GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g GetConversionRecord(GetConversionRecordReqOfZiadostVypisAP_Pvyx3g request) => Channel.GetConversionRecord(request);

        public System.Threading.Tasks.Task<GetConversionRecordRespOfOdpovedVypisAP_Pvyx3g> GetConversionRecordAsync(GetConversionRecordReqOfZiadostVypisAP_Pvyx3g request) => Channel.GetConversionRecordAsync(request);

        /// <summary>
        /// Wrapped in the same way as GetConversionRecordEvidenceNumber. The response's
        /// Container.Result holds the service's Code and Description.
        /// </summary>
        public ReceiveConversionRecordRespOfanyType ReceiveConversionRecord(ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM request) => Tools.WithoutSynchronizationContext(() => Channel.ReceiveConversionRecord(request));

        public System.Threading.Tasks.Task<ReceiveConversionRecordRespOfanyType> ReceiveConversionRecordAsync(ReceiveConversionRecordReqOfPersonPerformingConversionx8nNu1YM request) => Channel.ReceiveConversionRecordAsync(request);

        /// <summary>
        /// Wrapped in the same way. The request's Container.Object is the extended type, which
        /// carries the evidence number.
        /// </summary>
        public ConsumeConversionRecordEvidenceNumberRespOfanyType ConsumeConversionRecordEvidenceNumber(ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request) => Tools.WithoutSynchronizationContext(() => Channel.ConsumeConversionRecordEvidenceNumber(request));

        public System.Threading.Tasks.Task<ConsumeConversionRecordEvidenceNumberRespOfanyType> ConsumeConversionRecordEvidenceNumberAsync(ConsumeConversionRecordEvidenceNumberReqOfPersonPerformingConversionx8nNu1YM request) => Channel.ConsumeConversionRecordEvidenceNumberAsync(request);

        public GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8 GetConversionRecordInformationPurpose(GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 request) => Channel.GetConversionRecordInformationPurpose(request);

        public System.Threading.Tasks.Task<GetConversionRecordInformationPurposeRespOfOdpovedVypisW7NHBRV8> GetConversionRecordInformationPurposeAsync(GetConversionRecordInformationPurposeReqOfZiadostVypisW7NHBRV8 request) => Channel.GetConversionRecordInformationPurposeAsync(request);

        public PersonPerformingConversionRegistrationResp PersonPerformingConversionRegistration(PersonPerformingConversionRegistrationReq request) => Channel.PersonPerformingConversionRegistration(request);

        public System.Threading.Tasks.Task<PersonPerformingConversionRegistrationResp> PersonPerformingConversionRegistrationAsync(PersonPerformingConversionRegistrationReq request) => Channel.PersonPerformingConversionRegistrationAsync(request);

        /// <summary>
        /// Takes and returns nothing, so the caller learns only whether the call completed or
        /// faulted.
        /// </summary>
        public void GetOptions() => Channel.GetOptions();

        public System.Threading.Tasks.Task GetOptionsAsync() => Channel.GetOptionsAsync();
    }
}
