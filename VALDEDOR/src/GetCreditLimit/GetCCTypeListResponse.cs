namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCCTypeList operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCCTypeListResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCCTypeListResponse {
        
        public GetCCTypeListResponse() {
        }
    }
}
