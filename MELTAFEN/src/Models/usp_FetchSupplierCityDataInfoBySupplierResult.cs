/*
 * Event log entry for supplier city data, holding an id, supplier name, timestamp, IP address,
 * remark and event text. Every field except Id is nullable.
 */
using System;

namespace MELTAFEN.Models;

public partial class usp_FetchSupplierCityDataInfoBySupplierResult
{
    public int Id { get; set; }

    public string? SupplierName { get; set; }

    public DateTime? ActionOn { get; set; }

    public string? IPAddress { get; set; }

    public string? Remark { get; set; }

    public string? Event { get; set; }
}
