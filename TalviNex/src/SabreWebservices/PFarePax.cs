namespace TalviNex.SabreWebservices
{
    /// <summary>A passenger's fare line of a price quote.</summary>
    public class PFarePax
    {
    }
}
