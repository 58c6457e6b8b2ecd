/*
 * Defines the CSV layout for visa document rows, with one column for each mapped property of
 * spVisaDocumentExport_Result. The columns cover booking identifiers, passenger identity and
 * travel documents, family and background details, addresses, guarantor and passport data, and an
 * additional reference. Columns follow the order of the Map calls, so moving a line moves its
 * column.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_spVisaDocumentExport : CsvClassMap<spVisaDocumentExport_Result>
    {
        public CSV_spVisaDocumentExport()
        {
            // Most headers repeat the property name. The exceptions are "Super_PNRNo" here,
            // "Arrival_Date" and the two "GDRFA" columns, whose spacing or underscores differ, so
            // header-based readers must use those exact texts.
            Map(s => s.SuperPNRNo).Name("Super_PNRNo");
            Map(s => s.BookingId).Name("BookingId");
            Map(s => s.PaxId).Name("PaxId");
            Map(s => s.BookDate).Name("BookDate");
            Map(s => s.Gender).Name("Gender");
            Map(s => s.DOB).Name("DOB");
            Map(s => s.Title).Name("Title");
            Map(s => s.FirstName).Name("FirstName");
            Map(s => s.MiddleName).Name("MiddleName");
            Map(s => s.LastName).Name("LastName");
            Map(s => s.DocumentType).Name("DocumentType");
            Map(s => s.DocumentNumber).Name("DocumentNumber");
            Map(s => s.DocumentNationality).Name("DocumentNationality");
            Map(s => s.DocumentCountry).Name("DocumentCountry");
            Map(s => s.DocumentIssuePlace).Name("DocumentIssuePlace");
            Map(s => s.Phone).Name("Phone");
            Map(s => s.Email).Name("Email");
            Map(s => s.ArrivalDate).Name("Arrival_Date");
            Map(s => s.GDRFA_User).Name("GDRFA User");
            Map(s => s.GDRFA_Status).Name("GDRFA Status");
            Map(s => s.FatherName).Name("FatherName");
            Map(s => s.MotherName).Name("MotherName");
            Map(s => s.MaritalStatus).Name("MaritalStatus");
            Map(s => s.Religion).Name("Religion");
            Map(s => s.Education).Name("Education");
            Map(s => s.Profession).Name("Profession");
            Map(s => s.BirthCountry).Name("BirthCountry");
            Map(s => s.BirthPlace).Name("BirthPlace");
            // The InSide and Inside columns split an address into separate parts, while
            // OutSideAddress is written as a single column.
            Map(s => s.Emirate).Name("Emirate");
            Map(s => s.InsideCity).Name("InsideCity");
            Map(s => s.InSideStreet).Name("InSideStreet");
            Map(s => s.InSideBuildingVilla).Name("InSideBuildingVilla");
            Map(s => s.InSideArea).Name("InSideArea");
            Map(s => s.InSideFlatVillaNo).Name("InSideFlatVillaNo");
            Map(s => s.OutSideAddress).Name("OutSideAddress");
            Map(s => s.PreviousNationality).Name("PreviousNationality");
            // Guarantor details span thirteen columns, from name through passport and visa dates
            // to company and relationship. Each header repeats its property name exactly.
            Map(s => s.GuarantorName).Name("GuarantorName");
            Map(s => s.GuarantorContactNumber).Name("GuarantorContactNumber");
            Map(s => s.GuarantorEmailAddress).Name("GuarantorEmailAddress");
            Map(s => s.GuarantorHomeAddress).Name("GuarantorHomeAddress");
            Map(s => s.GuarantorPassportNumber).Name("GuarantorPassportNumber");
            Map(s => s.GuarantorPassportDateofIssue).Name("GuarantorPassportDateofIssue");
            Map(s => s.GuarantorPassportDateofExpiry).Name("GuarantorPassportDateofExpiry");
            Map(s => s.GuarantorPassportNationality).Name("GuarantorPassportNationality");
            Map(s => s.GuarantorPassportVisaNumber).Name("GuarantorPassportVisaNumber");
            Map(s => s.GuarantorPassportVisaExpiryDate).Name("GuarantorPassportVisaExpiryDate");
            Map(s => s.GuarantorCompanyName).Name("GuarantorCompanyName");
            Map(s => s.GuarantorCompanyAddress).Name("GuarantorCompanyAddress");
            Map(s => s.GuarantorRelationshipwiththeVisitor).Name("GuarantorRelationshipwiththeVisitor");
            Map(s => s.AdditionalReferenceName).Name("AdditionalReferenceName");
            Map(s => s.AdditionalReferenceContactNumber).Name("AdditionalReferenceContactNumber");
            // ExpiryDateofResidenceVisa is the last mapped property, so it forms the final column
            // of each row.
            Map(s => s.ExpiryDateofResidenceVisa).Name("ExpiryDateofResidenceVisa");
            



        }
    }
}
