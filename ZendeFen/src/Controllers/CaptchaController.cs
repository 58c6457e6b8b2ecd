/*
 * Serves a PNG captcha and checks what a user typed against it. Show draws eight random characters
 * and stores a SHA-256 hash of the text plus a salt in session, under a key prefixed by the
 * module. IsValidCaptchaValue hashes the submitted value with the same salt and compares the two
 * hashes, so Show must have run earlier in the same session. The JSON actions return true on a
 * pass and an empty string otherwise.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ZendeFen.Controllers
{
    public class CaptchaController : Controller
    {
        private const int height = 40;
        private const int width = 170;
        private const int length = 8;
        /// <summary>
        /// The pool has 59 characters, and uppercase O, digit 0 and lowercase q are not among them.
        /// </summary>
        private const string chars = "ABCDEFGHIJKLMNPQRSTUVWXYZ123456789abcdefghijklmnoprstuvwxyz";

        public JsonResult ValidateCaptcha(string CaptchaValue)
        {
            bool valid = IsValidCaptchaValue(CaptchaValue);
            if (!valid)
            {
                return Json(string.Empty);
            }
            return Json(true);
        }

        public JsonResult ValidateInvisibleCaptcha(string CaptchaValue)
        {
            // Only an exactly empty string passes. A null value fails, because null does not equal
            // "".
            bool valid = CaptchaValue == "";
            if (!valid)
            {
                return Json(string.Empty);
            }
            return Json(true);
        }

        public ActionResult Show()
        {
            string CaptchaText = GenerateRandomText(length);
            // The session keeps only the hash and never the plain text.
            var captchaHash = ComputeSha256Hash(CaptchaText + GetSalt());
            // The area is picked from the request path; with no match the key is the one
            // IsValidCaptchaValue reads (ADMIN).
            string currentModule = (this.Request.Scheme + "://" + this.Request.Host.ToString() + this.Request.Path).ToString();

            // Contains is case-sensitive and the first match wins. "/Flight/Hotel" maps to FLIGHT,
            // while "/flight" falls through to ADMIN.
            if (currentModule.Contains("/Insurance"))
            {
                currentModule = TalviNex.En_STP_Module.INSURANCE.ToString();
            }
            else if (currentModule.Contains("/Flight"))
            {
                currentModule = TalviNex.En_STP_Module.FLIGHT.ToString();
            }
            else if (currentModule.Contains("/Hotel"))
            {
                currentModule = TalviNex.En_STP_Module.HOTEL.ToString();
            }
            else if (currentModule.Contains("/Car"))
            {
                currentModule = TalviNex.En_STP_Module.CAR.ToString();
            }
            else
            {
                currentModule = TalviNex.En_STP_Module.ADMIN.ToString();
            }
            // Each module key holds only the latest captcha, so a second Show replaces the first
            // hash.
            this.HttpContext.Session.SetString(currentModule + "CaptchaHash", captchaHash);

            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rectangle = new Rectangle(0, 0, width, height);
            // Both hatch colours are white, so the background comes out plain white.
            var hb = new HatchBrush(HatchStyle.SmallConfetti, Color.White, Color.White);
            graphics.FillRectangle(hb, rectangle);

            SizeF size;
            // The size starts at height+1 = 41 and is decreased before each measure, so the first
            // try is 40. It shrinks by one until the text measures no wider than 170.
            float fontSize = rectangle.Height + 1;
            Font font;
            do
            {
                fontSize--;
                font = new Font(FontFamily.GenericSansSerif, fontSize, FontStyle.Bold);
                size = graphics.MeasureString(CaptchaText, font);
            } while (size.Width > rectangle.Width);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.FormatFlags = StringFormatFlags.NoWrap;

            GraphicsPath path = new GraphicsPath();
            // The path is drawn at the measured fontSize, so the code stays on one line inside the
            // box whatever sans-serif font the machine has.
            path.AddString(CaptchaText, font.FontFamily, (int)font.Style, fontSize, rectangle, format);
            // This non-cryptographic generator only places the noise. The text itself comes from
            // RandomNumberGenerator.
            System.Random rnd = new System.Random();

            //draw the texture
            hb = new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.Gray, Color.Black);
            graphics.FillPath(hb, path);

            //add noise
            int m = Math.Max(rectangle.Width, rectangle.Height);
            // The loop draws 170*40/30 = 226 dots. With m = 170, m/50 is 3, so each dot is 0 to 2
            // pixels wide and high, in the same hatch as the text.
            for (int i = 0; i < (int)(rectangle.Width * rectangle.Height / 30F); i++)
            {
                int x = rnd.Next(rectangle.Width);
                int y = rnd.Next(rectangle.Height);
                int w = rnd.Next(m / 50);
                int h = rnd.Next(m / 50);
                graphics.FillEllipse(hb, x, y, w, h);
            }

            //output the image
            MemoryStream ms = new MemoryStream();
            bitmap.Save(ms, ImageFormat.Png);
            byte[] bitmapBytes = ms.GetBuffer();

            font.Dispose();
            hb.Dispose();
            graphics.Dispose();
            return new FileContentResult(bitmapBytes, "image/png");
        }

        /// <summary>
        /// Reads the hash under the ADMIN key (GetCurrentModule hands a named module back as it is),
        /// the key Show uses for /Captcha/Show.
        /// </summary>
        public static bool IsValidCaptchaValue(string captchaValue)
        {
            string currHash = STPSessionHelper.HttpContextHelper.Current.Session.GetString(VALDEDOR.CommonBL.GetCurrentModule(TalviNex.En_STP_Module.ADMIN).ToString() + "CaptchaHash");
            string captchaText = captchaValue + GetSalt();
            var tbHash = ComputeSha256Hash(captchaText);
            // If Show never ran, currHash is null and Equals returns false. Both sides come from
            // ComputeSha256Hash, so their formats match.
            return tbHash.Equals(currHash);
        }

        private static string GetSalt()
        {
            // The salt is the assembly's display name, which is the same for every user and
            // request.
            return typeof(CaptchaController).Assembly.FullName;
        }

        private static string ComputeSha256Hash(string input)
        {
            // ASCIIEncoding turns each non-ASCII character into '?', so "é" and "?" hash alike.
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] bytes = enc.GetBytes(input);
            var hasher = SHA256.Create();

            // BitConverter gives uppercase hex pairs joined by hyphens, such as "9F-86-…".
            return BitConverter.ToString(hasher.ComputeHash(bytes));
        }

        private static string GenerateRandomText(int textLength)
        {
            // Each of the eight positions draws a uniform index from 0 to 58.
            var randomText = new string(Enumerable.Repeat(chars, textLength)
              .Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]).ToArray());

            return randomText;
        }
    }
}
