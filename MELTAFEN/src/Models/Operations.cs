/*
 * Holds one operation row: an id, a nullable level, nullable ids named for success and failure,
 * and three text fields.
 */
namespace MELTAFEN.Models
{
    public class Operations
    {
        public int OperationId { get; set; }
        public int? OperationLevel { get; set; }
        public int? SuccessOpId { get; set; }
        public int? FailOpId { get; set; }
        public string Result { get; set; }
        public string GroupOp { get; set; }
        public string OpDispText { get; set; }
    }
}
