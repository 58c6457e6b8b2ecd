namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// One room of a package search: how many adults and children share it.
    /// </summary>
    public class PackageRoomDetails
    {
        public int NumberOfAdult { get; set; }
        public int NumberOfChild { get; set; }
    }
}
