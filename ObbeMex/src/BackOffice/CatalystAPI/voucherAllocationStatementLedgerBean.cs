namespace ObbeMex.BackOffice.CatalystAPI {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.catalyst.lanvabex.minebex.com/")]
    public class voucherAllocationStatementLedgerBean {
        private string amountField;
        private long branchIdField;
        private bool branchIdFieldSpecified;
        private string checkNumberField;
        private long customerIdField;
        private bool customerIdFieldSpecified;
        private string paymentModeField;
        private string remarksField;
        private long voucherDateField;
        private bool voucherDateFieldSpecified;
        private string voucherNameField;
        private string voucherNumberField;
        private long xidField;
        private bool xidFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xidSpecified {
            get {
                return this.xidFieldSpecified;
            }
            set {
                this.xidFieldSpecified = value;
            }
        }

        public voucherAllocationStatementLedgerBean() {
        }
    }
}
