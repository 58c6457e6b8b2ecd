namespace ObbeMex.Air.VerteilNDC
{
    /// <summary>
    /// Declared with no members; it holds no retrieve logic and nothing here calls it.
    /// </summary>
    public class VerteilNDCRetrievePNR
    {
    }
}
