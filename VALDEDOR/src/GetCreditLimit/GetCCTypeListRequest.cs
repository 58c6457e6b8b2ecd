namespace GetCreditLimit {
    
    
    /// <summary>Message of the GetCCTypeList operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCCTypeList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCCTypeListRequest {
        
        public GetCCTypeListRequest() {
        }
    }
}
