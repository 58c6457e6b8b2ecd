/*
 * Carries the policy limits for a hotel search: a price range, rating, country and city, margin
 * values, an approval rule id and a preference. The refundable-only setting is an int here, not a
 * bool.
 */
namespace TalviNex.Hotel;

public class HotelSearchPolicyFilter
{
    public decimal FromPrice { get; set; }
    public decimal ToPrice { get; set; }
    public int Hotel_Days { get; set; }
    public int Hotel_Rating { get; set; }
    public int Hotel_RefundableOnly { get; set; }
    public string Hotel_Country { get; set; }
    public string Hotel_City { get; set; }
    public decimal Hotel_PerMarginfromlowestfare { get; set; }
    public bool Hotel_Considerinpolicylowestfare { get; set; }
    public decimal Hotel_PerMarginforRoom { get; set; }
    public int ApprovalRuleId { get; set; }
    public int Preference { get; set; }

    public HotelSearchPolicyFilter()
    {

    }



}
