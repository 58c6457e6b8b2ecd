/*
 * Holds one row of the manual-template grid as an immutable object in which every column has its
 * own type parameter, so one class can carry columns of any type the query returns. C# does not
 * infer type arguments for a constructor, so code that creates a row must name all twenty-nine of
 * them, in the same order as the constructor parameters. Values are set once in the constructor
 * and only read afterwards.
 */
namespace VALDEDOR
{
    /// <summary>Row of the manual-template grid (sp_GetManualTemplate), an anonymous type in the source.</summary>
    public class ManualTemplateRow<TManualSearchId, TMaxPax, TSeatsLeft, Tbookpax, TIsTemplateActive, TBookingType, TMasterPNRNo, TPNRNo, TSearchDate, TDepartureDate1, TTemplateName, TTemplateType, TAirLine_Hotel, TClient, TSegment, Tdisplayname, TCreatedOn, TCreatedBy, TModifiedOn, TModifiedBy, TSplitPNREnterNo, TOtherPurchaseEnterNo, TUnsoldTickets, TUtilizedPNR, TUtilizedAmount, TTotalCost, TSplitPNR, TLock, TIsPublish>
    {
        /// <summary>
        /// Takes one argument per column, in the order of the type parameters; nothing is checked
        /// or converted, so a null or default argument is stored as it is.
        /// </summary>
        public ManualTemplateRow(TManualSearchId ManualSearchId, TMaxPax MaxPax, TSeatsLeft SeatsLeft, Tbookpax bookpax, TIsTemplateActive IsTemplateActive, TBookingType BookingType, TMasterPNRNo MasterPNRNo, TPNRNo PNRNo, TSearchDate SearchDate, TDepartureDate1 DepartureDate1, TTemplateName TemplateName, TTemplateType TemplateType, TAirLine_Hotel AirLine_Hotel, TClient Client, TSegment Segment, Tdisplayname displayname, TCreatedOn CreatedOn, TCreatedBy CreatedBy, TModifiedOn ModifiedOn, TModifiedBy ModifiedBy, TSplitPNREnterNo SplitPNREnterNo, TOtherPurchaseEnterNo OtherPurchaseEnterNo, TUnsoldTickets UnsoldTickets, TUtilizedPNR UtilizedPNR, TUtilizedAmount UtilizedAmount, TTotalCost TotalCost, TSplitPNR SplitPNR, TLock Lock, TIsPublish IsPublish)
        {
            // Each parameter has the same name as its property, so this. is what makes the left
            // side the property; without it the line would assign the parameter to itself and the
            // property would keep its default value.
            this.ManualSearchId = ManualSearchId;
            this.MaxPax = MaxPax;
            this.SeatsLeft = SeatsLeft;
            this.bookpax = bookpax;
            this.IsTemplateActive = IsTemplateActive;
            this.BookingType = BookingType;
            this.MasterPNRNo = MasterPNRNo;
            this.PNRNo = PNRNo;
            this.SearchDate = SearchDate;
            this.DepartureDate1 = DepartureDate1;
            this.TemplateName = TemplateName;
            this.TemplateType = TemplateType;
            this.AirLine_Hotel = AirLine_Hotel;
            this.Client = Client;
            this.Segment = Segment;
            this.displayname = displayname;
            this.CreatedOn = CreatedOn;
            this.CreatedBy = CreatedBy;
            this.ModifiedOn = ModifiedOn;
            this.ModifiedBy = ModifiedBy;
            this.SplitPNREnterNo = SplitPNREnterNo;
            this.OtherPurchaseEnterNo = OtherPurchaseEnterNo;
            this.UnsoldTickets = UnsoldTickets;
            this.UtilizedPNR = UtilizedPNR;
            this.UtilizedAmount = UtilizedAmount;
            this.TotalCost = TotalCost;
            this.SplitPNR = SplitPNR;
            this.Lock = Lock;
            this.IsPublish = IsPublish;
        }

        /// <summary>
        /// Get-only auto-properties have readonly backing fields that only the constructor can
        /// write, so a row never changes after it is built. The class does not override Equals, so
        /// two rows holding equal values still compare by reference.
        /// </summary>
        public TManualSearchId ManualSearchId { get; }
        public TMaxPax MaxPax { get; }
        public TSeatsLeft SeatsLeft { get; }
        public Tbookpax bookpax { get; }
        public TIsTemplateActive IsTemplateActive { get; }
        public TBookingType BookingType { get; }
        public TMasterPNRNo MasterPNRNo { get; }
        public TPNRNo PNRNo { get; }
        public TSearchDate SearchDate { get; }
        public TDepartureDate1 DepartureDate1 { get; }
        public TTemplateName TemplateName { get; }
        public TTemplateType TemplateType { get; }
        public TAirLine_Hotel AirLine_Hotel { get; }
        public TClient Client { get; }
        public TSegment Segment { get; }
        public Tdisplayname displayname { get; }
        public TCreatedOn CreatedOn { get; }
        public TCreatedBy CreatedBy { get; }
        public TModifiedOn ModifiedOn { get; }
        public TModifiedBy ModifiedBy { get; }
        public TSplitPNREnterNo SplitPNREnterNo { get; }
        public TOtherPurchaseEnterNo OtherPurchaseEnterNo { get; }
        public TUnsoldTickets UnsoldTickets { get; }
        public TUtilizedPNR UtilizedPNR { get; }
        public TUtilizedAmount UtilizedAmount { get; }
        public TTotalCost TotalCost { get; }
        public TSplitPNR SplitPNR { get; }
        public TLock Lock { get; }
        public TIsPublish IsPublish { get; }
    }
}
