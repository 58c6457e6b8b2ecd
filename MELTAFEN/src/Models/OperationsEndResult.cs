/*
 * Holds one end-result row: a required id, nullable template and action ids, and three text
 * fields.
 */
namespace MELTAFEN.Models
{
    public class OperationsEndResult
    {
        public int ResultId { get; set; }
        public int? TemplateId { get; set; }
        public int? ActionId { get; set; }
        public string ApprovalProcess { get; set; }
        public string SuggestionText { get; set; }
        public string ApprovalProcessFlow { get; set; }
    }
}
