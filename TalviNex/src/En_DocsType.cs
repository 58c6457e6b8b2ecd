/*
 * Eleven document kinds, Passport 0 through HESCode 10, so Passport is the default.
 */
namespace TalviNex
{
    public enum En_DocsType
    {
        Passport, Iqama_ID, National_Saudi_ID, Resident_ID, National_ID, Russian_Domestic_Passport, Fiscal_Identification_Number,Foreign_Identification_Number,Fiscal_Identification_Code, Cnic, HESCode
    }
}
