/*
 * Maps a notification about a file: its id, status, message, file name, size and checksum, plus a
 * nested download link.
 */
using System.ComponentModel.DataAnnotations;

namespace ZendeFen.Models
{
    public class HotelDataNotificationApiModel
    {
        [Required]
        public int id { get; set; }
        public string status { get; set; }
        public string message { get; set; }
        public string filename { get; set; }
        public int filesize { get; set; }
        public string md5 { get; set; }
        /// <summary>
        /// The download link sits at _links.download and holds the HTTP method and href for
        /// fetching the file.
        /// </summary>
        public HotelNotificationLinkApiModel _links { get; set; }
    }

    public class HotelNotificationLinkApiModel
    {
        public HotelNotificationDownloadApiModel download { get; set; }
    }

    public class HotelNotificationDownloadApiModel
    {
        public string method { get; set; }
        public string href { get; set; }
    }
}
