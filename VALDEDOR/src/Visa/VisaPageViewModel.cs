/*
 * Carries the data for a visa page: a list of visa detail results with paging and sorting values,
 * a date range, and the fields of one visa application and its applicant.
 */
using MELTAFEN.Models;
using System;
using System.Collections.Generic;

namespace VALDEDOR.Visa
{
    public class VisaPageViewModel
    {
        public int NumberOfVisa { get; set; }
        public IEnumerable<Usp_GetVisaDetails_Result> VisaServices { get; set; }
        public int VisaPerPage { get; set; }
        public int page { get; set; }
        public string sort { get; set; }
        public string sortDir { get; set; }
        /// <summary>
        /// None of the DateTime properties are nullable, so any left unset hold DateTime.MinValue.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int VisaServiceId { get; set; }
        public DateTime ApplyDate { get; set; }
        public int NoOfPersonApplying { get; set; }
        public string ApplyForDays { get; set; }
        public string PrincipleApplicant { get; set; }
        public string PassportNumber { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        public DateTime DOB { get; set; }
        public string Gender { get; set; }
        public DateTime DateOfArrival { get; set; }
        public DateTime DateOfDeparture { get; set; }
        public string Address { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string Profession { get; set; }
        public string MaritalStatus { get; set; }
        public int RowsPerPage { get; set; }
        public VisaPageViewModel()
        {
            // Defaults to ten visas per page; RowsPerPage gets no default and stays 0 unless it is
            // set.
            VisaPerPage = 10;
        }
    }
}
