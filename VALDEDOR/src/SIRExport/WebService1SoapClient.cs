/*
 * Calls the SOAP service described by the WebService1Soap contract through WCF. ClientBase builds
 * a channel from the binding and address passed to the constructor. Every method hands its request
 * message to that channel unchanged and returns the channel's task, so the client adds no logic of
 * its own.
 */
namespace SIRExport {
    using System.ServiceModel;
    using GetCreditLimit;
    
    
    /// <summary>
    /// Client of the back office's WebService1 (the STFS/SIR export service); its contract is
    /// GetCreditLimit.WebService1Soap. Each call goes to the endpoint given to the constructor.
    /// </summary>
    public partial class WebService1SoapClient : ClientBase<WebService1Soap>, WebService1Soap {
        
        /// <summary>
        /// Callers supply both the binding (transport, encoding and security) and the endpoint
        /// address, and both pass straight to ClientBase.
        /// </summary>
        public WebService1SoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Each operation takes a request message object and returns a task. Awaiting that task
        /// surfaces service faults and communication errors raised by the channel.
        /// </summary>
        public System.Threading.Tasks.Task<HelloWorldResponse> HelloWorldAsync(HelloWorldRequest request) => Channel.HelloWorldAsync(request);
        
        public System.Threading.Tasks.Task<GetCCTypeListResponse> GetCCTypeListAsync(GetCCTypeListRequest request) => Channel.GetCCTypeListAsync(request);
        
        public System.Threading.Tasks.Task<GetConsultantListResponse> GetConsultantListAsync(GetConsultantListRequest request) => Channel.GetConsultantListAsync(request);
        
        public System.Threading.Tasks.Task<GetCustomerListResponse> GetCustomerListAsync(GetCustomerListRequest request) => Channel.GetCustomerListAsync(request);
        
        public System.Threading.Tasks.Task<GetCreditLimitResponse> GetCreditLimitAsync(GetCreditLimitRequest request) => Channel.GetCreditLimitAsync(request);
        
        public System.Threading.Tasks.Task<GetCreditLimit_EnhanceResponse> GetCreditLimit_EnhanceAsync(GetCreditLimit_EnhanceRequest request) => Channel.GetCreditLimit_EnhanceAsync(request);
        
        public System.Threading.Tasks.Task<SirImportXmlResponse> SirImportXmlAsync(SirImportXmlRequest request) => Channel.SirImportXmlAsync(request);
        
        public System.Threading.Tasks.Task<GetCustomerGuidResponse> GetCustomerGuidAsync(GetCustomerGuidRequest request) => Channel.GetCustomerGuidAsync(request);
    }
}
