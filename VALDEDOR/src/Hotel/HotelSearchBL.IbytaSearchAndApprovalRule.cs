/*
 * Runs one hotel supplier search as a callback on an untyped state object, storing the results on
 * that shared object and then signalling s_reset7; it also loads hotel approval rules for a user
 * and trip through a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex.Hotel;
using TalviNex;
using ZentaVik;
using System.Xml.Serialization;
using System.Xml.XPath;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        #region Threading Classe
        public static void IbytaSearch(Object state)
        {
              CompositeHotelClass webclient = state as CompositeHotelClass;
            try
            {
                // Bad state exits before searching, leaving listResult untouched and s_reset7
                // unset.
                if (webclient == null || webclient.ContextRef == null || webclient.objSearch == null)
                {
                    return;
                }
                List<Hotel_Search_Result> objRes = ObbeMex.Hotel.Hotel_Search_WS.SearchIbyta(webclient.objSearch, webclient.objStaticData);
                // Results are stored before s_reset7.Set(), so a waiting caller finds listResult
                // already filled.
                webclient.listResult = objRes;
                s_reset7.Set();
            }
            catch (Exception ex)
            {
                // Errors are logged and reported but not rethrown, and s_reset7 is not set on this
                // path.
                Log.Error("Error in IbytaSearch", ex);
                ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.Web_Service, System.Reflection.MethodInfo.GetCurrentMethod(), ex, TalviNex.OBVATOStaticData.Ibyta), true);
            }
        }

        #endregion



        #region Approval rule 
        public static List<Usp_getApprovalruleListhotel_Result> GetApprovalRuleList(int UserId, int Days, string Country, string City, int Rating, int TripTypeId)
        {
            List<Usp_getApprovalruleListhotel_Result> ApprovalRuleList = new List<Usp_getApprovalruleListhotel_Result>();
            using (STPEntities _DB = new STPEntities())
            {
                // ToList runs the stored procedure while the context is still open, before the
                // using block disposes it.
                ApprovalRuleList = _DB.Usp_getApprovalruleListhotel(UserId, Days, Country, City, Rating, TripTypeId).ToList();
            }
            return ApprovalRuleList;
        }
        #endregion
    }
}
