using TalviNex;

namespace ZendeFen.Controllers;

public partial class HotelApiController
{
    /// <summary>
    /// A supplier's stored name as the hotel results name it (their ServiceType, an En_Provider
    /// name): matched ignoring case, spaces, '-' and '_'; a name that matches none is kept.
    /// </summary>
    private static string SupplierNameCorrection(string SupplierName)
    {
        string key = (SupplierName ?? "").Replace(" ", "").Replace("-", "").Replace("_", "");
        foreach (string provider in Enum.GetNames(typeof(En_Provider)))
        {
            if (string.Equals(provider.Replace("_", ""), key, StringComparison.OrdinalIgnoreCase))
            {
                return provider;
            }
        }
        return SupplierName;
    }
}
