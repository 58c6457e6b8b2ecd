/*
 * Checks ImageFunctions: ResizeImage either shrinks an image to fit while keeping its proportions
 * or centres it on a canvas of the requested size. ConvertToWebpImage writes a WebP copy into a
 * webp subfolder and returns its name, or an empty string when the source can't be read.
 */
using System.Drawing;
using System.Drawing.Imaging;
using global::ZentaVik;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    public class ImageFunctionsTests
    {
        [Fact]
        public void WideImageIsScaledDownKeepingItsProportions()
        {
            using var original = new Bitmap(400, 200);

            // Fitting 400 by 200 into 100 by 300 takes the smaller ratio, 100/400 = 0.25, which
            // gives 100 by 50 with no padding out to the box.
            using var resized = ImageFunctions.ResizeImage(original, 100, 300, true);

            Assert.Equal(100, resized.Width);
            Assert.Equal(50, resized.Height);
        }

        [Fact]
        public void SmallerImageIsCenteredOnTheCanvas()
        {
            using var original = new Bitmap(100, 100);
            using (var g = Graphics.FromImage(original)) g.Clear(Color.Red);

            // Without the flag the canvas is 300 square with the image placed from 100 to 200 on
            // both axes, so its middle is red and (75, 75) stays transparent.
            using var canvas = (Bitmap)ImageFunctions.ResizeImage(original, 300, 300);

            Assert.Equal(255, canvas.GetPixel(150, 150).R);
            Assert.Equal(0, canvas.GetPixel(75, 75).A);
        }

        [Fact]
        public void ImageIsConvertedToWebpBesideIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            using (var image = new Bitmap(40, 30))
            {
                image.Save(Path.Combine(folder, "logo.png"), ImageFormat.Png);
            }

            string name = ImageFunctions.ConvertToWebpImage(folder, "logo.png", true);

            Assert.Equal("logo.webp", name);
            byte[] bytes = File.ReadAllBytes(Path.Combine(folder, "webp", "logo.webp"));
            // A WebP file is a RIFF container whose bytes 8 to 11 read WEBP.
            Assert.Equal("WEBP", System.Text.Encoding.ASCII.GetString(bytes, 8, 4));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AnUnreadableImageGivesNoWebpName()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "logo.png"), "not an image");

            Assert.Equal("", ImageFunctions.ConvertToWebpImage(folder, "logo.png", true));
            Directory.Delete(folder, true);
        }
    }
}
