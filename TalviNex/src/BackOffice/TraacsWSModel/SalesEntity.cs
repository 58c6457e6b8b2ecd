/*
 * Groups the request shapes for voiding a ticket, refunding a ticket and refunding a hotel
 * booking. Each root class pairs a StrAuthenticationKey with a json_master payload. The hotel
 * refund root also has json_details, whose room_details list carries Hotel_Refund_RoomDetail
 * entries. The classes hold only data, so the caller fills the master and details and attaches the
 * key. Amount fields mix double, decimal and string types, and this changes each field's default
 * value.
 */
using System.Collections.Generic;

namespace TalviNex.BackOffice.TraacsWSModel
{
    public class Void_JsonMaster
    {
        /// <summary>
        /// The ticket number is the only payload field for a void, so a null or empty value leaves
        /// the request with nothing that identifies the ticket.
        /// </summary>
        public string STR_TICKET_NO { get; set; }
    }
    public class Void_TicketRoot
    {
        /// <summary>
        /// Declared before json_master here but after it in RefundTicket_Root_V1, so a serialiser
        /// that follows declaration order writes the two members in different orders.
        /// </summary>
        public StrAuthenticationKey str_authentication_key { get; set; }
        public Void_JsonMaster json_master { get; set; }
    }
    public class RefundTicket_JsonMaster_V1
    {
        public string STR_ACTION { get; set; }
        public string STR_SECTOR { get; set; }
        public string STR_TICKET_NO { get; set; }
        public string STR_STAFF_EMAIL { get; set; }
        public string STR_TAX_DETAILS { get; set; }
        public string STR_STAFF_NUM_CODE { get; set; }
        public string STR_STAFF_CHAR_CODE { get; set; }
        public string STR_TICKET_REFUND_DATE { get; set; }
        /// <summary>
        /// These two amounts are double while the other refund amounts are decimal, so a value such
        /// as 0.1 is not held exactly in binary floating point.
        /// </summary>
        public double DBL_PURCHASE_CUR_DISCOUNT { get; set; }
        public double DBL_PURCHASE_CUR_INPUT_VAT { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_TAX { get; set; }
        public decimal DBL_PURCHASE_CUR_CC_CHARGES { get; set; }
        public decimal DBL_PURCHASE_CUR_OUTPUT_VAT { get; set; }
        public decimal DBL_PURCHASE_CUR_SERVICE_FEE { get; set; }
        public decimal DBL_PURCHASE_CUR_AGENCY_CHARGE { get; set; }
        public decimal DBL_PURCHASE_CUR_EXTRA_EARNING { get; set; }
        public decimal DBL_PURCHASE_CUR_STD_COMMISION { get; set; }
        public decimal DBL_PURCHASE_CUR_PAYBACK_AMOUNT { get; set; }
        public decimal DBL_PURCHASE_CUR_PUBLISHED_FARE { get; set; }
        public decimal DBL_PURCHASE_CUR_SUPPLIER_CHARGE { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_MARKET_FARE { get; set; }
        public decimal DBL_PURCHASE_CUR_CREDIT_CARD_CHARGES { get; set; }
        /// <summary>
        /// These three credit-card amounts are strings, so they are null when unset rather than 0
        /// and hold whatever text the caller formats.
        /// </summary>
        public string DBL_PURCHASE_CUR_SUPPLIER_CHARGE_CARD { get; set; }
        public string DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD { get; set; }
        public string DBL_PURCHASE_CUR_TOTAL_MARKET_FARE_CREDIT_CARD { get; set; }
        public decimal DBL_PURCHASE_CUR_CLIENT_NET { get; set; }
    }
    public class RefundTicket_Root_V1
    {
        public RefundTicket_JsonMaster_V1 json_master { get; set; }
        public StrAuthenticationKey str_authentication_key { get; set; }
    }
    //traacs hotel refund
    public class Hotel_Refund_JsonDetails
    {
        /// <summary>
        /// Null until assigned. Every amount field below is a string, so this class applies no
        /// number formatting or rounding.
        /// </summary>
        public List<Hotel_Refund_RoomDetail> room_details { get; set; }
        public string DBL_PURCHASE_CUR_TOTAL_FARE { get; set; }
        public string DBL_PURCHASE_CUR_TOTAL_TAX { get; set; }
        public string DBL_PURCHASE_CUR_SUP_COMMISSION { get; set; }
        public string DBL_PURCHASE_CUR_EXTRA_EARNING { get; set; }
        public string DBL_PURCHASE_CUR_SUPPLIER_AMOUNT { get; set; }
        public string DBL_PURCHASE_CUR_PAYBACK_AMOUNT { get; set; }
        public string DBL_PURCHASE_CUR_CC_CHARGES { get; set; }
        public string DBL_PURCHASE_CUR_SERVICE_FEE { get; set; }
        public string DBL_PURCHASE_CUR_DISCOUNT { get; set; }
        public string DBL_PURCHASE_CUR_OUTPUT_VAT { get; set; }
        public string DBL_PURCHASE_CUR_INPUT_VAT { get; set; }
        public string DBL_PURCHASE_CUR_AGENCY_CHARGE { get; set; }
        public string DBL_PURCHASE_CUR_CLIENT_NET { get; set; }
    }
    /// <summary>
    /// Every field except INT_PAX_COUNT is a string, so dates such as STR_REFUND_DATE and
    /// STR_LPO_DATE are passed as unparsed text.
    /// </summary>
    public class Hotel_Refund_JsonMaster
    {
        public string STR_STAFF { get; set; }
        public string STR_VOUCHER_NO { get; set; }
        public string STR_FILE_NUMBER { get; set; }
        public string STR_ACTION { get; set; }
        public string STR_STATUS { get; set; }
        /// <summary>
        /// STR_REFUND_STATUS, STR_STATUS and STR_ACTION are free strings, and no set of allowed
        /// values is enforced here.
        /// </summary>
        public string STR_REFUND_STATUS { get; set; }
        public string STR_REFUND_DATE { get; set; }
        public string STR_COST_CENTRE_CODE { get; set; }
        public string STR_DEPARTMENT_CODE { get; set; }
        public string STR_SUPPLIER_CODE { get; set; }
        public string STR_ACCOUNT_CODE { get; set; }
        public string STR_SERVICE { get; set; }
        public string STR_SUB_CUSTOMER_CODE { get; set; }
        public string STR_MODE_OF_PAYMENT { get; set; }
        public string STR_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
        public string STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
        public string STR_COUNTRY { get; set; }
        public string STR_CITY { get; set; }
        public string STR_HOTEL_NAME { get; set; }
        public string STR_MEALS_PLAN { get; set; }
        /// <summary>
        /// STR_REFUND_STAFF_EMAIL_ID and STR_STAFF_EMAIL_ID are independent fields, and setting one
        /// does not fill the other.
        /// </summary>
        public string STR_REFUND_STAFF_EMAIL_ID { get; set; }
        public string STR_STAFF_EMAIL_ID { get; set; }
        public string STR_TRAVELER_ID { get; set; }
        public string STR_GUESTS { get; set; }
        public string STR_PAX_NAME { get; set; }
        public string STR_ADDITIONAL_GUESTS { get; set; }
        public string STR_SUPPLIER_CONF_NUMBER { get; set; }
        public string STR_HOTEL_CONF_NUMBER { get; set; }
        public string STR_ORIGIN_COUNTRY { get; set; }
        public string STR_REMARKS { get; set; }
        public string STR_PAYBACK_ACCOUNT_CODE { get; set; }
        public string STR_BOOKING_DETAILS { get; set; }
        public string STR_ROOM_TYPE { get; set; }
        public string STR_PNR_NO { get; set; }
        public string STR_LPO_NO { get; set; }
        public string STR_LPO_DATE { get; set; }
        public string STR_CUSTOMER_REF_NO { get; set; }
        public string STR_CUSTOMER_EMP_NO { get; set; }
        public string STR_GDS { get; set; }
        /// <summary>
        /// Defaults to 0 when unset and is not checked against the adult and child counts of the
        /// rooms.
        /// </summary>
        public int INT_PAX_COUNT { get; set; }
        public string STR_PURCHASE_CUR_CODE { get; set; }
        public string STR_SELLING_CUR_CODE { get; set; }
    }
    public class Hotel_Refund_RoomDetail
    {
        public string STR_ROOM_TYPE { get; set; }
        public int INT_NO_OF_ROOMS { get; set; }
        public string STR_CHECK_IN_DATE { get; set; }
        public string STR_CHECK_OUT_DATE { get; set; }
        /// <summary>
        /// Nights is a string while rooms, adults and children are ints, so an unset nights value
        /// is null but an unset room count is 0.
        /// </summary>
        public string INT_NO_OF_NIGHTS { get; set; }
        public int INT_ADULT { get; set; }
        public int INT_CHILD { get; set; }
        public string STR_MEALS_PLAN { get; set; }
    }
    public class Hotel_Refund_Root
    {
        public StrAuthenticationKey str_authentication_key { get; set; }
        public Hotel_Refund_JsonMaster json_master { get; set; }
        public Hotel_Refund_JsonDetails json_details { get; set; }
    }
}
