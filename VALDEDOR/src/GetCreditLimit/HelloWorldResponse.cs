namespace GetCreditLimit {
    
    
    /// <summary>Message of the HelloWorld operation of the back-office WebService1 (see WebService1Soap).</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="HelloWorldResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class HelloWorldResponse {
        
        public HelloWorldResponse() {
        }
    }
}
