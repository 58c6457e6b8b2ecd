/*
 * Request and result shapes for an application-status lookup. GetVisaApplicationStatusRQ wraps a
 * StatusRequest that holds identifiers, travel dates as strings and a LoginRequest.
 * GetVisaApplicationStatusRS wraps a result with a message, a session id and status strings.
 * VisaStatusModel holds one passenger's status with nullable dates.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class GetVisaApplicationStatusRQ
    {
        public StatusRequest statusRequest { get; set; }
    }
    public class StatusRequest
    {
        public string ApplicationNo { get; set; }

        public string PassportNo { get; set; }

        public string AirlineCode { get; set; }

        /// <summary>
        /// Arrival and departure dates are plain strings, so this type enforces no date format.
        /// </summary>
        public string ArrivalDate { get; set; }

        public string DepartureDate { get; set; }

        public string PNR { get; set; }

        public LoginRequest LoginRequest { get; set; }

    }

    public class GetVisaApplicationStatusResult
    {
        public string Message { get; set; }
        public string SessionID { get; set; }
        public List<string> StatusList { get; set; }
        /// <summary>
        /// Typed as object, so no particular shape is imposed on the links.
        /// </summary>
        public object VisaDownloadLinks { get; set; }
    }
    public class GetVisaApplicationStatusRS
    {
        public GetVisaApplicationStatusResult GetVisaApplicationStatusResult { get; set; }
    }
    public class VisaStatusModel
    {
        public string PassportNo { get; set; }
        public DateTime? VisaReceivedDate { get; set; }
        public DateTime? EnterDate { get; set; }
        public DateTime? ExitDate { get; set; }
        public string Status { get; set; }
        public string StatusRemark { get; set; }
    }
}
