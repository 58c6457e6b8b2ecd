/*
 * Lists visa status values in two blocks. The first block holds short letter codes pinned to the
 * numbers 0 to 50, each with display text in a System.ComponentModel.Description attribute. The
 * second block holds word-named states with no explicit numbers and no Description attributes, so
 * they are numbered by position after the last code.
 */
using System;

namespace TalviNex
{
    /// <summary>
    /// Three-letter codes with explicit values from 0 to 50 and Description attributes for display
    /// text. Values are unique and in sequence, so new codes should take 51 onward.
    /// </summary>
    public enum En_VisaStatusCode
    {
        /// <summary>
        /// Open is the default value 0, so an En_VisaStatusCode field that is never assigned reads
        /// as OPN.
        /// </summary>
        [System.ComponentModel.Description("Open")]
        OPN = 0,
        [System.ComponentModel.Description("Supervisor")]
        SUP = 1,
        [System.ComponentModel.Description("Back Office")]
        BOF = 2,
        [System.ComponentModel.Description("Doc Missing")]
        DCM = 3,
        [System.ComponentModel.Description("Posted")]
        PST=4,
        [System.ComponentModel.Description("Approved")]
        APR=5,
        [System.ComponentModel.Description("Entered")]
        ENT=6,
        [System.ComponentModel.Description("Exited")]
        EXT=7,
        [System.ComponentModel.Description("Hold by Immigration")]
        HBI=8,
        [System.ComponentModel.Description("OverStay")]
        OVS=9,
        [System.ComponentModel.Description("Absconded")]
        ABS=10,
        [System.ComponentModel.Description("Rejected By BackOffice")]
        RBB=11,
        [System.ComponentModel.Description("Rejected")]
        REJ=12,
        [System.ComponentModel.Description("Acknowledged")]
        ACK=13,
        [System.ComponentModel.Description("Blocked Security Deposit")]
        BSD=14,
        [System.ComponentModel.Description("Draft")]
        DFT=15,
        [System.ComponentModel.Description("Dropped")]
        DRP=16,
        [System.ComponentModel.Description("Entered Follow-up")]
        ENF=17,
        [System.ComponentModel.Description("Exited Follow-up")]
        EXF=18,
        /// <summary>
        /// EXTND has five letters so that it does not clash with EXT, which means Exited.
        /// </summary>
        [System.ComponentModel.Description("Extended")]
        EXTND=19,
        [System.ComponentModel.Description("Handed Over")]
        HOV=20,
        [System.ComponentModel.Description("In Progress")]
        INP=21,
        [System.ComponentModel.Description("Recovery")]
        RCV=22,
        [System.ComponentModel.Description("Deposit Refund Request")]
        DRR=23,
        [System.ComponentModel.Description("Error")]
        ERR=24,
        [System.ComponentModel.Description("Full Refund Request")]
        FRR=25,
        [System.ComponentModel.Description("Refund Initiated")]
        RFI=26,
        [System.ComponentModel.Description("Refund To Ledger")]
        RTL=27,
        [System.ComponentModel.Description("Awaiting Approval")]
        AAP=28,
        [System.ComponentModel.Description("Ready To Release")]
        RTR=29,
        [System.ComponentModel.Description("Paid")]
        PAD=30,
        /// <summary>
        /// RFRJ has four letters, so code length alone does not mark the end of the fixed-number
        /// block.
        /// </summary>
        [System.ComponentModel.Description("Refund Request Rejected")]
        RFRJ=31,
        [System.ComponentModel.Description("Refund Request Hold")]
        RFH=32,
        /// <summary>
        /// The description here repeats the member name from En_VisaStatus rather than readable
        /// words.
        /// </summary>
        [System.ComponentModel.Description("ImgSecDepositApproved")]
        ISDA=33,
        [System.ComponentModel.Description("Ban")]
        BAN=34,
        [System.ComponentModel.Description("Cancel")]
        CNL=35,
        [System.ComponentModel.Description("Correction")]
        COR=36,
        [System.ComponentModel.Description("Application Cancellation")]
        APC=37,
        [System.ComponentModel.Description("Fine Collection")]
        FNC=38,
        [System.ComponentModel.Description("Pending")]
        PND=39,
        /// <summary>
        /// NA keeps its member name as its display text, unlike its neighbours.
        /// </summary>
        [System.ComponentModel.Description("NA")]
        NA=40,
        [System.ComponentModel.Description("Additional Details Required")]
        ADR=41,
        [System.ComponentModel.Description("Additional Documents")]
        ADC=42,
        [System.ComponentModel.Description("Document Required")]
        DCR=43,
        [System.ComponentModel.Description("Document Uploaded")]
        DUP=44,
        [System.ComponentModel.Description("Document Verified")]
        DVT=45,
        [System.ComponentModel.Description("Blacklist Pending")]
        BLP=46,
        [System.ComponentModel.Description("Email Sent")]
        EMS=47,
        [System.ComponentModel.Description("Ready To Pay")]
        RTP=48,
        [System.ComponentModel.Description("Submitted")]
        SUB=49,
        /// <summary>
        /// NFD is the last member with an explicit number. Every member below it takes the previous
        /// value plus one.
        /// </summary>
        [System.ComponentModel.Description("Not Found")]
        NFD=50,
        /// <summary>
        /// New follows NFD = 50, so it takes 51, and the values count up by one to Rejected.
        /// Members after this one carry no Description attribute, so a lookup of that attribute
        /// returns nothing for them.
        /// </summary>
        New,
        Approved,
        Entered,
        Exited,
        Overstayed,
        PatialOverstayed,
        OverstayAccepted,
        DocumentStatus,
        Refundable,
        /// <summary>
        /// Cancel is 60 here and is a separate value from CNL = 35, even though both describe a
        /// cancel. Comparisons must name the exact member.
        /// </summary>
        Cancel,
        Refund,
        OkToRefund,
        Refunded,
        Refundin_progress,
        RefundInitiated,
        RefundAuthorized,
        PendingPaymentSettlement,
        ReadyToRelease,
        Paid,
        RefundRequestRejected,
        Document_Image_Extraction,
        Document_Image_Extracted,
        Visa_Sheet_Updation_Progress,
        Visa_Sheet_Updated,
        UserCancel,
        /// <summary>
        /// Error is 76, which differs from ERR = 24, whose display text is also "Error".
        /// </summary>
        Error,
        applicationpending,
        InProcess,
        Verify,
        Failed,
        Docs_Awaited,
        Processing_Completed,
        Applied,
        Submitted,
        Awaiting_Release_Docs,
        Released,
        /// <summary>
        /// Pending is 87, a different value from PND = 39, whose display text is also "Pending".
        /// </summary>
        Pending,
        Cancelled,
        Waiting_For_Refund,
        Exchange_Waiting,
        /// <summary>
        /// Open (91) and OPEN (95) are both legal because C# names are case-sensitive. Neither
        /// equals OPN = 0.
        /// </summary>
        Open,
        ReUpload,
        Cancel_Refund_Rejected,
        /// <summary>
        /// REVOK is 94. Like EXTND it has five letters, but unlike EXTND it has no fixed number and
        /// no display text.
        /// </summary>
        REVOK,
        OPEN,
        REISSUED,
        /// <summary>
        /// Rejected is the last member at 97, and it is distinct from REJ = 12. A member added here
        /// takes 98. Inserting a member anywhere in this block shifts the value of every member
        /// below it.
        /// </summary>
        Rejected
    }
}
