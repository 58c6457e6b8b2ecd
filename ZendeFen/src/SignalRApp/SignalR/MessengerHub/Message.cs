namespace SignalRApp.SignalR.MessengerHub
{
    /// <summary>
    /// A notification pushed by MessengerHub: a CTI call event (caller, extension, matched profile)
    /// or a credit-voucher request event.
    /// </summary>
    public class Message
    {
        public string NotifyType { get; set; }
        public string EventName { get; set; }
        public string CallId { get; set; }
        public string CallerId { get; set; }
        public string ExtNo { get; set; }
        public string TransferedTo_ExtNo { get; set; }
        public string Profile_CompanyName { get; set; }
        public string Profile_PaxName { get; set; }
        public int Profile_Count { get; set; }
        public string Profile_Id { get; set; }
        public string CreditVoucher_RequestId { get; set; }
        public string CreditVoucher_RequestTo { get; set; }
        public string CreditVoucher_RequestBy { get; set; }
    }
}
