namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCustomerList operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCustomerListRequest {
        
        public GetCustomerListRequest() {
        }
    }
}
