/*
 * Holds one card payment and its accounting details as plain settable values with no validation or
 * behaviour; dates, expiry parts and codes are all kept as unparsed strings.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class CreditCard
    {
        public string Card_VenderCode { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// Expiry is held both as Expire_Month plus Expire_Year and as the combined Expire_Date;
        /// nothing here keeps the two forms in step, so set both.
        /// </summary>
        public string Expire_Month { get; set; }
        public string Expire_Year { get; set; }
        public string ApprovalCode { get; set; }
        public string AirlineCode { get; set; }
        public string PersonalId { get; set; }
        public string CostAccountNo { get; set; }
        public string AccountNo { get; set; }
        public string ProjectNo { get; set; }
        public string ActionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string AccountingUnit { get; set; }
        public string FileDate { get; set; }
        public string Destination { get; set; }
        public string OrderNo { get; set; }
        public string NameNumber { get; set; }
        public bool travelcard { get; set; }
        public decimal Amount { get; set; }
        public string CurrencyCode { get; set; }
        public string CardSecurityCode { get; set; }
        public string NameOnCard { get; set; }
        public string Expire_Date { get; set; }
        public string UCCFLastName { get; set; }
        /// <summary>
        /// Nullable so that a missing request id stays distinct from an id of 0.
        /// </summary>
        public int? VccRequestId { get; set; }
        public string ServiceName { get; set; }
        public decimal UCCFAmount { get; set; }
    }
}
