/*
 * Plain data classes shape one request to an external back-office service and its reply.
 * TraacsRoot bundles credentials, one master record, and lists of ticket and hotel lines, and
 * TraacsResponse carries the outcome back. None of the types holds logic, so every value,
 * including totals, must already be worked out by whoever fills them. Property names are upper
 * snake case and are used unchanged, so a serializer that writes property names as keys emits
 * exactly these spellings, and renaming a member changes those keys.
 */
using System.Collections.Generic;

namespace TalviNex.BackOffice.TraacsWSModel
{
    /// <summary>
    /// Top-level payload whose four members are independent; nothing here creates or checks them,
    /// so any member left unset stays null.
    /// </summary>
    public class TraacsRoot
    {
        /// <summary>
        /// Credentials sit inside the same object as the business data, so logging or dumping a
        /// whole TraacsRoot also exposes the user name and password.
        /// </summary>
        public StrAuthenticationKey str_authentication_key { get; set; }
        public JsonMaster json_master { get; set; }
        public List<JsonTicket> json_Ticket { get; set; }
        public List<JsonHotel> json_hotel { get; set; }

    }
    /// <summary>
    /// Header record for the document. Dates such as STR_INVOICE_DATE and STR_CHEQUE_DATE are plain
    /// strings, so no date format is enforced here and the caller must supply whatever format the
    /// receiver expects.
    /// </summary>
    public class JsonMaster
    {
        public string STR_DOCUMENT_NO { get; set; }
        public string STR_ACTION { get; set; }
        public string STR_INVOICE_DATE { get; set; }
        public string STR_COST_CENTRE_CODE { get; set; }
        public string STR_DEPARTMENT_CODE { get; set; }
        public string STR_AGAINST_DOC_NO { get; set; }
        public string STR_FILE_NUMBER { get; set; }
        public string STR_REFERENCE { get; set; }
        public string STR_ACCOUNT_CODE { get; set; }
        public string STR_SUB_CUSTOMER_CODE { get; set; }
        public string STR_SALES_MAN_CODE { get; set; }
        public string STR_NARRATION { get; set; }
        public string STR_INVOICE_FOOT_NOTE { get; set; }
        /// <summary>
        /// A non-nullable decimal, so when it is never assigned it holds 0 rather than null.
        /// </summary>
        public decimal DBL_SELLING_ROE { get; set; }
        public string STR_SELLING_CUR_CODE { get; set; }
        public string STR_CORP_CLIENT_CODE { get; set; }
        public string STR_DEPOSITORS_NAME { get; set; }
        public string STR_CHEQUE_NO { get; set; }
        public string STR_CHEQUE_DATE { get; set; }
        public string STR_BANK_NAME { get; set; }
        public string STR_NAME_OF_CHEQUE { get; set; }
        public string STR_ID_NO { get; set; }
        public string STR_CC_NO { get; set; }
        public string STR_PAY_ID { get; set; }
        /// <summary>
        /// Typed int despite the DBL prefix, so only whole amounts fit; assigning a decimal needs
        /// an explicit cast, which truncates, so 12.75 becomes 12.
        /// </summary>
        public int DBL_COUPON_DISCOUNT { get; set; }
        public string STR_POS_ID { get; set; }
        public string STR_ADVANCE_RECEIPT_NO { get; set; }


    }
    /// <summary>
    /// One ticket line. Amounts are grouped by the DBL_PURCHASE_CUR and DBL_SELLING_CUR prefixes,
    /// and nothing here relates one group to the other or computes any total.
    /// </summary>
    public class JsonTicket
    {
        public string STR_TYPE { get; set; }
        public string STR_AIRLINE_REF_NO { get; set; }
        public string STR_XO_NUMBER { get; set; }
        public string STR_TICKET_NO { get; set; }
        public string STR_AIRLINE_CHARACTER_CODE { get; set; }
        public string STR_AIRLINE_NUMERIC_CODE { get; set; }
        public string STR_AIRLINE_NAME { get; set; }
        public string STR_SUPPLIER_CODE { get; set; }
        public string STR_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
        public string STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
        public string STR_TICKET_ISSUE_DATE { get; set; }
        public string STR_REPORTING_DATE { get; set; }
        public string STR_TICKET_TYPE { get; set; }
        public string STR_TRAVELER_ID { get; set; }
        public string STR_PAX_NAME { get; set; }
        public string STR_ADDITIONAL_PAX { get; set; }
        public string STR_SECTOR { get; set; }
        public string CHR_TRAVELER_CLASS { get; set; }
        public string CHR_RETURN_CLASS { get; set; }
        public string STR_REGION_CODE { get; set; }
        public string STR_LPO_NO { get; set; }
        public string STR_CUSTOMER_REF_NO { get; set; }
        public string STR_CUSTOMER_EMP_NO { get; set; }
        public string STR_BOOKING_STAFF_CODE { get; set; }
        public string STR_BOOKING_STAFF_CHARACTER_CODE { get; set; }
        public string STR_BOOKING_STAFF_EMAIL_ID { get; set; }
        public string STR_TICKETING_STAFF_CODE { get; set; }
        public string STR_TICKETING_STAFF_CHARACTER_CODE { get; set; }
        public string STR_TICKETING_STAFF_EMAIL_ID { get; set; }
        public string STR_BOOKING_AGENCY_IATA_NO { get; set; }
        public string STR_TICKETING_AGENCY_IATA_NO { get; set; }
        public string STR_BOOKING_AGENCY_OFFICE_ID { get; set; }
        public string STR_TICKETING_AGENCY_OFFICE_ID { get; set; }
        public string STR_PNR_FIRST_OWNER_OFFICE_ID { get; set; }
        public string STR_PNR_CURRENT_OWNER_OFFICE_ID { get; set; }
        public string STR_GDS { get; set; }
        public string STR_TOUR_CODE { get; set; }
        public string STR_FARE_BASIS { get; set; }
        public string STR_PNR_NO { get; set; }
        public string STR_AIRLINE_PNR { get; set; }
        public int INT_NO_OF_PAX { get; set; }
        public string STR_PAX_TYPE { get; set; }
        public string STR_LAST_CONJ_TICKET { get; set; }
        public string STR_ORIGINAL_ISSUE { get; set; }
        public string STR_TRAVEL_DATE { get; set; }
        public string STR_RETURN_DATE { get; set; }
        public string STR_TICKET_REMARK { get; set; }
        public decimal DBL_PURCHASE_ROE { get; set; }
        public string STR_PURCHASE_CUR_CODE { get; set; }
        public decimal DBL_PURCHASE_CUR_PUBLISHED_FARE { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_MARKET_FARE { get; set; }
        /// <summary>
        /// Although prefixed DBL, this member is a string, as are
        /// DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD, DBL_SELLING_CUR_PAYBACK_AMOUNT and
        /// DBL_SELLING_CUR_CREDIT_CARD_CHARGES. These members may be null or hold any text, and
        /// they cannot be added to the decimal amounts without parsing.
        /// </summary>
        public string DBL_PURCHASE_CUR_TOTAL_MARKET_FARE_CREDIT_CARD { get; set; }
        public string STR_TAX_DETAILS { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_TAX { get; set; }
        public string DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD { get; set; }
        /// <summary>
        /// Held as int, so a fractional commission cannot be stored.
        /// </summary>
        public int DBL_PURCHASE_CUR_STD_COMMISION { get; set; }
        public decimal DBL_PURCHASE_CUR_INPUT_VAT { get; set; }
        public decimal DBL_PURCHASE_CUR_SUPPLIER_AMOUNT { get; set; }
        public decimal DBL_SELLING_CUR_SERVICE_FEE { get; set; }
        public decimal DBL_SELLING_CUR_EXTRA_EARNING { get; set; }
        public string DBL_SELLING_CUR_PAYBACK_AMOUNT { get; set; }
        public string STR_PAYBACK_ACCOUNT_CODE { get; set; }
        /// <summary>
        /// Nullable, so unlike the other selling amounts it can stay null instead of 0 when unset.
        /// It sits beside the string DBL_SELLING_CUR_CREDIT_CARD_CHARGES, and nothing here keeps
        /// the two in step.
        /// </summary>
        public decimal? DBL_SELLING_CUR_CC_CHARGES { get; set; }
        public string DBL_SELLING_CUR_CREDIT_CARD_CHARGES { get; set; }
        public decimal DBL_SELLING_CUR_DISCOUNT { get; set; }
        public decimal DBL_SELLING_CUR_PRICE { get; set; }
        public decimal DBL_SELLING_CUR_OUTPUT_VAT { get; set; }

    }
    public class StrAuthenticationKey
    {
        public string STR_AUTHENTICATION { get; set; }
        public string STR_USER_NAME { get; set; }
        public string STR_PASSWORD { get; set; }

    }
    /// <summary>
    /// Reply model. STATUS is a plain bool, so an unset value reads as false, and the string
    /// members stay null unless they are filled from the reply.
    /// </summary>
    public class TraacsResponse
    {
        public string NO { get; set; }
        public string SUPP_CODE { get; set; }
        public bool STATUS { get; set; }
        public string MESSAGE { get; set; }
        public string REFERENCE_KEY { get; set; }

    }
}
