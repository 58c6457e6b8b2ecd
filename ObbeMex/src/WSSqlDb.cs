using System;
using System.Linq;
using MELTAFEN.Data;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex
{
    /// <summary>The search-row and web-service-call records the air adapters keep in the database.</summary>
    public partial class WSSqlDb
    {
        /// <summary>
        /// StepNo picks what changes on the search row: 0 the payment type (and the status when
        /// given), 1 the PNR, 2 and 3 the transaction status.
        /// </summary>
        public static void UpdateSearchDetail(int SearchId, string PaymentType = "", string PNRNo = "", string TranStatus = "", int StepNo = 0)
        {
            using (STPEntities db = new STPEntities())
            {
                var objSearch = db.SearchDetails.Where(c => c.SearchId == SearchId).SingleOrDefault();
                if (StepNo == 0)
                {
                    objSearch.PaymentType = PaymentType;
                    if (!string.IsNullOrEmpty(TranStatus))
                    {
                        objSearch.TransectionStatus = TranStatus;
                    }
                }
                if (StepNo == 1)
                {
                    objSearch.PNRNo = PNRNo;
                }
                if (StepNo == 2 || StepNo == 3)
                {
                    objSearch.TransectionStatus = TranStatus;
                }
                db.SaveChanges();
            }
        }

        /// <summary>The same, with the step named by an enum member whose value is the step number.</summary>
        public static void UpdateSearchDetail(int SearchId, string PaymentType, string PNRNo, string TranStatus, Enum Step)
        {
            UpdateSearchDetail(SearchId, PaymentType, PNRNo, TranStatus, Convert.ToInt32(Step));
        }

        /// <summary>Records one call of a supplier service for the searching customer (sp_InsertCustomerWiseWebServiceCall).</summary>
        public static void InsertCustomerWiseWebServiceCall(string Module, string Provider, string ServiceName)
        {
            AirSearch objSearch = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            using (STPEntities db = new STPEntities())
            {
                db.sp_InsertCustomerWiseWebServiceCall(null, null, null, Provider, Module, DateTime.Now, ServiceName, objSearch?.SearchFrom);
            }
        }

        /// <summary>Marks the current search's row as having called the supplier, as a call count in the provider's call list.</summary>
        public static void UpdateSearchDetailOnWSCallSupplier(string Module, string Provider)
        {
            AirSearch objSearch = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            Common_WSLog_Request log = DBService.GenerateFileName("WSCallSupplier", Provider);
            DBService.SaveServiceCallLogs(log, log.RQFileName, log.RSFileName, 0, "Called", Module, Provider, "WSCallSupplier", "SearchId " + objSearch?.SearchId, 0, 0, "", "");
        }
    }
}
