/*
 * Twenty-six benefit group names valued 0 to 25 in declaration order. Some share wording with the
 * benefit name list, but the two enums number them independently: WinterSportsExtension is 17 here
 * and 2 in En_Ins_BenifitNameType.
 */
namespace TalviNex
{
    public enum En_Ins_Benifit_GroupName
    {
        EmergencyMedical,
        TravelInconvenience,
        Optional,
        PersonalAccident,
        SecureWallet,
        AdditionalOptional,
        TripCancellation,
        EmergencyMedicalandOtherExpenses,
        MissedDeparture,
        TravelDelay,
        PersonalPossessions,
        TravelVisaRejection,
        PersonalLiability,
        LegalExpenses,
        BailBond,
        CreditCardFraud,
        Mugging,
        WinterSportsExtension,
        BusinessCover,
        GolfCover,
        TerrorismExtension,
        Coverage,
        AdventureSports,
        TravelInsurance,
        RentalCarExcessExtension,
        Covid19extension
    }
}
