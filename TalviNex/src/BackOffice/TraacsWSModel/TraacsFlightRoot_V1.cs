/*
 * Shapes one air ticket record. TraacsFlightRoot_V1 pairs a StrAuthenticationKey with a single
 * FlightJsonMaster_V1, which holds the ticket, airline, passenger, agency and fare fields in one
 * flat object. Nothing is calculated here: dates, codes and classes are strings and fares are
 * doubles, so the caller sets all formatting and totals.
 */
namespace TalviNex.BackOffice.TraacsWSModel
{
public class TraacsFlightRoot_V1
{
    public StrAuthenticationKey str_authentication_key { get; set; }
    public FlightJsonMaster_V1 json_master { get; set; }
}

public class FlightJsonMaster_V1
{
    public string STR_BOOKING_DATE { get; set; }
    public string STR_TYPE { get; set; }
    public string STR_TICKET_NO { get; set; }
    public string STR_ACTION { get; set; }
    public string STR_STATUS { get; set; }
    public string STR_COST_CENTRE_CODE { get; set; }
    public string STR_DEPARTMENT_CODE { get; set; }
    public string STR_TICKET_TYPE { get; set; }
    public string STR_ACCOUNT_CODE { get; set; }
    public string STR_AIRLINE_NUMERIC_CODE { get; set; }
    public string STR_AIRLINE_CHARACTER_CODE { get; set; }
    public string STR_SUPPLIER_CODE { get; set; }
    public string STR_REPORTING_DATE { get; set; }
    public string STR_TICKET_ISSUE_DATE { get; set; }
    public string STR_PAX_NAME { get; set; }
    public string STR_ADDITIONAL_PAX { get; set; }
    public string STR_SECTOR { get; set; }
    public string CHR_TRAVELER_CLASS { get; set; }
    public string CHR_RETURN_CLASS { get; set; }
    public string STR_GDS { get; set; }
    public string STR_BOOKING_STAFF_EMAIL_ID { get; set; }
    public string STR_TICKETING_STAFF_EMAIL_ID { get; set; }
    public string STR_PNR_NO { get; set; }
    public string STR_FARE_BASIS { get; set; }
    public string STR_TRAVEL_DATE { get; set; }
    public string STR_PAX_TYPE { get; set; }
    /// <summary>
    /// Defaults to 0 when unset and is not checked against the passenger name fields.
    /// </summary>
    public int INT_NO_OF_PAX { get; set; }
    public string STR_BOOKING_AGENCY_IATA_NO { get; set; }
    public string STR_TICKETING_AGENCY_IATA_NO { get; set; }
    public string STR_BOOKING_AGENCY_OFFICE_ID { get; set; }
    public string STR_TICKETING_AGENCY_OFFICE_ID { get; set; }
    public string STR_PURCHASE_CUR_CODE { get; set; }
    public string STR_SELLING_CUR_CODE { get; set; }
    /// <summary>
    /// Fare amounts are double, so values such as 0.1 are not held exactly, and each amount
    /// defaults to 0 when unset.
    /// </summary>
    public double DBL_PURCHASE_CUR_PUBLISHED_FARE { get; set; }
    public double DBL_PURCHASE_CUR_TOTAL_MARKET_FARE { get; set; }
    public string STR_TAX_DETAILS { get; set; }
    public double DBL_PURCHASE_CUR_TOTAL_TAX { get; set; }
    public double DBL_PURCHASE_CUR_SUPPLIER_AMOUNT { get; set; }
    public double DBL_PURCHASE_CUR_SERVICE_FEE { get; set; }
    public double DBL_PURCHASE_CUR_EXTRA_EARNING { get; set; }
    public double DBL_PURCHASE_CUR_DISCOUNT { get; set; }
    public double DBL_PURCHASE_CUR_PRICE { get; set; }
    /// <summary>
    /// Input VAT is a string while the other amounts are double, so it is null when unset and is
    /// carried as text.
    /// </summary>
    public string DBL_PURCHASE_CUR_INPUT_VAT { get; set; }
}
}
