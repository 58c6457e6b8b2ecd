// Client of the Almenix consolidator SOAP service, written from the adapter's calls: the contract,
// the client and the message types with the members it uses. The endpoint is the setting Almenix_URL.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace ObbeMex.Air.Almenix.AlmenixWS
{
    /// <summary>
    /// Under XmlSerializerFormat, enum members are written by name, so renaming one changes what
    /// goes on the wire.
    /// </summary>
    public enum LanguageCode { EN, DE, FR, AR }

    /// <summary>
    /// The XML carries the names, but the integer values follow declaration order, so reordering
    /// changes any numeric cast to this enum.
    /// </summary>
    public enum CurrencyCode { AED, AFN, BDT, BHD, CAD, CHF, CNY, EGP, EUR, GBP, INR, IQD, JOD, KWD, LBP, LKR, NPR, OMR, PKR, QAR, RUB, SAR, TRY, UAH, USD }

    /// <summary>ISO 3166 two-letter country codes.</summary>
    public enum CountryCode { AF, AD, AE, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE, BF, BG, BH, BI, BJ, BL, BM, BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ, CA, CC, CD, CF, CG, CH, CI, CK, CL, CM, CN, CO, CR, CU, CV, CW, CX, CY, CZ, DE, DJ, DK, DM, DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR, GA, GB, GD, GE, GF, GG, GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU, ID, IE, IL, IM, IN, IO, IQ, IR, IS, IT, JE, JM, JO, JP, KE, KG, KH, KI, KM, KN, KP, KR, KW, KY, KZ, LA, LB, LC, LI, LK, LR, LS, LT, LU, LV, LY, MA, MC, MD, ME, MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ, MR, MS, MT, MU, MV, MW, MX, MY, MZ, NA, NC, NE, NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF, PG, PH, PK, PL, PM, PN, PR, PS, PT, PW, PY, QA, RE, RO, RS, RU, RW, SA, SB, SC, SD, SE, SG, SH, SI, SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF, TG, TH, TJ, TK, TL, TM, TN, TO, TR, TT, TV, TW, TZ, UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI, VN, VU, WF, WS, YE, YT, ZA, ZM, ZW }

    public enum Sex { Male, Female }

    /// <summary>
    /// These members match the NumADT, NumCHD and NumINF counts in SearchFlightParams.
    /// </summary>
    public enum PaxType { ADULT, CHILD, INFANT }

    public enum PassType { Passport, IdCard }

    /// <summary>
    /// INVOICE sits beside the card schemes; PaymentInfo carries card fields whichever code is
    /// chosen.
    /// </summary>
    public enum PaymentCode { VISA, MASTERCARD, AMEX, DINERS, INVOICE }

    /// <summary>
    /// Each direction's BookingResult in a booking reply carries one of these values.
    /// </summary>
    public enum BookingStatus { Confirmed, OnRequest, Pending, Cancelled, Failed }

    /// <summary>The PrepareBookFlights message: credentials and request in, error code and message out.</summary>
    public class PrepareBookFlights
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public LanguageCode LanguageCode { get; set; }
        public PrepareBookFlightsRequest Request { get; set; }
        /// <summary>
        /// The request message has no separate reply type; the same object comes back with
        /// ErrorCode and ErrorMessage set.
        /// </summary>
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PrepareBookFlightsRequest
    {
        public string FlightId { get; set; }
        public string ClientIP { get; set; }
        /// <summary>
        /// This is a long, matching the long fare fields of FlightDetail.
        /// </summary>
        public long ConfirmedPrice { get; set; }
        public CurrencyCode ConfirmedCurrency { get; set; }
        /// <summary>
        /// The flag is sent with the booking request as is; nothing here sets it.
        /// </summary>
        public bool ConfirmPossibleDuplicate { get; set; }
        public CustomerInfo CustomerInfo { get; set; }
        public PaymentInfo PaymentInfo { get; set; }
        /// <summary>
        /// There is one entry per traveller, and each carries its own PaxType.
        /// </summary>
        public Passenger[] PassengerInfo { get; set; }
    }

    public class CustomerInfo
    {
        public string CustomerId { get; set; }
        public Sex Sex { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Street { get; set; }
        public string HouseNo { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public CountryCode CountryCode { get; set; }
        public string PhoneCountry { get; set; }
        public string PhoneArea { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
    }

    public class PaymentInfo
    {
        public PaymentCode PaymentCode { get; set; }
        public string Holder { get; set; }
        public string Number { get; set; }
        public string CVC { get; set; }
        public string Expiry { get; set; }
        /// <summary>
        /// BillingAddress holds only a country code.
        /// </summary>
        public BillingAddress BillingAddress { get; set; }
    }

    public class BillingAddress
    {
        public CountryCode CountryCode { get; set; }
    }

    public class Passenger
    {
        public PaxType Type { get; set; }
        public Sex Sex { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Birthday is text, not DateTime, so its format is whatever the caller writes.
        /// </summary>
        public string Birthday { get; set; }
        public string BaggageCode { get; set; }
        public string PassportNumber { get; set; }
        public PassportDetails PassportDetails { get; set; }
    }

    public class PassportDetails
    {
        public PassType PassType { get; set; }
        /// <summary>
        /// These dates are strings too, unlike the DateTime fields of FlightDetail and Leg.
        /// </summary>
        public string IssueDate { get; set; }
        public string ExpiryDate { get; set; }
        public CountryCode CountryCode { get; set; }
        public string IssueCity { get; set; }
    }

    /// <summary>The SearchFlights message: credentials and search in, error code, message and the flights out.</summary>
    public class SearchFlights
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public LanguageCode LanguageCode { get; set; }
        public SearchFlightParams Request { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public SearchFlightsResponse Response { get; set; }
    }

    public class SearchFlightsResponse
    {
        public string SearchFlightId { get; set; }
        public Flight[] Flights { get; set; }
    }

    public class Flight
    {
        public string FlightId { get; set; }
        public FlightDetail Outbound { get; set; }
        /// <summary>
        /// Inbound has the same FlightDetail type as Outbound, so each direction carries its own
        /// fares, taxes and legs.
        /// </summary>
        public FlightDetail Inbound { get; set; }
    }

    /// <summary>One direction of a flight; fares and taxes are in minor units (cents).</summary>
    public class FlightDetail
    {
        public int FareId { get; set; }
        public string DepCode { get; set; }
        public string DestCode { get; set; }
        public DateTime DepDateTime { get; set; }
        public DateTime ArrDateTime { get; set; }
        /// <summary>
        /// Duration is text, not a TimeSpan.
        /// </summary>
        public string Duration { get; set; }
        public string CarCode { get; set; }
        public string FareClass { get; set; }
        /// <summary>
        /// Fares are per passenger type in minor units; for example 12550 stands for 125.50 in the
        /// currency.
        /// </summary>
        public long FareADT { get; set; }
        public long FareCHD { get; set; }
        public long FareINF { get; set; }
        /// <summary>
        /// Taxes are a single total, not split by passenger type.
        /// </summary>
        public long Taxes { get; set; }
        /// <summary>
        /// These are the individual flights that make up this direction, each with its own flight
        /// number and times.
        /// </summary>
        public Leg[] Legs { get; set; }
    }

    public class Leg
    {
        public string DepCode { get; set; }
        public string DestCode { get; set; }
        public DateTime DepDateTime { get; set; }
        public DateTime ArrDateTime { get; set; }
        public string CarCode { get; set; }
        public string FlightNo { get; set; }
    }

    /// <summary>The booking reply the itinerary refresh reads.</summary>
    public class GetBookingDetails
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public BookingDetailsResponse Response { get; set; }
    }

    public class BookingDetailsResponse
    {
        /// <summary>
        /// The booking reply repeats the search parameters, including the passenger counts.
        /// </summary>
        public SearchFlightParams SearchFlightParams { get; set; }
        public BookFlightsResult BookFlightsResult { get; set; }
        /// <summary>
        /// BookingFlightDetails has the same two-direction shape as Flight but no FlightId.
        /// </summary>
        public BookingFlightDetails FlightDetails { get; set; }
        public Passenger[] PassengerInfo { get; set; }
    }

    public class SearchFlightParams
    {
        public string DepCode { get; set; }
        public string DestCode { get; set; }
        /// <summary>
        /// Departure and return dates travel as strings.
        /// </summary>
        public string DepDate { get; set; }
        public string RetDate { get; set; }
        public int NumADT { get; set; }
        public int NumCHD { get; set; }
        public int NumINF { get; set; }
    }

    public class BookFlightsResult
    {
        public BookingResult Outbound { get; set; }
        public BookingResult Inbound { get; set; }
    }

    public class BookingResult
    {
        /// <summary>
        /// Each direction gets its own booking code and status.
        /// </summary>
        public string BookingCode { get; set; }
        public BookingStatus BookingStatus { get; set; }
    }

    public class BookingFlightDetails
    {
        public FlightDetail Outbound { get; set; }
        public FlightDetail Inbound { get; set; }
    }

    /// <summary>
    /// IsWrapped = false puts the PrepareBookFlights element straight into the SOAP body, with no
    /// extra wrapper element around it.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class PrepareBookFlightsRequest1
    {
        /// <summary>
        /// Name sets the body element to PrepareBookFlights; the reply reuses the same
        /// PrepareBookFlights type under a different element name.
        /// </summary>
        [MessageBodyMember(Name = "PrepareBookFlights", Order = 0)]
        public PrepareBookFlights SoapMessage;

        public PrepareBookFlightsRequest1() { }

        /// <summary>
        /// The caller passes the filled message here, and the channel sends it as the body.
        /// </summary>
        public PrepareBookFlightsRequest1(PrepareBookFlights SoapMessage)
        {
            this.SoapMessage = SoapMessage;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class PrepareBookFlightsResponse1
    {
        /// <summary>
        /// The reply element PrepareBookFlightsResponse deserializes into PrepareBookFlights, so
        /// ErrorCode and ErrorMessage come back on that object.
        /// </summary>
        [MessageBodyMember(Name = "PrepareBookFlightsResponse", Order = 0)]
        public PrepareBookFlights SoapMessage;
    }

    [MessageContract(IsWrapped = false)]
    public class SearchFlightsRequest1
    {
        /// <summary>
        /// The same SearchFlights type is sent here and read back in the reply, where Response
        /// holds the flights.
        /// </summary>
        [MessageBodyMember(Name = "SearchFlights", Order = 0)]
        public SearchFlights SoapMessage;

        public SearchFlightsRequest1() { }

        public SearchFlightsRequest1(SearchFlights SoapMessage)
        {
            this.SoapMessage = SoapMessage;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class SearchFlightsResponse1
    {
        [MessageBodyMember(Name = "SearchFlightsResponse", Order = 0)]
        public SearchFlights SoapMessage;
    }

    /// <summary>
    /// Each operation's Action below is this namespace followed by the operation name.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "WebServiceSoap")]
    [XmlSerializerFormat]
    public interface WebServiceSoap
    {
        /// <summary>
        /// ReplyAction "*" accepts a reply with any action header.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/PrepareBookFlights", ReplyAction = "*")]
        Task<PrepareBookFlightsResponse1> PrepareBookFlightsAsync(PrepareBookFlightsRequest1 request);

        [OperationContract(Action = "http://tempuri.org/SearchFlights", ReplyAction = "*")]
        Task<SearchFlightsResponse1> SearchFlightsAsync(SearchFlightsRequest1 request);
    }

    /// <summary>
    /// Every method forwards to the channel that ClientBase opens for the contract.
    /// </summary>
    public class WebServiceSoapClient : ClientBase<WebServiceSoap>, WebServiceSoap
    {
        /// <summary>
        /// The binding first passes through CommonServiceUtility.ForAddress with the same address,
        /// and the result is given to ClientBase.
        /// </summary>
        public WebServiceSoapClient(Binding binding, EndpointAddress remoteAddress) : base(ObbeMex.Air.CommonServiceUtility.ForAddress(binding, remoteAddress), remoteAddress) { }

        /// <summary>
        /// The channel's task is returned without awaiting, so the caller decides how to wait on
        /// it.
        /// </summary>
        public Task<PrepareBookFlightsResponse1> PrepareBookFlightsAsync(PrepareBookFlightsRequest1 request) => Channel.PrepareBookFlightsAsync(request);

        public Task<SearchFlightsResponse1> SearchFlightsAsync(SearchFlightsRequest1 request) => Channel.SearchFlightsAsync(request);
    }
}
