/*
 * Models a hotel voucher. TraacsHotelRoot_V1 joins a StrAuthenticationKey, one HotelJsonMaster_V1
 * header and a json_details list of HotelJsonDetail_V1 entries. Unlike JsonHotel, every count and
 * amount here is a string, so the caller formats the numbers before assigning them, and nothing
 * validates or sums them. Exchange rates sit on the master, while per-night rates and cost amounts
 * sit on each detail.
 */
using System.Collections.Generic;

namespace TalviNex.BackOffice.TraacsWSModel
{
public class TraacsHotelRoot_V1
{
    public StrAuthenticationKey str_authentication_key { get; set; }
    public HotelJsonMaster_V1 json_master { get; set; }
    /// <summary>
    /// Null until assigned, because the class does not create the list.
    /// </summary>
    public List<HotelJsonDetail_V1> json_details { get; set; }
}

public class HotelJsonDetail_V1
{
    public string STR_ROOM_TYPE { get; set; }
    /// <summary>
    /// Room, night, adult and child counts are strings, so an unset count is null rather than 0,
    /// and a value such as 2 must be assigned as the text "2".
    /// </summary>
    public string INT_NO_OF_ROOMS { get; set; }
    public string STR_CHECK_IN_DATE { get; set; }
    public string STR_CHECK_OUT_DATE { get; set; }
    public string INT_NO_OF_NIGHTS { get; set; }
    public string STR_TRAVELER_ID { get; set; }
    public string STR_GUESTS { get; set; }
    public string INT_ADULT { get; set; }
    public string INT_CHILD { get; set; }
    public string STR_MEALS_PLAN { get; set; }
    public string DBL_PURCHASE_CUR_RATE_PER_NIGHT { get; set; }
    public string DBL_PURCHASE_CUR_TAX_PER_NIGHT { get; set; }
    public string DBL_PURCHASE_CUR_SUP_COMMISION { get; set; }
    public string DBL_PURCHASE_CUR_SUPPLIER_FEE { get; set; }
    public string DBL_PURCHASE_CUR_SUPPLIER_CHARGE { get; set; }
    public string DBL_PURCHASE_CUR_SUPPLIER_AMOUNT { get; set; }
    public string DBL_PURCHASE_CUR_AGENCY_CHARGE { get; set; }
    public string DBL_PURCHASE_CUR_INPUT_VAT { get; set; }
    public string DBL_PURCHASE_CUR_SERVICE_FEE { get; set; }
    public string DBL_PURCHASE_CUR_EXTRA_EARNING { get; set; }
    public string DBL_PURCHASE_CUR_PAYBACK_AMOUNT { get; set; }
    public string DBL_PURCHASE_CUR_CC_CHARGES { get; set; }
    public string DBL_PURCHASE_CUR_DISCOUNT { get; set; }
    public string DBL_PURCHASE_CUR_OUTPUT_VAT { get; set; }
    /// <summary>
    /// The only detail member named for the selling currency. All other detail amounts carry the
    /// PURCHASE_CUR prefix.
    /// </summary>
    public string DBL_SELLING_CUR_PRICE { get; set; }
}

public class HotelJsonMaster_V1
{
    public string STR_VOUCHER_NO { get; set; }
    public string STR_ACTION { get; set; }
    public string STR_STATUS { get; set; }
    public string STR_FILE_NUMBER { get; set; }
    public string STR_ISSUE_DATE { get; set; }
    public string STR_COST_CENTRE_CODE { get; set; }
    public string STR_DEPARTMENT_CODE { get; set; }
    public string STR_SUPPLIER_CODE { get; set; }
    public string STR_ACCOUNT_CODE { get; set; }
    public string STR_SUB_CUSTOMER_CODE { get; set; }
    public string STR_MODE_OF_PAYMENT { get; set; }
    public string STR_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
    public string STR_CUSTOMER_CORP_CREDIT_CARD_ACCOUNT_CODE { get; set; }
    public string STR_COUNTRY { get; set; }
    public string STR_CITY { get; set; }
    public string STR_HOTEL_NAME { get; set; }
    public string STR_MEALS_PLAN { get; set; }
    public string STR_STAFF { get; set; }
    public string STR_STAFF_EMAIL_ID { get; set; }
    public string STR_TRAVELER_ID { get; set; }
    public string STR_GUESTS { get; set; }
    public string STR_ADDITIONAL_GUESTS { get; set; }
    public string STR_SUPPLIER_CONF_NUMBER { get; set; }
    public string STR_HOTEL_CONF_NUMBER { get; set; }
    public string STR_ORIGIN_COUNTRY { get; set; }
    public string STR_REMARKS { get; set; }
    public string DBL_SELLING_CUR_PAYBACK_AMOUNT { get; set; }
    public string STR_PAYBACK_ACCOUNT_CODE { get; set; }
    public string STR_BOOKING_DETAILS { get; set; }
    public string STR_ROOM_TYPE { get; set; }
    public string STR_PNR_NO { get; set; }
    public string STR_LPO_NO { get; set; }
    public string STR_CUSTOMER_REF_NO { get; set; }
    public string STR_CUSTOMER_EMP_NO { get; set; }
    /// <summary>
    /// Both exchange rates are strings, so a missing rate is null and must be parsed before it is
    /// used in any conversion.
    /// </summary>
    public string DBL_PURCHASE_ROE { get; set; }
    public string STR_PURCHASE_CUR_CODE { get; set; }
    public string DBL_SELLING_ROE { get; set; }
    public string STR_SELLING_CUR_CODE { get; set; }
    /// <summary>
    /// A list of object, so entries of any shape can be added and nothing here fixes their
    /// structure. It stays null until assigned.
    /// </summary>
    public List<object> STR_MULTIPLE_PAYBACK { get; set; }
}
}
