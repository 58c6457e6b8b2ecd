/*
 * Twelve list kinds 0 to 11; AirFareClass (5) and FareClass (10) are separate members.
 */
namespace TalviNex
{
    public enum En_CommonListType
    {
        NameTitle, WindowPreference, CarClass, CarType, CarTransmission,
        AirFareClass, AirFareBasis, 
        Services, 
        TransactionType, 
        EmdType,
        FareClass,
        Air_RBD
    }
}
