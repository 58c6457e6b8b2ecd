namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCreditLimit operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCreditLimitResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCreditLimitResponse {
        
        public GetCreditLimitResponse() {
        }
    }
}
