/*
 * Holds a Width and a Hieght for each image Type; both ints default to 0.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ImageSizeMaster
    {
        public int Hieght { get; set; }
        public string Type { get; set; }
        public int Width { get; set; }
    }
}
