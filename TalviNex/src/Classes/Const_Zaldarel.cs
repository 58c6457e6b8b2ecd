namespace TalviNex.Classes
{
    /// <summary>
    /// Holds only the visa on/off key for Zaldarel.
    /// </summary>
    public class Const_Zaldarel
    {
        public Const_Zaldarel() { }

        public const string Zaldarel_VisaIsActive = "Zaldarel_VisaIsActive";
    }
}
