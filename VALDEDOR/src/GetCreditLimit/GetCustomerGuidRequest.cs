namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCustomerGuid operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerGuid", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCustomerGuidRequest {
        
        public GetCustomerGuidRequest() {
        }
    }
}
