/*
 * Empty subclass: every member it exposes is inherited from its base.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class spGetFavouriteSearchResult_Result : spGetFavouriteSearchResultResult
    {
    }
}
