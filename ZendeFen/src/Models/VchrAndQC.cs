/*
 * Nests the QC attribute model under the booking model's VchrAndQC.
 */
namespace ZendeFen.Models
{
    public class VchrAndQC
    {
        public QCAttributesModel QCAttributesModel { get; set; }
    }
}
