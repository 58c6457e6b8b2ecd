/*
 * Links a user Guid to a role Guid, and neither value can be null.
 */
using System;

namespace MELTAFEN.Models;

public class vw_aspnet_UsersInRoles
{
    public Guid UserId { get; set; }

    public Guid RoleId { get; set; }
}
