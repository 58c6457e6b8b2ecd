/*
 * Serializable set of hotel search criteria: a price range, string lists for chains, ratings,
 * preferences, suppliers and locations, policy and refund flags, and single-string fields for
 * name, location, amenities, property type, meals and a landmark position with a default radius.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Hotel;

[Serializable]
public class HotelSearchFilter
{
    public decimal FromPrice { get; set; }
    public decimal ToPrice { get; set; }
    public List<string> HotelChainList { get; set; }
    public List<string> SelectedRating { get; set; }
    public List<string> SelectedPrefered { get; set; }
    public List<string> SelectedSupplier { get; set; }
    public bool IsPreferred { get; set; }
    public bool IsInPolicy { get; set; }
    public bool IsOutPolicy { get; set; }
    
    public List<string> LocationList { get; set; }
    public string SearchHotelName { get; set; }
    public string SearchHotelLocation { get; set; }
    public bool Refundable { get; set; }
    public bool NonRefundable { get; set; }
    public string Amenities { get; set; }
    public string PropertyType { get; set; }
    public string Meals { get; set; }
    public string HotelLandmarkLatLong { get; set; }
    public int DefaultRadius { get; set; }
    public string CorporateOffice { get; set; }

    /// <summary>
    /// Leaves every list and string null and every number zero, so code reading the lists must
    /// check for null before iterating.
    /// </summary>
    public HotelSearchFilter()
    {

    }



}
