/*
 * Links a Password string to a UserId, with an optional CreatedDate.
 */
using System;

namespace MELTAFEN.Models;

public partial class UserPasswordHistory
{
    public int UserPasswordId { get; set; }

    public int UserId { get; set; }

    public string Password { get; set; } = null!;

    public DateTime? CreatedDate { get; set; }
}
