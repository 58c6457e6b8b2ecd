/*
 * Models a credit-limit check. TraacsCreditLimtRoot carries a user name and password plus a list
 * of customer and currency pairs. CreditLimitResponse returns a list of JsonCreditExceedResult
 * items, and each item bundles customer status, credit-limit figures and credit-day figures.
 * Nothing here computes balances; they are read as supplied.
 */
using System.Collections.Generic;

namespace TalviNex.BackOffice.TraacsWSModel
{
    //Request
    public class JsonAuthentication
    {
        public string STR_USER_NAME { get; set; }
        public string STR_PASSWORD { get; set; }
    }

    public class JsonCustomer
    {
        public string STR_CUSTOMER_CODE { get; set; }
        public string STR_CURRENCY_CODE { get; set; }
    }

    public class TraacsCreditLimtRoot
    {
        public JsonAuthentication json_authentication { get; set; }
        public List<JsonCustomer> json_customer { get; set; }
    }

    //Response
    public class JsonCreditDays
    {
        public int DBL_CREDIT_DAYS { get; set; }
        public int DBL_EXTRA_CREDIT_DAYS { get; set; }
        public string DBL_EXCEPTIONAL_CREDIT_DAYS { get; set; }
        /// <summary>
        /// DBL_TOTAL_CREDIT_DAYS is its own field and is not computed from the other day counts.
        /// DBL_EXCEPTIONAL_CREDIT_DAYS is a string, so adding it to the others needs a parse first.
        /// </summary>
        public int DBL_TOTAL_CREDIT_DAYS { get; set; }
        /// <summary>
        /// Nullable decimals stay null when absent, so a null balance differs from a zero balance
        /// and readers must handle both.
        /// </summary>
        public decimal? DBL_LEDGER_CLOSING_BALANCE { get; set; }
        public decimal? DBL_TOTAL_OVERDUE_AMOUNT { get; set; }
    }

    public class JsonCreditExceedResult
    {
        public JsonCustomerRS json_customer { get; set; }
        public JsonCreditLimit json_credit_limit { get; set; }
        public JsonCreditDays json_credit_days { get; set; }
    }

    public class JsonCreditLimit
    {
        public string DBL_CREDIT_LIMIT { get; set; }
        public string DBL_EXTRA_CREDIT_LIMIT { get; set; }
        public string DBL_EXCEPTIONAL_CREDIT_LIMIT { get; set; }
        /// <summary>
        /// Unlike the balances beside it, the total limit is a non-nullable decimal, so a missing
        /// value reads as 0 rather than null.
        /// </summary>
        public decimal DBL_TOTAL_CREDIT_LIMIT { get; set; }
        public decimal? DBL_LEDGER_CLOSING_BALANCE { get; set; }
        public decimal? DBL_PENDING_SALES_AMOUNT { get; set; }
        public decimal? DBL_PENDING_REFUND_AMOUNT { get; set; }
        public decimal? DBL_PDC_IN_HAND { get; set; }
        public decimal? DBL_TOTAL_DUE_AMOUNT { get; set; }
    }

    public class JsonCustomerRS
    {
        public string STR_CUSTOMER_CODE { get; set; }
        public string STR_CUSTOMER_NAME { get; set; }
        public string STR_CURRENCY_CODE { get; set; }
        /// <summary>
        /// Both flags default to false when no value is set.
        /// </summary>
        public bool BLN_ACTIVE_STATUS { get; set; }
        public bool BLN_BLOCK_TRANSACTION { get; set; }
    }

    public class CreditLimitResponse
    {
        public List<JsonCreditExceedResult> json_credit_exceed_result { get; set; }
    }
}
