using ImageMagick;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace ZentaVik
{
    /// <summary>
    /// Image resizing helpers built on System.Drawing, plus WebP conversion through Magick.NET.
    /// </summary>
    public static class ImageFunctions
	{
		/// <summary>
		/// Resizes the given Bitmap image
		/// </summary>
		/// 
		/// <param NewWidth="newWidth">The new maximum width</param>
		/// <param NewWidth="maxHeight">The new maximum height</param>
		/// <param NewWidth="onlyResizeIfWider">Determines if the image should resized even if it's smaller than the specified maximum values</param>
		/// 
		/// <returns>A resized image</returns>
		public static Image ResizeImage(Image OriginalFile, int NewWidth, int MaxHeight, bool OnlyResizeIfWider)
		{
			System.Drawing.Image originalImage = OriginalFile;

			// The two 180-degree turns cancel out, so the pixels end up unchanged.
			originalImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
			originalImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
			if (OnlyResizeIfWider)
			{
				if (originalImage.Width <= NewWidth)
				{
					NewWidth = originalImage.Width;
				}
			}

			// Integer math truncates: an 800x600 image at NewWidth 400 gives a height of 300, and
			// at MaxHeight 200 it becomes 266x200.
			int NewHeight = originalImage.Height * NewWidth / originalImage.Width;

			if (NewHeight > MaxHeight)
			{
				// Resize with height instead
				NewWidth = originalImage.Width * MaxHeight / originalImage.Height;
				NewHeight = MaxHeight;
			}

			// resizedImage is created but never drawn or disposed. The output is drawn from
			// originalImage.
			System.Drawing.Image resizedImage = originalImage.GetThumbnailImage(NewWidth, NewHeight, null, IntPtr.Zero);

			// Save resized picture
			System.Drawing.Bitmap newImage = new System.Drawing.Bitmap(NewWidth, NewHeight);
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(newImage);
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.SmoothingMode = SmoothingMode.HighQuality;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			System.Drawing.Rectangle rectDestination = new System.Drawing.Rectangle(0, 0, NewWidth, NewHeight);
			g.DrawImage(originalImage, rectDestination);
			originalImage.Dispose();
			return newImage;
		}

		/// <summary>
		/// Draws img onto a fixed canvas of width by height, cropping larger dimensions to the
		/// canvas size without scaling.
		/// </summary>
		public static Image ResizeImage(Image img, int width, int height)
		{
			int Height = 0;
			int Width = 0;

			int halfposH = width / 2;
			int halfposW = height / 2;
			int halfposIH = img.Width / 2;
			int halfposIW = img.Height / 2;

			int posW = 0;
			int posH = 0;

			if (img.Height < height)
			{
				Height = img.Height;
				// A smaller image is offset by half of the size difference. A
				// 100-pixel-tall image on a 300-pixel canvas starts at y=100.
				posH = halfposW - halfposIW;
			}
			else
			{
				Height = height;
			}

			if (img.Width < width)
			{
				Width = img.Width;
				posW = halfposH - halfposIH;
			}
			else
			{
				Width = width;
			}

			// New Width and Height  
			System.Drawing.Bitmap newImg = new System.Drawing.Bitmap(width, height);
			// Graphics   
			System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(newImg);
			graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			graphic.SmoothingMode = SmoothingMode.HighQuality;
			graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
			// Draw image   
			System.Drawing.Rectangle ImageSize = new System.Drawing.Rectangle(posW, posH, Width, Height);
			graphic.DrawImage(img, ImageSize);
			return newImg;
		}

		/// <summary>
		/// convert to webp image
		/// </summary>
		/// <param name="inputFilePath"></param>
		/// <param name="inputFileName"></param>
		/// <param name="isReplaceExtension"></param>
		/// <returns>The WebP file's name, or "" when it could not be written.</returns>
		public static string ConvertToWebpImage(string inputFilePath, string inputFileName, bool isReplaceExtension = false)
		{
			string filePath = "";
			string actualFileName = "";
			string extension = "";
			try
			{
				//craete directoty if does not exist
				if (!inputFilePath.EndsWith(Path.DirectorySeparatorChar))
				{
					inputFilePath = inputFilePath + Path.DirectorySeparatorChar;
				}
				string folderPath = inputFilePath + "webp";
				DirectoryInfo outputDir = new DirectoryInfo(folderPath);
				if (!outputDir.Exists)
				{
					outputDir.Create();
				}

				if (isReplaceExtension)
				{
					//Extract extension
					extension = Path.GetExtension(inputFilePath + inputFileName);

					// Replace changes every occurrence of the extension text, including any
					// earlier in the name.
					actualFileName = inputFileName.Replace(extension, ".webp");
				}
				else
				{
					actualFileName = inputFileName + ".webp";
				}

				filePath = folderPath + Path.DirectorySeparatorChar + actualFileName;
				using (MagickImage resultImage = new MagickImage(inputFilePath + inputFileName))
				{
					resultImage.Quality = 80;
					resultImage.Format = MagickFormat.WebP;
					resultImage.Write(filePath);
				}
			}
			catch (Exception ex)
			{
				Log.Error($"ConvertToWebImage File Path {inputFilePath} Name {inputFileName} exctention {extension}", ex);
				actualFileName = "";
			}
			return actualFileName;
		}
	}
}
