/*
 * Per-user state metadata. Unlike the shared version, PathId and UserId here are nullable Guids.
 */
using System;

namespace MELTAFEN.Models;

public class vw_aspnet_WebPartState_User
{
    public Guid? PathId { get; set; }

    public Guid? UserId { get; set; }

    public int? DataSize { get; set; }

    public DateTime LastUpdatedDate { get; set; }
}
