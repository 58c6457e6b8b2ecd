/*
 * Records an amount held against a balance for a corporate, subagency, user and search.
 * IsBookingSuccess reads false until it is set.
 */
using System;

namespace MELTAFEN.Models;

public partial class BalanceLienAmount
{
    public int LienAmountID { get; set; }

    public decimal? BalanceAmount { get; set; }

    public decimal? LienAmount { get; set; }

    public int? CorporateID { get; set; }

    public int? SubagencyID { get; set; }

    public int? UserID { get; set; }

    public int? Searchid { get; set; }

    public DateTime? LienDate { get; set; }

    public bool IsBookingSuccess { get; set; }
}
