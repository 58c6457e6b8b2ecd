/*
 * Lists customer and user types with explicit values 1 to 11, then implicit values from Auto at 12
 * to ADM at 37.
 */
namespace TalviNex
{
    public enum En_CustomerTypes
    {
        /// <summary>
        /// Starts at 1, so 0 is not a valid customer type.
        /// </summary>
        CorporateAdmin = 1, CorporateTraveler = 2, SubAgencyAdmin = 3, SubAgent = 4, TC = 5, Traveler = 6, SubAgencyClient = 7, SuperAdmin = 8, DevAdmin = 9, Individual = 10, AgentAdmin = 11,
        Auto,
        SelfUser,
        EmployeeUser,
        CorporateGroupUser,
        RetailGroupUser,
        Guest,
        /// <summary>
        /// SubAgClient (18) is a distinct member from SubAgencyClient (7).
        /// </summary>
        SubAgClient,
        TAC,
        PAX,
        Customer_Corporate,
        TRAVELAGENT,
        Admin,
        Consultant,
        TravelCoordinator,
        WLK,
        TravelConsultant,
        Agency,
        CRC,
        CRT,
        SAA,
        SAC,
        SA,
        DA,
        Other,
        UserPropfileAgent,
        ADM
    }
}
