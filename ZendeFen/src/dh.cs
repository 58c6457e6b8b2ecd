namespace ZendeFen
{
    /// <summary>Reply of Visa's passport-scan upload, an anonymous type in the source: { success, message }.</summary>
    public class dh<TSuccess, TMessage>
    {
        public dh(TSuccess success, TMessage message)
        {
            this.success = success;
            this.message = message;
        }

        public TSuccess success { get; }
        public TMessage message { get; }
    }
}
