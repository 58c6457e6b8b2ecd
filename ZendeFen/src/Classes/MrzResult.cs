namespace ZendeFen.Classes
{
    /// <summary>
    /// What the visa form is filled from after a passport scan: the machine-readable zone of the
    /// data page, the printed front-page fields, and the back-page fields.
    /// </summary>
    public class MrzResult
    {
        public string DocumentType { get; set; }
        public string IssuingCountry { get; set; }
        public string Surname { get; set; }
        public string GivenNames { get; set; }
        public string PassportNumber { get; set; }
        public string Nationality { get; set; }
        public string DateOfBirth { get; set; }
        public string Gender { get; set; }
        public string ExpiryDate { get; set; }
        public string PersonalNumber { get; set; }
        public bool IsValid { get; set; }
        public string PlaceOfBirth { get; set; }
        public string PlaceOfIssue { get; set; }
        public string DateOfIssue { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string SpouseName { get; set; }
        public string Address { get; set; }
    }
}
