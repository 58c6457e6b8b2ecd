namespace ZendeFen
{
    /// <summary>Reply of Insurance's booking action, an anonymous type in the source: { msg, preUrl }.</summary>
    public class InsuranceBookingReply<TMsg, TPreUrl>
    {
        public InsuranceBookingReply(TMsg msg, TPreUrl preUrl)
        {
            this.msg = msg;
            this.preUrl = preUrl;
        }

        public TMsg msg { get; }
        public TPreUrl preUrl { get; }
    }
}
