/*
 * Wraps one required Result string, which null! leaves null until assigned.
 */
namespace MELTAFEN.Models;

public partial class Usp_CrossSale_CountryResult
{
    public string Result { get; set; } = null!;
}
