/*
 * Records one audited action: the module, the main record, and the changed fields with their old
 * and new values as text, plus who acted, from which IP address and when.
 */
using System;

namespace MELTAFEN.Models;

public partial class AuditLog
{
    public int AuditID { get; set; }

    public string? Module { get; set; }

    public string? MainRecord { get; set; }

    public string? Fields { get; set; }

    public string? NewValue { get; set; }

    public string? OldValue { get; set; }

    public string? ActionPerformed { get; set; }

    public string? Source { get; set; }

    public string? UserName { get; set; }

    public int? ReferenceID { get; set; }

    public string? IPAddress { get; set; }

    public DateTime? ActionDate { get; set; }
}
