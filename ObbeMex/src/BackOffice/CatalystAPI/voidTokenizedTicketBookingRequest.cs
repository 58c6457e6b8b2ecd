namespace ObbeMex.BackOffice.CatalystAPI {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.catalyst.lanvabex.minebex.com/")]
    public class voidTokenizedTicketBookingRequest {
    }
}
