namespace TalviNex
{
    /// <summary>
    /// The site a resource text is looked up for (the UI type Resources.GetResourceString takes).
    /// </summary>
    public enum UIType
    {
        B2C
    }
}
