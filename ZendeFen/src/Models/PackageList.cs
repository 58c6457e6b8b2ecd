/*
 * Describes one package as it is listed. It holds IDs, a title, descriptions, a duration, price
 * text and an image, plus four fixed tabs, each made of a name, a description and a visibility
 * flag.
 */
namespace ZendeFen.Models
{
    public class PackageList
    {
        public int ID { get; set; }
        public int PackageId { get; set; }
        /// <summary>
        /// DestinationId is nullable, so a package can have no destination.
        /// </summary>
        public int? DestinationId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string FieldDescription { get; set; }
        /// <summary>
        /// Duration and Price are kept as text, so they hold whatever wording is stored rather than
        /// numbers.
        /// </summary>
        public string Duration { get; set; }
        public string Price { get; set; }
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        /// <summary>
        /// Each tab carries its own flag, so the tabs can be shown or hidden one by one.
        /// </summary>
        public bool Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public string Image { get; set; }
    }
}
