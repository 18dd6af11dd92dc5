/*
 * Adds an HTTP Basic Authorization header, built from a fixed username and password, to each
 * outgoing client request. ApplyClientBehavior registers the object with the client runtime, and
 * after that the runtime calls BeforeSendRequest before each request is sent. The other interface
 * members do nothing. Any failure while adding the header is logged, and the request still goes
 * out, without the header.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;

namespace SelroLix
{
    /// <summary>
    /// Client message inspector and endpoint behavior adding the basic authentication header to outgoing requests
    /// </summary>
    internal class MessageInspector : IClientMessageInspector, IEndpointBehavior
    {
        /// <summary>
        /// Both values are set once in the constructor and reused for every request, so changing
        /// credentials needs a new instance.
        /// </summary>
        private readonly string username;
        private readonly string passwd;

        /// <summary>
        /// Constructor for MessageInspector
        /// </summary>
        /// <param name="username"></param>
        /// <param name="passwd"></param>
        public MessageInspector(string username, string passwd)
        {
            this.username = username;
            this.passwd = passwd;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            // Nothing to do
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Nothing to do
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            try
            {
                // The header value is built from "username:password". For example, "ab" and "cd"
                // give "ab:cd", which Base64-encodes to "YWI6Y2Q=", so the header reads "Basic
                // YWI6Y2Q=". Encoding.ASCII replaces non-ASCII characters with '?'.
                string authInfo = username + ":" + passwd;
                string credentials = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(authInfo));
                HttpRequestMessageProperty httpRequestProperty;

                // When the message has no HTTP request property yet, a new one is created and
                // attached. Otherwise the existing property is reused, so headers already set on
                // it stay in place.
                if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out object httpRequestMessageObject))
                {
                    httpRequestProperty = new HttpRequestMessageProperty();
                    httpRequestProperty.Headers.Add(HttpRequestHeader.Authorization, credentials);
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestProperty);
                }
                else
                {
                    // The 'as' cast gives null if the stored object has another type. The next
                    // line then throws, and the catch below logs it.
                    httpRequestProperty = httpRequestMessageObject as HttpRequestMessageProperty;
                    httpRequestProperty.Headers.Add(HttpRequestHeader.Authorization, credentials);
                }
            }
            catch (Exception e)
            {
                log.Error("BeforeSendRequest() - FAILED: " + e.Message);
            }
            // No correlation state is returned, so AfterReceiveReply gets null.
            return null;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // This registration is what makes BeforeSendRequest run. It happens only when this
            // object is added as an endpoint behavior.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Nothing to do
        }

        public void Validate(ServiceEndpoint endpoint)
        {
            // Nothing to do
        }

        /// <summary>
        /// The log4net logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ZensaNia));
    }
}
