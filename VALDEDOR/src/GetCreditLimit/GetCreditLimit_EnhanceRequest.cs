namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCreditLimit_Enhance operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCreditLimit_Enhance", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCreditLimit_EnhanceRequest {
        
        public GetCreditLimit_EnhanceRequest() {
        }
    }
}
