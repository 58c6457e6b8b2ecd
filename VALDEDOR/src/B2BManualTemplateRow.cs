/*
 * Carries one row of the manual-template grid as a read-only object. The constructor takes all
 * nineteen values in a fixed order and copies each into the get-only property of the same name, so
 * a row cannot change after it is built. Every column has its own type parameter, which leaves
 * each column's type to the code that creates the row.
 */
namespace VALDEDOR
{
    /// <summary>Row of the manual-template grid (sp_B2B_GetManualTemplate), an anonymous type in the source.</summary>
    public class B2BManualTemplateRow<TManualSearchId, TMaxPax, TSeatsLeft, Tbookpax, TIsTemplateActive, TTemplateType, TBookingType, TMasterPNRNo, TPNRNo, TSearchDate, TDepartureDate1, TArrivalDate, TTemplateName, TAirLine_Hotel, TClient, TSegment, TInBoundId, Tdisplayname, TUnsoldTickets>
    {
        /// <summary>
        /// The arguments are positional, so callers must pass them in this exact order; swapping
        /// two values of the same type still compiles but fills the wrong columns.
        /// </summary>
        public B2BManualTemplateRow(TManualSearchId ManualSearchId, TMaxPax MaxPax, TSeatsLeft SeatsLeft, Tbookpax bookpax, TIsTemplateActive IsTemplateActive, TTemplateType TemplateType, TBookingType BookingType, TMasterPNRNo MasterPNRNo, TPNRNo PNRNo, TSearchDate SearchDate, TDepartureDate1 DepartureDate1, TArrivalDate ArrivalDate, TTemplateName TemplateName, TAirLine_Hotel AirLine_Hotel, TClient Client, TSegment Segment, TInBoundId InBoundId, Tdisplayname displayname, TUnsoldTickets UnsoldTickets)
        {
            this.ManualSearchId = ManualSearchId;
            this.MaxPax = MaxPax;
            this.SeatsLeft = SeatsLeft;
            this.bookpax = bookpax;
            this.IsTemplateActive = IsTemplateActive;
            this.TemplateType = TemplateType;
            this.BookingType = BookingType;
            this.MasterPNRNo = MasterPNRNo;
            this.PNRNo = PNRNo;
            this.SearchDate = SearchDate;
            this.DepartureDate1 = DepartureDate1;
            this.ArrivalDate = ArrivalDate;
            this.TemplateName = TemplateName;
            this.AirLine_Hotel = AirLine_Hotel;
            this.Client = Client;
            this.Segment = Segment;
            this.InBoundId = InBoundId;
            this.displayname = displayname;
            this.UnsoldTickets = UnsoldTickets;
        }

        /// <summary>
        /// None of the properties has a setter, so the constructor is the only place their values
        /// are set.
        /// </summary>
        public TManualSearchId ManualSearchId { get; }
        public TMaxPax MaxPax { get; }
        public TSeatsLeft SeatsLeft { get; }
        public Tbookpax bookpax { get; }
        public TIsTemplateActive IsTemplateActive { get; }
        public TTemplateType TemplateType { get; }
        public TBookingType BookingType { get; }
        public TMasterPNRNo MasterPNRNo { get; }
        public TPNRNo PNRNo { get; }
        public TSearchDate SearchDate { get; }
        public TDepartureDate1 DepartureDate1 { get; }
        public TArrivalDate ArrivalDate { get; }
        public TTemplateName TemplateName { get; }
        public TAirLine_Hotel AirLine_Hotel { get; }
        public TClient Client { get; }
        public TSegment Segment { get; }
        public TInBoundId InBoundId { get; }
        public Tdisplayname displayname { get; }
        public TUnsoldTickets UnsoldTickets { get; }
    }
}
