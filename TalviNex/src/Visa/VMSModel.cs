/*
 * VMSModel has no members of its own and only contains three nested types. VisaRecordVM holds a
 * visa file's numbers, entry, exit and received dates, a document URL and a status with a remark.
 * STBEForwardResult pairs an overall StatusCode with a list of STBEForwardItem entries. Each entry
 * has its own file number, message, status, status code and document fields.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class VMSModel
    {
        public class VisaRecordVM
        {
            public string FileNo { get; set; }
            public string PassportNo { get; set; }
            public string PaymentRefNo { get; set; }
            public string ApplicationNo { get; set; }
            public string VisaNo { get; set; }
            public string DepositIIMID { get; set; }
            public string DepositTrackingNo { get; set; }
            /// <summary>
            /// All three dates are nullable, so a missing date stays null rather than becoming
            /// DateTime.MinValue.
            /// </summary>
            public DateTime? VisaReceivedDate { get; set; }
            public DateTime? EnterDate { get; set; }
            public DateTime? ExitDate { get; set; }
            public string VisaDocumentUrl { get; set; }
            public string Status { get; set; }
            public string BanVisaFileNO { get; set; }
            public string StatusRemark { get; set; }
            public string AgentCode { get; set; }
        }

        public class STBEForwardResult
        {
            public List<STBEForwardItem> Responses { get; set; }
            /// <summary>
            /// This StatusCode and each item's StatusCode are separate values. Nothing here
            /// reconciles them.
            /// </summary>
            public int StatusCode { get; set; }
        }
        public class STBEForwardItem
        {
            public string VisaFileNo { get; set; }
            public string Message { get; set; }
            public string Status { get; set; }
            public int StatusCode { get; set; }
		public string CurrentDoc { get; set; }
		public string DocumentType { get; set; }
        }
    }
}
