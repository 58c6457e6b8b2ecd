/*
 * Rate lookup result. FetchApplicableRatesResult carries a status flag, a message and a session id
 * with a list of VisaRateMasterModel rows, each giving cost, input VAT and deposit for adults and
 * separately for children.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class VisaRateMasterModel
    {
        public int Id { get; set; }
        public string VisaType { get; set; }
        public string Supplier { get; set; }
        /// <summary>
        /// Amounts are nullable decimals, so a missing rate is null rather than 0.
        /// </summary>
        public decimal? Cost { get; set; }
        public decimal? InputVAT { get; set; }
        public string NationalityGroup { get; set; }
        public decimal? DepositAmt { get; set; }
        public decimal? ChildCost { get; set; }
        public decimal? ChildInputVAT { get; set; }
        public decimal? ChildDepositAmt { get; set; }
    }
    public class FetchApplicableRatesResult
    {
        public string Message { get; set; }
        public string SessionID { get; set; }
        public bool Status { get; set; }
        public List<VisaRateMasterModel> VisaRates { get; set; }
    }
}
