namespace TalviNex
{
    /// <summary>How a service fee is counted: once, per passenger or per passenger type.</summary>
    public enum En_ServiceFeeApplicable
    {
        Fixed,
        PerPassenger,
        PassengerType
    }
}
