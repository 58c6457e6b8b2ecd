/*
 * Builds a flat string dictionary that reports model-binding errors, and converts System.Drawing
 * images to and from Base64 text. ModelStateError is static and needs no instance, while the two
 * image converters are instance methods that keep no state.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System;

namespace ZendeFen.Controllers
{
    public class ApiHelper
    {
        public static Dictionary<string, string> ModelStateError(ModelStateDictionary ModelState)
        {
            Dictionary<string, string> obj = new Dictionary<string, string>();
            obj.Add("Status", HttpStatusCode.BadRequest.ToString());
            obj.Add("Result", Reply.ErrorValidation.ToString());
            foreach (var item in ModelState)
            {
                // The text after the first dot is kept, so "Order.Name" becomes "Property_Name". A
                // key with no dot gives IndexOf -1, so +1 keeps the whole key. Two keys that end
                // alike, such as "A.Name" and "B.Name", make Add throw ArgumentException.
                string property = "Property_" + item.Key.Substring(item.Key.IndexOf('.') + 1);
                // An entry with no errors adds a null message.
                obj.Add(property, item.Value.Errors.FirstOrDefault()?.ErrorMessage);
            }
            return obj;
        }

        public string ImageToBase64(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                byte[] imageBytes = ms.ToArray();

                // Convert byte[] to Base64 String
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }

        public System.Drawing.Image Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

            // Convert byte[] to Image
            ms.Write(imageBytes, 0, imageBytes.Length);
            // The stream is left open because an Image read with FromStream needs its stream for
            // as long as the image is used.
            System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true);
            return image;
        }
    }
}
