/*
 * Result row that holds a single category column, named in lowercase, for tour package search.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Tour_SearchPackageResult
    {
        public string category { get; set; }
    }
}
