// Client of the IBOSS back-office flight-billing SOAP service (WCATIService), written from its caller
// (VALDEDOR.Air.AirBookingsBL.BackOfficeRS_Billingnew): the contract, the client and the message types
// with the members it uses. The endpoint is the caller's setting BackOffice_CreditLimitURL.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ObbeMex.IBOSS
{
    /// <summary>One flight sector of a billed ticket.</summary>
    public class ProcessBillingSectorDetailsRequest
    {
        /// <summary>
        /// With XmlSerializerFormat on the contract, element names on the wire are these property
        /// names, so renaming a property changes the XML the service receives.
        /// </summary>
        public string AirlineCarrierCode { get; set; }
        public string ClassOfTravel { get; set; }
        public string FlightNr { get; set; }
        public string Sector { get; set; }
        /// <summary>
        /// DateTime is a value type and has no Specified flag, so it is always written; a date that
        /// was never set goes out as DateTime.MinValue instead of being left out.
        /// </summary>
        public DateTime SectorTravelDate { get; set; }
        public string TicketNo { get; set; }
        public string TransactionID { get; set; }
    }

    /// <summary>One billed ticket (one passenger) with its fare, taxes, fees and sectors.</summary>
    public class ProcessBillingDetailsRequest
    {
        /// <summary>
        /// XmlSerializer leaves a null array out of the XML and writes an empty array as an empty
        /// element.
        /// </summary>
        public ProcessBillingSectorDetailsRequest[] AirTicketSectorDetails { get; set; }
        public string AirlineCode { get; set; }
        /// <summary>
        /// Decimal amounts, like the dates, are always sent, and an amount that was never set goes
        /// out as 0.
        /// </summary>
        public decimal AirtktStfOnTaxAmnt { get; set; }
        public decimal BasicFare { get; set; }
        public string ClassOfTravel { get; set; }
        public string CrsCode { get; set; }
        public string DepartureFrom { get; set; }
        public string Destination { get; set; }
        public decimal DiscPaidAmt { get; set; }
        public string DiscPaidMethod { get; set; }
        public decimal DiscPaidValue { get; set; }
        public string FareBasisCode { get; set; }
        public string IncPaidMethod { get; set; }
        public decimal IncPaidValue { get; set; }
        public DateTime IssueDate { get; set; }
        public decimal MarkUpCollected { get; set; }
        public decimal NetClientCommPaidAmt { get; set; }
        public decimal NetSupplierCommRcvdAmt { get; set; }
        public decimal OtherTax { get; set; }
        public string PNR { get; set; }
        public string PaxName { get; set; }
        public string PaxTitle { get; set; }
        public string PaxType { get; set; }
        public string PayType { get; set; }
        public decimal PlbPaidAmt { get; set; }
        public string PlbPaidMethod { get; set; }
        public decimal PlbPaidValue { get; set; }
        public DateTime ReturnDate { get; set; }
        public string SectorType { get; set; }
        public decimal ServChgsPayable { get; set; }
        public decimal StdCommAmt { get; set; }
        public string StockType { get; set; }
        public string SupplierCode { get; set; }
        public decimal SupplierIncAmt { get; set; }
        public string SupplierIncCalcMethod { get; set; }
        public decimal SupplierIncValue { get; set; }
        public decimal SupplierPlbAmt { get; set; }
        public string SupplierPlbCalcMethod { get; set; }
        public decimal SupplierPlbValue { get; set; }
        public string SupplierStdCommCalcMethod { get; set; }
        public decimal SupplierStdCommValue { get; set; }
        public string TicketCardCode { get; set; }
        public string TicketNo { get; set; }
        public string TicketType { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TransFeeCollected { get; set; }
        public string TransactionID { get; set; }
        public DateTime TravelDate { get; set; }
        public decimal YQTax { get; set; }
    }

    /// <summary>The billing of one booking: the client, currencies and its tickets.</summary>
    public class FlightBillingRequest
    {
        public decimal AirInvClientAmountQuoted { get; set; }
        public decimal AirInvSupplierAmountQuoted { get; set; }
        public string ApprovedUser1 { get; set; }
        public string ApprovedUser2 { get; set; }
        /// <summary>
        /// BranchID, EmpId and FinYearID are ints, so each is sent as 0 when not set.
        /// </summary>
        public int BranchID { get; set; }
        public string ClientCode { get; set; }
        public string ClientROECurrencyCode { get; set; }
        public decimal ClientROECurrencyRate { get; set; }
        public string DeptCode { get; set; }
        public int EmpId { get; set; }
        public int FinYearID { get; set; }
        public string LPONo { get; set; }
        public string Reference { get; set; }
        public string Remark1 { get; set; }
        public string Remark2 { get; set; }
        public string Remark3 { get; set; }
        public string Remark4 { get; set; }
        public string Remark5 { get; set; }
        public string Remarks { get; set; }
        public string SalesRepCode { get; set; }
        public string SectorType { get; set; }
        public string SupplierROECurrencyCode { get; set; }
        public decimal SupplierROECurrencyRate { get; set; }
        public ProcessBillingDetailsRequest[] TicketDetails { get; set; }
        public string TransType { get; set; }
        public DateTime TransactionDate { get; set; }
        public string TransactionID { get; set; }
    }

    /// <summary>The service's answer: TransCode "222" is a booked bill.</summary>
    public class FlightBillingResponse
    {
        /// <summary>
        /// When a reply is read, an element missing from it leaves the matching property null, so
        /// TransCode can be null as well as some other code.
        /// </summary>
        public string TransCode { get; set; }
        public string TransRemarks { get; set; }
        public string TransStatus { get; set; }
    }

    /// <summary>
    /// Namespace and Name give the contract its identity on the wire and must match the service.
    /// XmlSerializerFormat makes WCF serialize the message types above with XmlSerializer.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IWCATIService")]
    [XmlSerializerFormat]
    public interface IWCATIService
    {
        /// <summary>
        /// Action is the SOAP action sent with the request, and ReplyAction "*" accepts a reply
        /// carrying any action.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWCATIService/ProcessGetFlightBilling", ReplyAction = "*", Name = "ProcessGetFlightBilling")]
        FlightBillingResponse ProcessGetFlightBilling(FlightBillingRequest request);
    }

    public class WCATIServiceClient : ClientBase<IWCATIService>, IWCATIService
    {
        /// <summary>
        /// The binding handed to ClientBase is whatever CommonServiceUtility.ForAddress returns for
        /// this binding and address, not the argument itself. The address is passed on as given.
        /// </summary>
        public WCATIServiceClient(Binding binding, EndpointAddress remoteAddress) : base(ObbeMex.Air.CommonServiceUtility.ForAddress(binding, remoteAddress), remoteAddress) { }

        /// <summary>
        /// This is a synchronous call on the channel ClientBase creates. A SOAP fault or transport
        /// error surfaces as an exception, and the caller owns closing the client.
        /// </summary>
        public FlightBillingResponse ProcessGetFlightBilling(FlightBillingRequest request) => Channel.ProcessGetFlightBilling(request);
    }
}
