namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetConsultantList operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConsultantList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetConsultantListRequest {
        
        public GetConsultantListRequest() {
        }
    }
}
