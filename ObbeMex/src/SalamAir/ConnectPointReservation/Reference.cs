// Client of the ConnectPoint reservation SOAP service (FlyDubai, SalamAir, SereneAir), written from the
// adapters' calls: the contract, the client and the message types with the members they use. The
// endpoint is the adapter's URL setting (Fz_ReservationURL, SalamAir_ReservationURL, SereneAir_ReservationURL).
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace ObbeMex.SalamAirReservation.Request
{
    /// <summary>
    /// XmlSerializer writes these members by name, and an unset property of this type serializes as
    /// AED, the first member.
    /// </summary>
    public enum EnumerationsCurrencyCodeTypes
    {
        AED, AFN, BDT, BHD, CAD, CHF, CNY, EGP, ETB, EUR, GBP, INR, IQD, IRR, JOD, KES, KWD, KZT, LBP, LKR, NPR, OMR, PKR, QAR, RUB, SAR, SDG, SYP, TRY, TZS, UAH, USD, YER
    }

    /// <summary>
    /// An unset Gender is sent as Male, the enum's zero value.
    /// </summary>
    public enum EnumerationsGenderTypes { Male, Female, Unspecified, NotSpecified, Unknown }

    /// <summary>
    /// An unset RelationType is sent as Self.
    /// </summary>
    public enum EnumerationsRelationshipTypes { Self, Spouse, Child, Parent, Other }

    /// <summary>
    /// An unset ContactType is sent as Email.
    /// </summary>
    public enum EnumerationsContactTypes { Email, MobilePhone, HomePhone, WorkPhone, Fax }

    /// <summary>
    /// An unset PaymentMethod is sent as INVC.
    /// </summary>
    public enum EnumerationsPaymentMethodTypes { INVC, CASH, VISA, MC, AMEX, VOUCHER }

    /// <summary>
    /// One entry of a request's CarrierCodes array.
    /// </summary>
    public class CarrierCode
    {
        public string AccessibleCarrierCode { get; set; }
    }

    /// <summary>
    /// Names an existing reservation on requests that act on one.
    /// </summary>
    public class ReservationInfo
    {
        public string SeriesNumber { get; set; }
        public string ConfirmationNumber { get; set; }
    }

    /// <summary>Fields every ConnectPoint reservation request carries.</summary>
    public abstract class ReservationRequestBase
    {
        /// <summary>
        /// XmlSerializer writes these base members before the derived class's own, so every request
        /// opens with the same fields.
        /// </summary>
        public string SecurityGUID { get; set; }
        public CarrierCode[] CarrierCodes { get; set; }
        public string ClientIPAddress { get; set; }
        public string HistoricUserName { get; set; }
        public ReservationInfo ReservationInfo { get; set; }
        public string SecurityToken { get; set; }
    }

    public class SummaryPNR : ReservationRequestBase
    {
        /// <summary>
        /// Three request types each nest an enum named ActionTypes, and the distinct XmlType names
        /// keep those schema types from colliding in one serializer.
        /// </summary>
        [XmlType("SummaryPNRActionTypes")]
        public enum ActionTypes { GetSummary, SaveReservation }
        /// <summary>
        /// Left unset, this is GetSummary.
        /// </summary>
        public ActionTypes ActionType { get; set; }
        /// <summary>
        /// Carrier and display currencies are separate fields, and both default to AED when unset.
        /// </summary>
        public EnumerationsCurrencyCodeTypes CarrierCurrency { get; set; }
        public EnumerationsCurrencyCodeTypes DisplayCurrency { get; set; }
        public string IATANum { get; set; }
        public string User { get; set; }
        public string ReceiptLanguageID { get; set; }
        public string PromoCode { get; set; }
        public string ExternalBookingID { get; set; }
        public Address Address { get; set; }
        public ContactInfo[] ContactInfos { get; set; }
        /// <summary>
        /// Each Person's PersonOrgID is the same field name used by ContactInfo, Segment,
        /// SpecialService, Seat, ReservationContact and AirlinePerson.
        /// </summary>
        public Person[] Passengers { get; set; }
        public Segment[] Segments { get; set; }
        public Payment[] Payments { get; set; }
    }

    public class RetrievePNR : ReservationRequestBase
    {
        [XmlType("RetrievePNRActionTypes")]
        public enum ActionTypes { GetReservation }
        /// <summary>
        /// GetReservation is the only action and also the default.
        /// </summary>
        public ActionTypes ActionType { get; set; }
    }

    public class CreatePNR : ReservationRequestBase
    {
        [XmlType("CreatePNRActionTypes")]
        public enum ActionTypes { SaveReservation, CommitSummary }
        /// <summary>
        /// Left unset, this is SaveReservation.
        /// </summary>
        public ActionTypes ActionType { get; set; }
    }

    public class AssessAgencyTransactionFees : ReservationRequestBase
    {
        /// <summary>
        /// Defaults to AED when unset.
        /// </summary>
        public EnumerationsCurrencyCodeTypes Currency { get; set; }
    }

    public class Address
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Postal { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string AreaCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Display { get; set; }
    }

    public class Person
    {
        /// <summary>
        /// Non-nullable value members such as ints, bools and DateTimes are always written, so an
        /// unset one goes out as 0, false or 0001-01-01T00:00:00.
        /// </summary>
        public int PersonOrgID { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public int Age { get; set; }
        /// <summary>
        /// An unset DOB is DateTime.MinValue and is sent as 0001-01-01T00:00:00.
        /// </summary>
        public DateTime DOB { get; set; }
        public EnumerationsGenderTypes Gender { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// The name stands as the service's element name, and renaming it changes the XML.
        /// </summary>
        public int NationalityLaguageID { get; set; }
        public EnumerationsRelationshipTypes RelationType { get; set; }
        public int WBCID { get; set; }
        public int PTCID { get; set; }
        public string PTC { get; set; }
        public int TravelsWithPersonOrgID { get; set; }
        public string RedressNumber { get; set; }
        public string KnownTravelerNumber { get; set; }
        public bool MarketingOptIn { get; set; }
        public bool UseInventory { get; set; }
        public Address Address { get; set; }
        public string Company { get; set; }
        public string Comments { get; set; }
        public string Passport { get; set; }
        public string Nationality { get; set; }
        public string FrequentFlyerNumber { get; set; }
        public int ProfileId { get; set; }
        public bool IsPrimaryPassenger { get; set; }
        /// <summary>
        /// Per-passenger contacts, apart from the request-level ContactInfos on SummaryPNR.
        /// </summary>
        public ContactInfo[] ContactInfos { get; set; }
    }

    public class ContactInfo
    {
        public int ContactID { get; set; }
        public int PersonOrgID { get; set; }
        public string ContactField { get; set; }
        public EnumerationsContactTypes ContactType { get; set; }
        public string Extension { get; set; }
        public string CountryCode { get; set; }
        public string AreaCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Display { get; set; }
        public bool PreferredContactMethod { get; set; }
    }

    public class Segment
    {
        /// <summary>
        /// Value members here are always sent, so a zero FareInformationID is written as 0.
        /// </summary>
        public int PersonOrgID { get; set; }
        public int FareInformationID { get; set; }
        public string MarketingCode { get; set; }
        public string StoreFrontID { get; set; }
        public SpecialService[] SpecialServices { get; set; }
        public Seat[] Seats { get; set; }
    }

    public class SpecialService
    {
        /// <summary>
        /// Same field name as LogicalFlight.LogicalFlightID in the reply and Seat.LogicalFlightID.
        /// </summary>
        public int LogicalFlightID { get; set; }
        public int PersonOrgID { get; set; }
        public int SSRCategory { get; set; }
        public int ServiceID { get; set; }
        public EnumerationsCurrencyCodeTypes CurrencyCode { get; set; }
        public bool OverrideAmount { get; set; }
        public DateTime DepartureDate { get; set; }
        /// <summary>
        /// Decimal, so an unset Amount goes out as 0.
        /// </summary>
        public decimal Amount { get; set; }
        public string CodeType { get; set; }
        public string ChargeComment { get; set; }
    }

    public class Seat
    {
        public int PersonOrgID { get; set; }
        public int LogicalFlightID { get; set; }
        /// <summary>
        /// The seat is given as text.
        /// </summary>
        public string SeatSelected { get; set; }
    }

    public class Payment
    {
        public int ReservationPaymentID { get; set; }
        public string CompanyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CardType { get; set; }
        public string CardHolder { get; set; }
        /// <summary>
        /// PaymentCurrency is the enum and ISOCurrency a separate int, and both are written.
        /// </summary>
        public EnumerationsCurrencyCodeTypes PaymentCurrency { get; set; }
        public int ISOCurrency { get; set; }
        public decimal PaymentAmount { get; set; }
        public EnumerationsPaymentMethodTypes PaymentMethod { get; set; }
        public string CardNum { get; set; }
        public string CVCode { get; set; }
        /// <summary>
        /// An unset ExpirationDate is written as DateTime.MinValue.
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        public bool IsTACreditCard { get; set; }
        public int VoucherNum { get; set; }
        public string GcxID { get; set; }
        public string GcxOpt { get; set; }
        public string OriginalCurrency { get; set; }
        /// <summary>
        /// OriginalCurrency is free text, unlike the enum-typed PaymentCurrency.
        /// </summary>
        public decimal OriginalAmount { get; set; }
        public decimal ExchangeRate { get; set; }
        public DateTime ExchangeRateDate { get; set; }
        public string PaymentComment { get; set; }
        public string BillingCountry { get; set; }
    }

    /// <summary>The reservation as the service returns it.</summary>
    public class ViewPNR
    {
        /// <summary>
        /// Holds ExceptionInformation entries, each with source, numeric code and description.
        /// </summary>
        public ExceptionInformation[] Exceptions { get; set; }
        public string ConfirmationNumber { get; set; }
        public DateTime BookDate { get; set; }
        public string IATANumber { get; set; }
        public string Cabin { get; set; }
        /// <summary>
        /// A decimal balance on the whole reservation.
        /// </summary>
        public decimal ReservationBalance { get; set; }
        public ReservationContact[] ReservationContacts { get; set; }
        public Airline[] Airlines { get; set; }
    }

    public class ExceptionInformation
    {
        public string ExceptionSource { get; set; }
        public int ExceptionCode { get; set; }
        public string ExceptionDescription { get; set; }
    }

    public class ReservationContact
    {
        public int PersonOrgID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class Airline
    {
        /// <summary>
        /// An array despite the singular name, and the element name follows the property name.
        /// </summary>
        public LogicalFlight[] LogicalFlight { get; set; }
    }

    public class LogicalFlight
    {
        public int LogicalFlightID { get; set; }
        public PhysicalFlight[] PhysicalFlights { get; set; }
    }

    public class PhysicalFlight
    {
        public string CarrierCode { get; set; }
        public string FlightNumber { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public DateTime DepartureDate { get; set; }
        /// <summary>
        /// Date and time come as two separate DateTime values.
        /// </summary>
        public DateTime DepartureTime { get; set; }
        public Customer[] Customers { get; set; }
    }

    public class Customer
    {
        public AirlinePerson[] AirlinePersons { get; set; }
    }

    public class AirlinePerson
    {
        public int PersonOrgID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Cabin { get; set; }
        /// <summary>
        /// Each charge says whether it is an SSR and carries a code, text and amount.
        /// </summary>
        public Charge[] Charges { get; set; }
    }

    public class Charge
    {
        public bool IsSSR { get; set; }
        public string CodeType { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// The contract name and namespace must match the service's, since together with each operation
    /// Name they make the SOAPAction strings. XmlSerializerFormat lets these plain classes go out
    /// by their public properties.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ConnectPoint_Reservation")]
    [XmlSerializerFormat]
    public interface ConnectPoint_Reservation
    {
        /// <summary>
        /// Name keeps the wire operation SummaryPNR despite the Async method name, and ReplyAction
        /// "*" accepts a reply with any action. The parameter name becomes the request part's
        /// element name, so renaming it changes the XML.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ConnectPoint_Reservation/SummaryPNR", ReplyAction = "*", Name = "SummaryPNR")]
        Task<ViewPNR> SummaryPNRAsync(SummaryPNR SummaryPnrRequest);

        /// <summary>
        /// Same wire rules: operation RetrievePNR, part named by the parameter.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ConnectPoint_Reservation/RetrievePNR", ReplyAction = "*", Name = "RetrievePNR")]
        Task<ViewPNR> RetrievePNRAsync(RetrievePNR RetrievePnrRequest);

        /// <summary>
        /// Same wire rules: operation CreatePNR.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ConnectPoint_Reservation/CreatePNR", ReplyAction = "*", Name = "CreatePNR")]
        Task<ViewPNR> CreatePNRAsync(CreatePNR CreatePnrRequest);

        /// <summary>
        /// Same wire rules, and the reply is again a ViewPNR.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ConnectPoint_Reservation/AssessAgencyTransactionFees", ReplyAction = "*", Name = "AssessAgencyTransactionFees")]
        Task<ViewPNR> AssessAgencyTransactionFeesAsync(AssessAgencyTransactionFees AssessAgencyTransactionFeesRequest);
    }

    public class ConnectPoint_ReservationClient : ClientBase<ConnectPoint_Reservation>, ConnectPoint_Reservation
    {
        /// <summary>
        /// The binding first goes with the address through CommonServiceUtility.ForAddress, and the
        /// channel is built on whatever binding that returns.
        /// </summary>
        public ConnectPoint_ReservationClient(Binding binding, EndpointAddress remoteAddress) : base(ObbeMex.Air.CommonServiceUtility.ForAddress(binding, remoteAddress), remoteAddress) { }

        /// <summary>
        /// Each method forwards to the channel unchanged, and faults surface through the returned
        /// task.
        /// </summary>
        public Task<ViewPNR> SummaryPNRAsync(SummaryPNR SummaryPnrRequest) => Channel.SummaryPNRAsync(SummaryPnrRequest);
        public Task<ViewPNR> RetrievePNRAsync(RetrievePNR RetrievePnrRequest) => Channel.RetrievePNRAsync(RetrievePnrRequest);
        public Task<ViewPNR> CreatePNRAsync(CreatePNR CreatePnrRequest) => Channel.CreatePNRAsync(CreatePnrRequest);
        public Task<ViewPNR> AssessAgencyTransactionFeesAsync(AssessAgencyTransactionFees AssessAgencyTransactionFeesRequest) => Channel.AssessAgencyTransactionFeesAsync(AssessAgencyTransactionFeesRequest);
    }
}
