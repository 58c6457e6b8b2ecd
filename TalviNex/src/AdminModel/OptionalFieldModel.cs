namespace TalviNex.AdminModel
{
    /// <summary>
    /// A flight field that a rule makes optional.
    /// </summary>
    public class OptionalFieldModel
    {
        public int FieldId { get; set; }
        public string FieldName { get; set; }
    }
}
