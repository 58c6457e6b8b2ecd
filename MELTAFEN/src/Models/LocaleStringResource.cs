/*
 * Exposes only the int LocaleStringResourceID, which defaults to 0.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class LocaleStringResource
    {
        public int LocaleStringResourceID { get; set; }
    }
}
