/*
 * Holds one row of a detailed accounts report for each service document. It carries who booked it
 * and where, and the fare build-up from base fare through taxes, fees and discounts to the sale,
 * invoice and credit voucher amounts. It also holds the payment split, the currencies and rate,
 * help desk notes, and a long run of text columns. Column attributes name result columns whose
 * names hold spaces or symbols, and the rest bind by property name. Most members are nullable, so
 * missing cells become null.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class RPT_AccountsReport_QCdetailResult
{
    public string? Service { get; set; }
    public string? Type { get; set; }

    [Column("Ticket Type")]
    public string? TicketType { get; set; }

    [Column("User Group")]
    public string? UserGroup { get; set; }

    public string? User { get; set; }

    public string? Branch { get; set; }

    public string? Customer { get; set; }

    [Column("Book Date")]
    public DateTime? BookDate { get; set; }

    [Column("Super PNR")]
    public long? SuperPNR { get; set; }

    /// <summary>
    /// TrasnNo is a plain int, so each row needs a value in "Trasn No" to bind.
    /// </summary>
    [Column("Trasn No")]
    public int TrasnNo { get; set; }

    [Column("Document No")]
    public string? DocumentNo { get; set; }

    public string? Supplier { get; set; }

    [Column("LPO No")]
    public string? LPONo { get; set; }

    [Column("Pax Name")]
    public string? PaxName { get; set; }
    
    /// <summary>
    /// The amounts from here down to CrVoucherAmt are nullable decimals. Summing them needs null
    /// handling, because C# lifted addition of a null decimal? gives null: 100 + null is null, not
    /// 100.
    /// </summary>
    [Column("Base Fare")]
    public decimal? BaseFare { get; set; }

    public decimal? Tax { get; set; }
    public decimal? ExtraBaggage { get; set; }

    [Column("Markup Fee")]
    public decimal? MarkupFee { get; set; }

    [Column("Service Fee")]
    public decimal? ServiceFee { get; set; }

    [Column("Agent Fee")]
    public decimal? AgentFee { get; set; }

    [Column("Auto Disc")]
    public decimal? AutoDisc { get; set; }

    [Column("Manual Disc")]
    public decimal? ManualDisc { get; set; }

    public decimal? Cost { get; set; }

    [Column("Net SF")]
    public decimal? NetSF { get; set; }

    [Column("Sale Amount")]
    public decimal? SaleAmount { get; set; }
    public decimal? Cash { get; set; }
    public decimal? Cheque { get; set; }

    [Column("Offline CC")]
    public decimal? OfflineCC { get; set; }

    /// <summary>
    /// Column names with brackets, such as "UCCF (Customer)", are given as written in the
    /// attribute, and the property names leave out the brackets and spaces.
    /// </summary>
    [Column("UCCF (Customer)")]
    public decimal? UCCFCustomer { get; set; }

    [Column("UCCF (Agency)")]
    public decimal? UCCFAgency { get; set; }

    [Column("B2C (CC)")]
    public decimal? B2CCC { get; set; }

    [Column("Invoice Amount")]
    public decimal? InvoiceAmount { get; set; }

    [Column("Cr Voucher Amt")]
    public decimal? CrVoucherAmt { get; set; }

    [Column("Cr Approval")]
    public string? CrApproval { get; set; }

    [Column("Default Currency")]
    public string? DefaultCurrency { get; set; }

    [Column("Customer Currency")]
    public string? CustomerCurrency { get; set; }
    /// <summary>
    /// Rate is the only non-nullable decimal in this row, so a null rate has no value to bind to.
    /// It sits beside the default and customer currency columns.
    /// </summary>
    public decimal Rate { get; set; }

    [Column("HelpDesk User")]
    public string? HelpDeskUser { get; set; }

    [Column("HelpDesk Remark")]
    public string? HelpDeskRemark { get; set; }
    /// <summary>
    /// Every member from here to the end is a string, except this nullable int. That includes
    /// members whose names read like dates or numbers, such as TestDate, LeaveDate and TestNumeric,
    /// so their values arrive as text and need parsing before use.
    /// </summary>
    public int? bookingid { get; set; }
    public string? TestDepartment { get; set; }
    public string? sf { get; set; }
    public string? help { get; set; }
    public string? aa { get; set; }
    public string? OpenToAll { get; set; }
    public string? Tst { get; set; }
    public string? StaffId { get; set; }

    [Column("reliance jio")]
    public string? reliancejio { get; set; }

    public string? Dipak { get; set; }

    [Column("Tour Type")]
    public string? TourType { get; set; }

    [Column("all round")]
    public string? allround { get; set; }
    public string? agency { get; set; }
    public string? Department { get; set; }
    public string? testq { get; set; }
    public string? c { get; set; }
    public string? sdsf { get; set; }
    public string? b { get; set; }

    [Column("SA Dept")]
    public string? SADept { get; set; }
    public string? General { get; set; }
    public string? qqq { get; set; }

    /// <summary>
    /// The column name holds an ampersand, which a C# identifier cannot, so the property leaves it
    /// out.
    /// </summary>
    [Column("m&g")]
    public string? mg { get; set; }

    [Column("New Comapany")]
    public string? NewComapany { get; set; }

    [Column("SubAgency Test")]
    public string? SubAgencyTest { get; set; }
    public string? tely { get; set; }

    [Column("Test Text")]
    public string? TestText { get; set; }
    public string? hotel { get; set; }

    [Column("Test Checkbox")]
    public string? TestCheckbox { get; set; }
    public string? Destination { get; set; }

    [Column("Test Bypass")]
    public string? TestBypass { get; set; }
    public string? TestLength { get; set; }
    public string? frawetqw { get; set; }
    public string? SysQueueNo { get; set; }

    [Column("Tour Person")]
    public string? TourPerson { get; set; }
    public string? abaaa { get; set; }

    [Column("Ony Text")]
    public string? OnyText { get; set; }

    [Column("Project Name")]
    public string? ProjectName { get; set; }

    [Column("Test Date")]
    public string? TestDate { get; set; }
    public string? insurance { get; set; }

    [Column("Next Action")]
    public string? NextAction { get; set; }

    [Column("Test Queue")]
    public string? TestQueue { get; set; }
    public string? a { get; set; }
    /// <summary>
    /// ByPassPWDReason here and ByPassPasswordReason further down bind to two separate columns.
    /// </summary>
    public string? ByPassPWDReason { get; set; }
    public string? DropDown { get; set; }

    [Column("Queur Number")]
    public string? QueurNumber { get; set; }
    public string? guidance { get; set; }
    public string? manual { get; set; }

    [Column("Test Numeric")]
    public string? TestNumeric { get; set; }
    public string? aaa { get; set; }

    [Column("Leave Date")]
    public string? LeaveDate { get; set; }

    [Column("test qc")]
    public string? testqc { get; set; }
    public string? Test { get; set; }

    [Column("Test Dropdown")]
    public string? TestDropdown { get; set; }
    public string? Jayesh { get; set; }
    public string? QNumber { get; set; }
    public string? ctest { get; set; }
    public string? it { get; set; }

    [Column("Free Meal")]
    public string? FreeMeal { get; set; }
    public string? chkTest { get; set; }
    public string? ByPassPasswordReason { get; set; }

    /// <summary>
    /// SAStaffId binds to its own column, separate from StaffId above.
    /// </summary>
    [Column("SA StaffId")]
    public string? SAStaffId { get; set; }
}
