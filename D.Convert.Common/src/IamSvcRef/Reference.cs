/*
 * Builds the log-in call's request and reply types and a client that sends them. A
 * LogInInputAuthentication carries TokenInputData in InputData and PasswordInput credentials in
 * AuthenticationInput. LogIn wraps it in InputMessageOf_LogInInput, sends it on the channel and
 * unwraps the reply's LogInOutput, which may be a TokenLogInOutput. The XmlInclude attributes let
 * the serializer write and read these subtypes where a property or message declares the base type.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace D.Convert.Common.IamSvcRef
{
    // The data and message classes of the IAM log-in service, in the form a service reference generates (XML
    // serializer): only the members that the program sends or reads. The other operations' classes stay empty.

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    [XmlInclude(typeof(LogInInput))]
    public class Input
    {
    }

    /// <summary>
    /// LogInInput is concrete itself, and its XmlInclude lets the message's Input, declared as
    /// LogInInput, carry a LogInInputAuthentication with its xsi:type.
    /// </summary>
    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    [XmlInclude(typeof(LogInInputAuthentication))]
    public class LogInInput : Input
    {
        public InputData InputData { get; set; }
    }

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    public class LogInInputAuthentication : LogInInput
    {
        public AuthenticationInput AuthenticationInput { get; set; }
    }

    /// <summary>
    /// Empty base: TokenInputData is the only subtype the serializer is told of, so any other
    /// InputData subclass is refused when serialized.
    /// </summary>
    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    [XmlInclude(typeof(TokenInputData))]
    public class InputData
    {
    }

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    public class TokenInputData : InputData
    {
        public string ApplicationId { get; set; }
    }

    /// <summary>
    /// Likewise, PasswordInput is the only credential form that can be sent.
    /// </summary>
    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    [XmlInclude(typeof(PasswordInput))]
    public class AuthenticationInput
    {
    }

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    public class PasswordInput : AuthenticationInput
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    [XmlInclude(typeof(LogInOutput))]
    public class Output
    {
        /// <summary>Null when the call succeeded; for example "CORE-003" for a wrong name or password.</summary>
        public string ErrorCode { get; set; }
    }

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    [XmlInclude(typeof(TokenLogInOutput))]
    public class LogInOutput : Output
    {
    }

    /// <summary>
    /// Output is read as this type only when the reply's xsi:type names it; otherwise a plain
    /// LogInOutput comes back and there is no TokenDescriptor.
    /// </summary>
    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    public class TokenLogInOutput : LogInOutput
    {
        public string TokenDescriptor { get; set; }
    }

    [XmlType(Namespace = "http://lorbenia/2017/06/iam/core")]
    public class NameId
    {
    }

    /// <summary>
    /// The operation's request is this envelope, not the LogInInput itself; LogIn below does the
    /// wrapping.
    /// </summary>
    public class InputMessageOf_LogInInput
    {
        public LogInInput Input { get; set; }
    }

    public class OutputMessageOf_LogInOutput
    {
        public LogInOutput Output { get; set; }
    }

    /// <summary>
    /// With no members, these messages carry no content either way, so their operations can be
    /// called but return nothing readable.
    /// </summary>
    public class InputMessageOf_AllowedAuthenticationTypesInput { }
    public class OutputMessageOf_AuthenticationTypesOutput { }
    public class InputMessageOf_GetMetadataInput { }
    public class OutputMessageOf_GetMetadataOutput { }

    /// <summary>
    /// The client of the IAM log-in service. Without arguments it takes its endpoint from the program's
    /// configuration (contract "IamSvcRef.ILogInService").
    /// </summary>
    public partial class LogInServiceClient : ClientBase<ILogInService>, ILogInService
    {
        public LogInServiceClient()
        {
        }

        /// <summary>
        /// Binding and address come from the caller, so no configuration section is needed.
        /// </summary>
        public LogInServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public LogInOutput LogIn(LogInInput input)
        {
            // Returns null when the reply message is null; a fault or transport failure comes out
            // of the channel as an exception instead.
            return ((ILogInService)this).LogIn(new InputMessageOf_LogInInput { Input = input })?.Output;
        }

        /// <summary>
        /// Explicit implementation: only this synchronous call runs through
        /// Tools.WithoutSynchronizationContext; LogInAsync and the other operations go to the
        /// channel directly.
        /// </summary>
        OutputMessageOf_LogInOutput ILogInService.LogIn(InputMessageOf_LogInInput request) => Tools.WithoutSynchronizationContext(() => Channel.LogIn(request));

        public System.Threading.Tasks.Task<OutputMessageOf_LogInOutput> LogInAsync(InputMessageOf_LogInInput request) => Channel.LogInAsync(request);

        public OutputMessageOf_AuthenticationTypesOutput ListAllowedAuthenticationTypes(InputMessageOf_AllowedAuthenticationTypesInput request) => Channel.ListAllowedAuthenticationTypes(request);

        public System.Threading.Tasks.Task<OutputMessageOf_AuthenticationTypesOutput> ListAllowedAuthenticationTypesAsync(InputMessageOf_AllowedAuthenticationTypesInput request) => Channel.ListAllowedAuthenticationTypesAsync(request);

        public OutputMessageOf_GetMetadataOutput GetMetadata(InputMessageOf_GetMetadataInput request) => Channel.GetMetadata(request);

        public System.Threading.Tasks.Task<OutputMessageOf_GetMetadataOutput> GetMetadataAsync(InputMessageOf_GetMetadataInput request) => Channel.GetMetadataAsync(request);
    }
}
