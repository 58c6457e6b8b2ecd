namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCustomerGuid operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerGuidResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCustomerGuidResponse {
        
        public GetCustomerGuidResponse() {
        }
    }
}
