/*
 * Gallery kinds; Category_Or_Package is 7, separate from Category at 2.
 */
namespace TalviNex
{
    public enum En_GalleryType
    {
        /// <summary>
        /// Destination is 0.
        /// </summary>
        Destination, Package, Category, Hotel, Room, Blog, Activities,
        Category_Or_Package
    }
}
