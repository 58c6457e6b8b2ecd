/*
 * Eight group kinds 0 to 7; Flight (0) and Air (6) are distinct members.
 */
namespace TalviNex
{
    public enum En_GroupType
    {
        Flight, Insurance, Hotel, Car, Quotation, CMS,
        Air,
        Corporate
    }
}
