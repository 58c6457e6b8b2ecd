using System;
using System.ServiceModel;

namespace ObbeMex.Air
{
    /// <summary>Bindings of the generated SOAP clients.</summary>
    public class CommonServiceUtility
    {
        /// <summary>
        /// A SOAP 1.1 binding with the given send/receive timeout and room for large replies.
        /// </summary>
        public static BasicHttpBinding GetBasicHttpBinding(TimeSpan Timeout)
        {
            return new BasicHttpBinding
            {
                SendTimeout = Timeout,
                ReceiveTimeout = Timeout,
                OpenTimeout = Timeout,
                CloseTimeout = Timeout,
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
            };
        }

        /// <summary>Transport security when the address is https, as the generated clients need.</summary>
        public static System.ServiceModel.Channels.Binding ForAddress(System.ServiceModel.Channels.Binding Binding, EndpointAddress Address)
        {
            if (Binding is BasicHttpBinding basic && Address.Uri.Scheme == Uri.UriSchemeHttps && basic.Security.Mode == BasicHttpSecurityMode.None)
            {
                basic.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            return Binding;
        }
    }
}
