/*
 * Save response. The result is held in a field and gives agent balance, document number, message,
 * session id and transaction id.
 */
namespace TalviNex.Visa
{
    public class SaveVisaDetailsRS
    {
        public SaveVisaDetailsResult saveVisaDetailsResult;
    }

    public class SaveVisaDetailsResult
    {
        public int AgentBalance { get; set; }
        public string DocumentNo { get; set; }
        public string Message { get; set; }
        public string SessionID { get; set; }
        public string TransactionId { get; set; }
    }
}
