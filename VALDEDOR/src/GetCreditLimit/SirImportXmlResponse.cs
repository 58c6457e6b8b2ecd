namespace GetCreditLimit {
    
    
    /// <summary>Message of the SirImportXml operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="SirImportXmlResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SirImportXmlResponse {
        
        public SirImportXmlResponse() {
        }
    }
}
