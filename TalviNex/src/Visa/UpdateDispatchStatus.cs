/*
 * The result of a dispatch status update: an int agent balance, a document number, a message, a
 * session id and a transaction id.
 */
namespace TalviNex.Visa
{
    public class UpdateDispatchStatus
    {
        public int AgentBalance { get; set; }
        public string DocumentNo { get; set; }
        public string Message { get; set; }
        public string SessionID { get; set; }
        public string TransactionId { get; set; }
    }
}
