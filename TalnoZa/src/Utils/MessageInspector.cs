/*
 * Adds an HTTP Basic Authorization header to each outgoing WCF client request. Once added as an
 * endpoint behavior, ApplyClientBehavior registers this same instance as a message inspector.
 * BeforeSendRequest then writes the header for every call from the constructor's username and
 * password.
 */
using System;
using System.Net;
using System.Text;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

using log4net;

namespace TalnoZa.Utils
{
    public class MessageInspector : IClientMessageInspector, IEndpointBehavior
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MessageInspector));

        private readonly string username;
        private readonly string passwd;

        public MessageInspector(string username, string passwd)
        {
            this.username = username;
            this.passwd = passwd;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            try
            {
                // Example: username "a" and passwd "b" give "a:b", which encodes to "YTpi", so the
                // header value is "Basic YTpi". Encoding.ASCII replaces any non-ASCII character
                // with '?' before encoding.
                var basicAuthValue = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + passwd));
                // An HTTP property already on the message is reused, so headers set elsewhere are
                // kept; otherwise a new one is attached.
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name,out var reqProp))
                {
                    var httpReqProp = reqProp as HttpRequestMessageProperty;
                    httpReqProp.Headers.Add(HttpRequestHeader.Authorization, basicAuthValue);
                }
                else
                {
                    var httpReqProp = new HttpRequestMessageProperty();
                    httpReqProp.Headers.Add(HttpRequestHeader.Authorization, basicAuthValue);
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpReqProp);
                }
              
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the request then goes out without the header.
                log.Error("BeforeSendRequest() - FAILED: " + ex.Message);
            }
            return null;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Without this registration BeforeSendRequest is never called.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
