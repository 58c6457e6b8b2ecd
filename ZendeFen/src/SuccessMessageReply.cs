namespace ZendeFen
{
    /// <summary>Reply of Visa's passport-scan upload, an anonymous type in the source: { success, message }.</summary>
    public class SuccessMessageReply<TSuccess, TMessage>
    {
        public SuccessMessageReply(TSuccess success, TMessage message)
        {
            this.success = success;
            this.message = message;
        }

        public TSuccess success { get; }
        public TMessage message { get; }
    }
}
