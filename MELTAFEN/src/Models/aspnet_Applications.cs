/*
 * Holds one application's name, lowered name, Guid id and optional description, plus four
 * collections of related memberships, paths, roles and users.
 */
using System;
using System.Collections.Generic;

namespace MELTAFEN.Models;

public partial class aspnet_Applications
{
    public string ApplicationName { get; set; } = null!;

    public string LoweredApplicationName { get; set; } = null!;

    public Guid ApplicationId { get; set; }

    public string? Description { get; set; }

    /// <summary>
    /// Each collection starts as an empty HashSet, so it is not null on a new object, and adding
    /// the same instance twice stores it once.
    /// </summary>
    public virtual ICollection<aspnet_Membership> aspnet_Membership { get; set; } = new HashSet<aspnet_Membership>();

    public virtual ICollection<aspnet_Paths> aspnet_Paths { get; set; } = new HashSet<aspnet_Paths>();

    public virtual ICollection<aspnet_Roles> aspnet_Roles { get; set; } = new HashSet<aspnet_Roles>();

    public virtual ICollection<aspnet_Users> aspnet_Users { get; set; } = new HashSet<aspnet_Users>();
}
