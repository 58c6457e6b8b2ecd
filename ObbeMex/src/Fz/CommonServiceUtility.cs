namespace ObbeMex.Air.Fz
{
    /// <summary>FlyDubai's files name the binding helper under their own namespace.</summary>
    public class CommonServiceUtility : Air.CommonServiceUtility
    {
    }
}
