namespace ZendeFen
{
    /// <summary>Reply of Booking's customer-statement action, an anonymous type in the source: { IsSuccess, GUID }.</summary>
    public class CustomerStatementReply<TIsSuccess, TGUID>
    {
        public CustomerStatementReply(TIsSuccess isSuccess, TGUID guid)
        {
            IsSuccess = isSuccess;
            GUID = guid;
        }

        public TIsSuccess IsSuccess { get; }
        public TGUID GUID { get; }
    }
}
