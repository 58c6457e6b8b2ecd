namespace GetCreditLimit {
    
    
    /// <summary>Message of the SirImportXml operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SirImportXml", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SirImportXmlRequest {
        
        public SirImportXmlRequest() {
        }
    }
}
