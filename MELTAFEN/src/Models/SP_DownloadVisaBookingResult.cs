/*
 * Holds one passenger entry as a flat set of settable values, with no logic of its own. Its
 * non-nullable ids read zero until set, and MasterPNRNo and TravelDate stay null unless assigned.
 */
using System;

namespace MELTAFEN.Models;

public class SP_DownloadVisaBookingResult
{
    public int orderno { get; set; }

    public int PaxId { get; set; }

    public int BookingId { get; set; }

    public long? MasterPNRNo { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string DocumentNumber { get; set; }

    public string TicketNo { get; set; }

    public DateTime? TravelDate { get; set; }

    public string Visa_PostedApplication { get; set; }

    public string Visa_ConfirmVisa { get; set; }

    public string gdrfad_status { get; set; }

    public string gdrfad_User { get; set; }

    public string AgencyName { get; set; }
}
