/*
 * Pairs a Name string with a non-nullable int Val.
 */
namespace MELTAFEN.Models
{
    public class sp_getAttributeValueResult
    {
        public string Name { get; set; }
        public int Val { get; set; }
    }
}
