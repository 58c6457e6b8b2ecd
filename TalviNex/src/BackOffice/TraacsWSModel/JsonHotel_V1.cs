/*
 * Describes one hotel booking. JsonHotel is a flat set of booking, supplier, guest and money
 * fields, and its Room_Details list of RoomDetail entries repeats the stay, guest and price fields
 * for each room. Neither class computes anything: the totals on JsonHotel and the amounts on each
 * RoomDetail are set independently, so the code that fills them decides how they relate. Amounts
 * are decimal, counts are int and dates are strings, so dates are neither parsed nor validated
 * here.
 */
using System.Collections.Generic;

namespace TalviNex.BackOffice.TraacsWSModel
{
    public class JsonHotel
    {
        public string STR_TYPE { get; set; }
        public string STR_XO_NUMBER { get; set; }
        public string STR_VOUCHER_NO { get; set; }
        public string STR_ISSUE_DATE { get; set; }
        public string STR_MODE_OF_PAYMENT { get; set; }
        public string STR_SUPPLIER_CODE { get; set; }
        public string STR_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
        public string STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
        public string STR_COUNTRY { get; set; }
        public string STR_CITY { get; set; }
        public string STR_HOTEL_NAME { get; set; }
        public string STR_ROOM_TYPE { get; set; }
        public string STR_MEALS_PLAN { get; set; }
        public string STR_CHECK_IN_DATE { get; set; }
        public string STR_CHECK_OUT_DATE { get; set; }
        public string STR_SUPPLIER_CONF_NUMBER { get; set; }
        public string STR_HOTEL_CONF_NUMBER { get; set; }
        public string STR_PNR_NO { get; set; }
        public string STR_LPO_NO { get; set; }
        public string STR_TRAVELER_ID { get; set; }
        public string STR_GUESTS { get; set; }
        public string STR_ADDITIONAL_GUESTS { get; set; }
        /// <summary>
        /// Counts default to 0 when unset, so a zero here cannot be told apart from a value that
        /// was never filled in.
        /// </summary>
        public int INT_NO_OF_ROOMS { get; set; }
        public int INT_NO_OF_NIGHTS { get; set; }
        public string STR_STAFF { get; set; }
        public string STR_STAFF_EMAIL_ID { get; set; }
        public string STR_CUSTOMER_REF_NO { get; set; }
        public string STR_CUSTOMER_EMP_NO { get; set; }
        public string STR_ORIGIN_COUNTRY { get; set; }
        public string STR_REMARKS { get; set; }
        public string STR_COMMISSION_COLLECTOR_ACCOUNT_CODE { get; set; }
        public string STR_BOOKING_DETAILS { get; set; }
        public string STR_PRODUCT { get; set; }
        /// <summary>
        /// As a decimal this rate defaults to 0 rather than 1 when unset, so any conversion that
        /// multiplies by it gives 0 unless the rate is filled.
        /// </summary>
        public decimal DBL_PURCHASE_ROE { get; set; }
        public string STR_PURCHASE_CUR_CODE { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_FARE { get; set; }
        /// <summary>
        /// This amount is a string while the totals around it are decimal, so it is carried as text
        /// and any arithmetic on it needs a parse first.
        /// </summary>
        public string DBL_PURCHASE_CUR_TOTAL_MARKET_FARE_CREDIT_CARD { get; set; }
        public string STR_TAX_DETAILS { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_TAX { get; set; }
        public decimal DBL_PURCHASE_CUR_TOTAL_TAX_CREDIT_CARD { get; set; }
        public decimal DBL_PURCHASE_CUR_SUP_COMMISION { get; set; }
        public decimal DBL_PURCHASE_CUR_SUPPLIER_FEE { get; set; }
        public decimal DBL_PURCHASE_CUR_SUPPLIER_AMOUNT { get; set; }
        public decimal DBL_SELLING_CUR_SERVICE_FEE { get; set; }
        public decimal DBL_SELLING_CUR_EXTRA_EARNING { get; set; }
        public decimal DBL_SELLING_CUR_PAYBACK_AMOUNT { get; set; }
        public string STR_PAYBACK_ACCOUNT_CODE { get; set; }
        public decimal DBL_SELLING_CUR_CC_CHARGES { get; set; }
        public decimal DBL_SELLING_CUR_DISCOUNT { get; set; }
        public decimal DBL_SELLING_CUR_PRICE { get; set; }
        public decimal DBL_PURCHASE_CUR_INPUT_VAT { get; set; }
        public decimal DBL_SELLING_CUR_OUTPUT_VAT { get; set; }
        /// <summary>
        /// Null until assigned, because the class does not create the list.
        /// </summary>
        public List<RoomDetail> Room_Details { get; set; }
    }
    public class RoomDetail
    {
        public string STR_CHECK_IN_DATE { get; set; }
        public string STR_CHECK_OUT_DATE { get; set; }
        public int INT_NO_OF_ROOMS { get; set; }
        public int INT_NO_OF_NIGHTS { get; set; }
        public string STR_MEALS_PLAN { get; set; }
        public string STR_TRAVELER_ID { get; set; }
        public string STR_GUESTS { get; set; }
        public string STR_ADDITIONAL_GUESTS { get; set; }
        public string STR_ROOM_TYPE { get; set; }
        /// <summary>
        /// Adult and child counts are separate ints that default to 0, and nothing checks them
        /// against the guest strings.
        /// </summary>
        public int INT_ADULT { get; set; }
        public int INT_CHILD { get; set; }
        public decimal DBL_PURCHASE_CUR_SUP_COMMISION { get; set; }
        public decimal DBL_PURCHASE_CUR_SUPPLIER_AMOUNT { get; set; }
        public decimal DBL_SELLING_CUR_EXTRA_EARNING { get; set; }
        public decimal DBL_SELLING_CUR_PAYBACK_AMOUNT { get; set; }
        public decimal DBL_SELLING_CUR_CC_CHARGES { get; set; }
        public decimal DBL_SELLING_CUR_DISCOUNT { get; set; }
        /// <summary>
        /// Per-night figures sit next to INT_NO_OF_NIGHTS and INT_NO_OF_ROOMS, but no member
        /// derives a total from them, and DBL_SELLING_CUR_PRICE is set on its own.
        /// </summary>
        public decimal DBL_PURCHASE_CUR_RATE_PER_NIGHT { get; set; }
        public decimal DBL_PURCHASE_CUR_TAX_PER_NIGHT { get; set; }
        public decimal DBL_SELLING_CUR_SERVICE_FEE { get; set; }
        public decimal DBL_SELLING_CUR_PRICE { get; set; }
    }
}
