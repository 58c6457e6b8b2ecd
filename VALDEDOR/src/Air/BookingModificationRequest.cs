/*
 * Form model for a booking modification request. AmendmentStatusBL.ModificationRequest fills its
 * two option lists, and InsertBookingModification copies the posted fields into the stored entity.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;

namespace VALDEDOR.Air
{
    public class BookingModificationRequest
    {
        public List<SelectListItem> Statuslist { get; set; }
        public string Remark { get; set; }
        public int BookingId { get; set; }
        public long SuperPnrno { get; set; }

        /// <summary>
        /// Holds the chosen Statuslist Value, which is an AmendmentID in text form.
        /// </summary>
        public string Statusname { get; set; }
        public List<string> Ticketnolst { get; set; }

        public string Ticketno { get; set; }
        public string Commentby { get; set; }
        public string RequestOwner { get; set; }
        public string AttachmentPath { get; set; }
        public string Action { get; set; }

        public int ServiceTypeId { get; set; }
        public int RequestToId { get; set; }
        public List<SelectListItem> ServiceTypelist { get; set; }
    }
}
