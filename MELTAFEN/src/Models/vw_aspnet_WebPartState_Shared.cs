/*
 * State metadata per PathId, where only DataSize may be null.
 */
using System;

namespace MELTAFEN.Models;

public class vw_aspnet_WebPartState_Shared
{
    public Guid PathId { get; set; }

    public int? DataSize { get; set; }

    public DateTime LastUpdatedDate { get; set; }
}
