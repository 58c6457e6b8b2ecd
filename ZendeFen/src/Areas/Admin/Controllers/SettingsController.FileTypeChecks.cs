/*
 * Upload checks for the settings screens. Images are accepted by the content type the client sent,
 * CSS and ZIP files by the file name's extension. A null upload always fails.
 */
using System;
using System.IO;
using Microsoft.AspNetCore.Http;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        //checking valid image types (png, jpeg, jpg), as the other admin controllers do
        public static bool IsFileTypeValid(IFormFile httpPostedFile)
        {
            string contentType = httpPostedFile?.ContentType;
            return contentType == "image/png" || contentType == "image/jpeg" || contentType == "image/jpg";
        }

        public static bool IsCSSFileType(IFormFile httpPostedFile)
        {
            return HasExtension(httpPostedFile, ".css");
        }

        public static bool IsZIPFileType(IFormFile httpPostedFile)
        {
            return HasExtension(httpPostedFile, ".zip");
        }

        private static bool HasExtension(IFormFile httpPostedFile, string extension)
        {
            // Only the last extension counts, compared case-insensitively: 'Theme.CSS' passes,
            // 'theme.css.bak' does not.
            return httpPostedFile != null && string.Equals(Path.GetExtension(httpPostedFile.FileName), extension, StringComparison.OrdinalIgnoreCase);
        }
    }
}
