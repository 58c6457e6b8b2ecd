/*
 * Runs UniversalPlugin against a local test listener that plays the payment gateway. The
 * constructor writes a PaymentInit definition into a fresh temporary content root, with the
 * listener's address as its request action. Each test then either parses that file directly or
 * builds a plugin with BenefitRequest and calls performTransaction. Where a reply is needed,
 * AnswerOnce is started first and awaited only after the transaction returns, so the listener is
 * already waiting when the plugin posts; it keeps the posted body in received. Dispose stops the
 * listener and deletes the directory.
 */
using com.melvetec.commerce.gateway.plugins;
using Xunit;

namespace EnterpriseApplications.Tests.Com
{
    public class UniversalPluginTests : IDisposable
    {
        /// <summary>
        /// Request fields are posted under their ID, and a REFID names where the value comes from:
        /// id from TerminalAlias, responseURL from the responseurl value. SUCCESS fields are read
        /// back under their REFID and ERROR fields under their ID, as the tests below check. The
        /// {0} is filled by string.Format in the constructor, so any other brace added to this text
        /// would have to be doubled.
        /// </summary>
        private const string Definition =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
            "<TRANSACTION NAME=\"PaymentInit\" CLASS=\"Benefit\" METHOD=\"POST\" VERSION=\"1\">\n" +
            "  <REQUEST ACTION=\"{0}\">\n" +
            "    <FIELD ID=\"id\" REFID=\"TerminalAlias\" REQUIRED=\"true\" TYPE=\"String\"/>\n" +
            "    <FIELD ID=\"action\" REQUIRED=\"true\" TYPE=\"Numeric\"/>\n" +
            "    <FIELD ID=\"amt\" REQUIRED=\"true\" TYPE=\"Numeric\"/>\n" +
            "    <FIELD ID=\"trackid\" REQUIRED=\"true\" TYPE=\"String\"/>\n" +
            "    <FIELD ID=\"udf1\" TYPE=\"String\"/>\n" +
            "    <FIELD ID=\"responseURL\" REFID=\"responseurl\" REQUIRED=\"true\" TYPE=\"String\"/>\n" +
            "  </REQUEST>\n" +
            "  <RESPONSE TYPE=\"SUCCESS\">\n" +
            "    <FIELD ID=\"paymentid\" REFID=\"PAYMENTID\" REQUIRED=\"true\"/>\n" +
            "    <FIELD ID=\"paymentpage\" REFID=\"PAYMENTPAGE\" REQUIRED=\"true\"/>\n" +
            "  </RESPONSE>\n" +
            "  <RESPONSE TYPE=\"ERROR\">\n" +
            "    <FIELD ID=\"error_code_tag\"/>\n" +
            "    <FIELD ID=\"error_text\"/>\n" +
            "  </RESPONSE>\n" +
            "</TRANSACTION>\n";

        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own directory and
        /// definition file; the trailing slash is there because the paths below are joined by plain
        /// concatenation.
        /// </summary>
        private readonly string contentRoot = Path.Combine(Path.GetTempPath(), "benefit-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly TestListener gateway = new TestListener();
        private readonly string gatewayUrl;
        /// <summary>
        /// Stays null until AnswerOnce finishes, so a test that never arranges a reply sees null
        /// here.
        /// </summary>
        private string received;

        public UniversalPluginTests()
        {
            // The definition's ACTION is this address, so performTransaction posts to the
            // listener.
            gatewayUrl = gateway.Url + "PaymentInit";
            Directory.CreateDirectory(contentRoot + "wwwroot/Uploads/BenefitResource/Test");
            // The definition must exist before performTransaction, which takes its fields and
            // action from it; the posted body checked in
            // BenefitPaymentInitGivesThePaymentIdAndPage follows its field list.
            File.WriteAllText(contentRoot + "wwwroot/Uploads/BenefitResource/Test/PaymentInit.xml", string.Format(Definition, gatewayUrl));
        }

        public void Dispose()
        {
            gateway.Dispose();
            Directory.Delete(contentRoot, true);
        }

        /// <summary>
        /// Returns once the listener has answered one request; the body it saves is what a test
        /// compares with the expected post.
        /// </summary>
        private async Task AnswerOnce(string reply)
        {
            received = (await gateway.Answer(reply)).Body;
        }

        // The calls BenefitBL.Payment_Request makes, its resource path built the same way.
        private UniversalPlugin BenefitRequest(string amount)
        {
            var plugin = new UniversalPlugin();
            plugin.set("action", "1");
            plugin.set("currencycode", "048");
            plugin.set("langid", "en_US");
            plugin.set("itemcode", "101");
            plugin.Version = "1";
            // TransactionType matches both the definition's file name and the TRANSACTION NAME the
            // constructor writes.
            plugin.TransactionType = "PaymentInit";
            plugin.set("amt", amount);
            plugin.set("trackid", "5551234");
            plugin.set("udf1", "42");
            // udf2 to udf5, currencycode, langid, itemcode and errorurl have no FIELD in the
            // definition, so they are never posted; the expected body holds only the six defined
            // fields.
            plugin.set("udf2", amount);
            plugin.set("udf3", "90000000");
            plugin.set("udf4", "871234567");
            plugin.set("udf5", "IPDEntry");
            plugin.set("responseurl", "http://localhost/Uploads/BenefitResource/BenefitResponse.aspx");
            plugin.set("errorurl", "http://localhost/Uploads/BenefitResource/BenefitError.aspx");
            // Supplies the id field through its REFID of TerminalAlias;
            // MissingRequiredValueSendsNothing clears it to leave a required value missing.
            plugin.TerminalAlias = "benefit01";
            // Trace: ~/Uploads/BenefitResource/Test/ loses the tilde and has every slash turned
            // into a backslash, giving contentRoot + wwwroot\Uploads\BenefitResource\Test\, which
            // on Windows is the folder the constructor created.
            plugin.ResourcePath = contentRoot + "wwwroot" + "~/Uploads/BenefitResource/Test/".Replace("~", "").Replace("/", "\\");
            return plugin;
        }

        [Fact]
        public void ParserGivesTheDefinitionsRequestAndResponseFields()
        {
            var parser = new UniversalPluginXMLParser();
            // parseFile reports success as a bool, and renderDocumentAsTransaction then turns the
            // parsed document into the transaction description read below.
            Assert.True(parser.parseFile(new FileInfo(contentRoot + "wwwroot/Uploads/BenefitResource/Test/PaymentInit.xml")));
            var td = parser.renderDocumentAsTransaction();

            Assert.Equal("PaymentInit", td.Name);
            Assert.Equal("POST", td.Method);
            var request = (TransactionDataRequest)td.Requests[0];
            Assert.Equal(gatewayUrl, request.Action);
            // Six counts every FIELD in REQUEST, the optional udf1 included.
            Assert.Equal(6, request.Fields.Count);
            // Lookup by REFID is separate from lookup by ID: the lower-case responseurl finds the
            // field whose ID is responseURL.
            Assert.Equal("responseURL", request.getFieldByRefID("responseurl").Id);
            // REQUIRED keeps the attribute text "true" rather than a bool.
            Assert.Equal("true", request.getFieldByID("amt").Required);
            // Responses keep document order, so index 1 is the ERROR block.
            var response = (TransactionDataResponse)td.Responses[1];
            Assert.Equal("ERROR", response.Type);
            Assert.Equal("error_code_tag", ((TransactionDataField)response.Fields[0]).Id);
        }

        [Fact]
        public async Task BenefitPaymentInitGivesThePaymentIdAndPage()
        {
            // The reply's element names are the SUCCESS field IDs; their values come back through
            // plugin.get under the REFIDs PAYMENTID and PAYMENTPAGE.
            var answered = AnswerOnce("<?xml version=\"1.0\"?><reply><RESPONSE TYPE=\"SUCCESS\"><paymentid>700123</paymentid>" +
                "<paymentpage>https://gateway.example/pay?id=700123</paymentpage></RESPONSE></reply>");
            var plugin = BenefitRequest("12.500");

            // ErrorText is the assertion message, so a failure shows the plugin's own reason.
            Assert.True(plugin.performTransaction(), plugin.ErrorText);
            await answered;

            Assert.Equal("700123", plugin.get("PAYMENTID"));
            Assert.Equal("https://gateway.example/pay?id=700123", plugin.get("PAYMENTPAGE"));
            // The body holds the six request fields in definition order, each under its ID: id
            // takes TerminalAlias, responseURL takes the responseurl value and is percent-encoded,
            // and amt goes out as 12.500 exactly as set.
            Assert.Equal("id=benefit01&action=1&amt=12.500&trackid=5551234&udf1=42&responseURL=" +
                Uri.EscapeDataString("http://localhost/Uploads/BenefitResource/BenefitResponse.aspx"), received);
        }

        [Fact]
        public async Task ReplyWithEmptyFieldsStillGivesThePaymentIdAndPage()
        {
            // No XML declaration here, and udf1 and udf2 are empty elements the SUCCESS block does
            // not define; neither may stop the two defined values from being read.
            var answered = AnswerOnce("<reply><RESPONSE TYPE=\"SUCCESS\"><paymentid>700124</paymentid>" +
                "<paymentpage>https://gateway.example/pay?id=700124</paymentpage><udf1/><udf2/></RESPONSE></reply>");
            var plugin = BenefitRequest("12.500");

            Assert.True(plugin.performTransaction(), plugin.ErrorText);
            await answered;

            Assert.Equal("700124", plugin.get("PAYMENTID"));
            Assert.Equal("https://gateway.example/pay?id=700124", plugin.get("PAYMENTPAGE"));
        }

        [Fact]
        public async Task GatewayErrorFailsTheTransactionWithItsCode()
        {
            // An ERROR block: its fields have no REFID, so they are stored under their IDs.
            var answered = AnswerOnce("<reply><RESPONSE TYPE=\"ERROR\"><error_code_tag>IPAY0100013</error_code_tag>" +
                "<error_text>Invalid transaction data</error_text></RESPONSE></reply>");
            // The amount only shapes the post; the listener returns this error whatever is sent.
            var plugin = BenefitRequest("-1.000");

            Assert.False(plugin.performTransaction());
            await answered;

            Assert.Equal("IPAY0100013", plugin.get("error_code_tag"));
            // The error code and error text are joined with " - " into ErrorText.
            Assert.Equal("IPAY0100013 - Invalid transaction data", plugin.ErrorText);
            // No SUCCESS field is read from an error reply, so PAYMENTID stays null.
            Assert.Null(plugin.get("PAYMENTID"));
        }

        [Fact]
        public void MissingRequiredValueSendsNothing()
        {
            var plugin = BenefitRequest("12.500");
            // id is REQUIRED and takes its value from TerminalAlias, so clearing it leaves a
            // required field without a value.
            plugin.TerminalAlias = null;

            Assert.False(plugin.performTransaction());
            // The message names the field by its ID, id, not by its REFID.
            Assert.Equal("Required field id is not set", plugin.ErrorText);
            Assert.Null(received);
        }
    }
}
