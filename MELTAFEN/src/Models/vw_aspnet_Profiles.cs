/*
 * Profile metadata keyed by a Guid UserId; DataSize may be null but LastUpdatedDate may not.
 */
using System;

namespace MELTAFEN.Models;

public class vw_aspnet_Profiles
{
    public Guid UserId { get; set; }

    public DateTime LastUpdatedDate { get; set; }

    public int? DataSize { get; set; }
}
