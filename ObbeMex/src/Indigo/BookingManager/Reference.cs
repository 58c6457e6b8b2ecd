// Client of the Navitaire BookingManager SOAP service (IndiGo and Spicejet), written from the
// adapters' calls: the contract, the client and the message types with the members they use. The
// endpoint is {Indigo_URL}/BookingManager.svc.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace ObbeMex.Indigo.Air.BookingManager
{
    /// <summary>
    /// XmlSerializer writes enum values by member name, so these names must match what the service
    /// expects, while their order does not matter.
    /// </summary>
    public enum SellBy { JourneyBySellKey, Journey, SSR, Fee }

    public enum SellSSRMode { NonBundle, Bundle }

    public enum MessageState { New, Clean, Modified, Deleted, Confirmed }

    /// <summary>
    /// Every ChargeType in a reply must be one of these names, since XmlSerializer throws while
    /// reading a reply that holds any other value.
    /// </summary>
    public enum ChargeType { FarePrice, Discount, IncludedTravelFee, IncludedTax, TravelFee, Tax, ServiceCharge, PromotionDiscount, ConnectionAdjustmentAmount, AddOnsPrice, Note, Calculated }

    /// <summary>
    /// Message contracts lay out the SOAP envelope directly. MessageHeader members become SOAP
    /// headers, and with IsWrapped the body members sit inside a SellRequest element.
    /// </summary>
    [MessageContract(WrapperName = "SellRequest", IsWrapped = true)]
    public class SellRequest
    {
        /// <summary>
        /// Signature and ContractVersion travel as headers on each call, so every request object
        /// must carry them itself, because the client adds nothing.
        /// </summary>
        [MessageHeader] public string Signature { get; set; }
        [MessageHeader] public int ContractVersion { get; set; }
        /// <summary>
        /// Of the requests here, only Sell carries EnableExceptionStackTrace as a header.
        /// </summary>
        [MessageHeader] public bool EnableExceptionStackTrace { get; set; }
        [MessageBodyMember] public SellRequestData SellRequestData { get; set; }
    }

    [MessageContract(WrapperName = "SellResponse", IsWrapped = true)]
    public class SellResponse
    {
        [MessageBodyMember] public BookingUpdateResponseData BookingUpdateResponseData { get; set; }
    }

    [MessageContract(WrapperName = "ClearRequest", IsWrapped = true)]
    public class ClearRequest
    {
        [MessageHeader] public string Signature { get; set; }
        [MessageHeader] public int ContractVersion { get; set; }
    }

    /// <summary>
    /// Clear's reply has no body members, so a call that completes without a fault is the whole
    /// result.
    /// </summary>
    [MessageContract(WrapperName = "ClearResponse", IsWrapped = true)]
    public class ClearResponse
    {
    }

    public class SellRequestData
    {
        public SellBy SellBy { get; set; }
        /// <summary>
        /// This follows XmlSerializer's Specified pattern: SellBy is written only when
        /// SellBySpecified is true, and XmlIgnore keeps the flag itself off the wire. Leaving the
        /// flag false sends no SellBy at all, whatever value the property holds.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public bool SellBySpecified { get; set; }
        public SellSSR SellSSR { get; set; }
    }

    public class SellSSR
    {
        public SSRRequest SSRRequest { get; set; }
    }

    public class SSRRequest
    {
        public SegmentSSRRequest[] SegmentSSRRequests { get; set; }
        public string CurrencyCode { get; set; }
        public bool CancelFirstSSR { get; set; }
        /// <summary>
        /// Same pattern: CancelFirstSSR = true with CancelFirstSSRSpecified left false is not sent,
        /// so the service gets no value for it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public bool CancelFirstSSRSpecified { get; set; }
        public bool SSRFeeForceWaiveOnSell { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool SSRFeeForceWaiveOnSellSpecified { get; set; }
        public SellSSRMode SellSSRMode { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool SellSSRModeSpecified { get; set; }
    }

    public class SegmentSSRRequest
    {
        public FlightDesignator FlightDesignator { get; set; }
        public DateTime STD { get; set; }
        /// <summary>
        /// STD uses the same flag, and without it the segment goes out with no STD element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public bool STDSpecified { get; set; }
        public string DepartureStation { get; set; }
        public string ArrivalStation { get; set; }
        public PaxSSR[] PaxSSRs { get; set; }
    }

    public class FlightDesignator
    {
        public string CarrierCode { get; set; }
        public string FlightNumber { get; set; }
    }

    public class PaxSSR
    {
        public MessageState State { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool StateSpecified { get; set; }
        public string ActionStatusCode { get; set; }
        public string ArrivalStation { get; set; }
        public string DepartureStation { get; set; }
        /// <summary>
        /// PassengerNumber, SSRNumber and SSRValue are shorts, each sent only when its own
        /// Specified flag is set.
        /// </summary>
        public short PassengerNumber { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool PassengerNumberSpecified { get; set; }
        public string SSRCode { get; set; }
        public short SSRNumber { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool SSRNumberSpecified { get; set; }
        public short SSRValue { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool SSRValueSpecified { get; set; }
        public bool IsInServiceBundle { get; set; }
        [System.Xml.Serialization.XmlIgnore] public bool IsInServiceBundleSpecified { get; set; }
    }

    /// <summary>
    /// XmlSerializer fills only the elements present in the reply, so Success or Error can be null,
    /// and readers check both before use.
    /// </summary>
    public class BookingUpdateResponseData
    {
        public Success Success { get; set; }
        public Error Error { get; set; }
    }

    public class Success
    {
        public string RecordLocator { get; set; }
        public PNRAmount PNRAmount { get; set; }
    }

    public class PNRAmount
    {
        public decimal BalanceDue { get; set; }
        public decimal TotalCost { get; set; }
    }

    public class Error
    {
        public string ErrorText { get; set; }
    }

    [MessageContract(WrapperName = "GetSSRAvailabilityForBookingRequest", IsWrapped = true)]
    public class GetSSRAvailabilityForBookingRequest
    {
        [MessageHeader] public string Signature { get; set; }
        [MessageHeader] public int ContractVersion { get; set; }
        [MessageBodyMember] public SSRAvailabilityForBookingRequest SSRAvailabilityForBookingRequest { get; set; }
    }

    public class SSRAvailabilityForBookingRequest
    {
        public LegKey[] SegmentKeyList { get; set; }
        public short[] PassengerNumberList { get; set; }
        /// <summary>
        /// These bools have no Specified flag, so each one is always sent, false included.
        /// </summary>
        public bool InventoryControlled { get; set; }
        public bool NonInventoryControlled { get; set; }
        public bool SeatDependent { get; set; }
        public bool NonSeatDependent { get; set; }
        public string CurrencyCode { get; set; }
    }

    /// <summary>The SSR availability reply the ancillary parsers read.</summary>
    [MessageContract(WrapperName = "GetSSRAvailabilityForBookingResponse", IsWrapped = true)]
    public class GetSSRAvailabilityForBookingResponse
    {
        [MessageBodyMember] public SSRAvailabilityForBookingResponse SSRAvailabilityForBookingResponse { get; set; }
    }

    public class SSRAvailabilityForBookingResponse
    {
        /// <summary>
        /// The data sits under SSRSegmentList, then AvailablePaxSSRList, PaxSSRPriceList, PaxFee
        /// and ServiceCharges. Any level missing from the reply deserializes as null rather than as
        /// an empty array.
        /// </summary>
        public SSRSegment[] SSRSegmentList { get; set; }
    }

    public class SSRSegment
    {
        public LegKey LegKey { get; set; }
        public AvailablePaxSSR[] AvailablePaxSSRList { get; set; }
    }

    public class LegKey
    {
        public string CarrierCode { get; set; }
        public string FlightNumber { get; set; }
        public DateTime DepartureDate { get; set; }
        public string DepartureStation { get; set; }
        public string ArrivalStation { get; set; }
    }

    public class AvailablePaxSSR
    {
        public string SSRCode { get; set; }
        public short[] PassengerNumberList { get; set; }
        public PaxSSRPrice[] PaxSSRPriceList { get; set; }
    }

    public class PaxSSRPrice
    {
        public PaxFee PaxFee { get; set; }
    }

    public class PaxFee
    {
        public string FeeCode { get; set; }
        public BookingServiceCharge[] ServiceCharges { get; set; }
    }

    public class BookingServiceCharge
    {
        public ChargeType ChargeType { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Each operation returns a Task. The Action strings fix the SOAP action sent, and ReplyAction
    /// "*" takes a reply with any action.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IBookingManager")]
    [XmlSerializerFormat]
    public interface IBookingManager
    {
        [OperationContract(Action = "http://tempuri.org/IBookingManager/Sell", ReplyAction = "*")]
        Task<SellResponse> SellAsync(SellRequest request);

        [OperationContract(Action = "http://tempuri.org/IBookingManager/Clear", ReplyAction = "*")]
        Task<ClearResponse> ClearAsync(ClearRequest request);

        [OperationContract(Action = "http://tempuri.org/IBookingManager/GetSSRAvailabilityForBooking", ReplyAction = "*")]
        Task<GetSSRAvailabilityForBookingResponse> GetSSRAvailabilityForBookingAsync(GetSSRAvailabilityForBookingRequest request);
    }

    public class BookingManagerClient : ClientBase<IBookingManager>, IBookingManager
    {
        /// <summary>
        /// Unlike WCATIServiceClient, this client passes the binding and address to ClientBase
        /// exactly as given.
        /// </summary>
        public BookingManagerClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// These are explicit interface implementations, so the calls can be reached only through
        /// an IBookingManager reference, not on a BookingManagerClient variable directly.
        /// </summary>
        Task<SellResponse> IBookingManager.SellAsync(SellRequest request) => Channel.SellAsync(request);
        Task<ClearResponse> IBookingManager.ClearAsync(ClearRequest request) => Channel.ClearAsync(request);
        Task<GetSSRAvailabilityForBookingResponse> IBookingManager.GetSSRAvailabilityForBookingAsync(GetSSRAvailabilityForBookingRequest request) => Channel.GetSSRAvailabilityForBookingAsync(request);
    }
}
