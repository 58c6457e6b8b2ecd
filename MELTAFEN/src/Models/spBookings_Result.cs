/*
 * Adds nothing to its base type; all members are inherited unchanged.
 */
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    public class spBookings_Result : spBookingsResult
    {
    }
}
