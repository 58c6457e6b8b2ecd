/*
 * Builds a BookingManager client whose endpoint carries a behavior that is also its own message
 * inspector. Each outgoing request and incoming reply is buffered, written to the file named in
 * the call's Common_WSLog_Request, and flagged there as generated.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using TalviNex.SabreWebservices;

namespace ObbeMex.SyriVik
{
    using Indigo = ObbeMex.Indigo.Air.BookingManager;

    /// <summary>The IndiGo BookingManager client, writing each SOAP request and reply to the call's log files.</summary>
    public class IndigoCommon
    {
        public static Indigo.BookingManagerClient GetBookingManagerClient(Binding binding, EndpointAddress address, Common_WSLog_Request dbutil)
        {
            Indigo.BookingManagerClient client = new Indigo.BookingManagerClient(binding, address);
            // Added before the client opens, so ApplyClientBehavior registers the inspector when
            // the channel is built.
            client.Endpoint.EndpointBehaviors.Add(new LogBehavior(dbutil));
            return client;
        }

        private class LogBehavior : IEndpointBehavior, IClientMessageInspector
        {
            private readonly Common_WSLog_Request log;

            public LogBehavior(Common_WSLog_Request log)
            {
                this.log = log;
            }

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                // A Message can be read only once, so it is buffered without a size cap. The
                // original is replaced with a fresh copy for sending, and a second copy is turned
                // to text.
                MessageBuffer buffer = request.CreateBufferedCopy(int.MaxValue);
                request = buffer.CreateMessage();
                // Overwrites the file on each request sent through this client.
                File.WriteAllText(log.RQFileName, buffer.CreateMessage().ToString());
                log.IsReqGenerated = true;
                // Nothing is carried to AfterReceiveReply, which doesn't use its correlation
                // state.
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                // Same buffering as for the request, so WCF still gets an unread reply.
                MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
                reply = buffer.CreateMessage();
                File.WriteAllText(log.RSFileName, buffer.CreateMessage().ToString());
                log.IsResGenerated = true;
            }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) => clientRuntime.ClientMessageInspectors.Add(this);
            /// <summary>
            /// These hooks have nothing to add, so they are empty.
            /// </summary>
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
            public void Validate(ServiceEndpoint endpoint) { }
        }
    }
}
