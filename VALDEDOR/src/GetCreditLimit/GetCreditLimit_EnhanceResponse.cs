namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCreditLimit_Enhance operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCreditLimit_EnhanceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCreditLimit_EnhanceResponse {
        
        public GetCreditLimit_EnhanceResponse() {
        }
    }
}
