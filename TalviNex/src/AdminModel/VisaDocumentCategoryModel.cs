/*
 * Plain record for a visa document category. It holds type, id, name, sample attachment, generic
 * document id, active and deleted flags, audit fields, a sequence and a PDF-only flag.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaDocumentCategoryModel
    {
        public string DocumentType { get; set; }
        public int Id { get; set; }
        public string DocumentName { get; set; }
        public string SampleAttachment { get; set; }
        public int? GenericDocumentId { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
        /// <summary>
        /// DocumentSequence is a string, so sorting it as text puts "10" before "9".
        /// </summary>
        public string DocumentSequence { get; set; }
        public bool? IsOnlyAllowPDF { get; set; }
    }
}
