/*
 * Runs a MeetGreet search for the current session: origin codes are resolved onto the request,
 * results are fetched from the search service and priced through
 * MeetGreetServiceRuleBL.ApplyServiceFee. They are then narrowed by policy or approval rules
 * chosen by the user kind held in session. The cheapest and dearest results are written back onto
 * the request, and the request and results are stored in session as JSON. Two helpers serve
 * approval rules: one reads an approval message from the database, the other drops results above a
 * rule's amount limit.
 */
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using ZentaVik;
using ObbeMex.MeetGreet;
using TalviNex.MeetGreet;
using MELTAFEN.Data;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.MeetGreet
{
    public static class MeetGreetSearchBL
    {
        #region Search

        /// <summary>
        /// Search_MeetGreet
        /// </summary>
        /// <param name="objMeetGreet_Search_RQ"></param>
        public static void Search_MeetGreet(MeetGreet_Search_RQ objMeetGreet_Search_RQ)
        {
            // Every failure, the empty-result case included, is logged and rethrown as a new
            // Exception holding a server-error message.
            try
            {
                List<MeetGreet_Search_Result> lstMeetGreet_Search_Result = new List<MeetGreet_Search_Result>();
                // Codes are set before the request goes to the search service; the transfer origin
                // is looked up only for ArrivalTransfer searches.
                objMeetGreet_Search_RQ.OriginCode = STPFunctions.GetAirlinesCode(objMeetGreet_Search_RQ.Origin);
                
                if (objMeetGreet_Search_RQ.Service == En_MeetGreetFlightType.ArrivalTransfer.ToString())
                {
                    objMeetGreet_Search_RQ.TransferOriginCode = STPFunctions.GetAirlinesCode(objMeetGreet_Search_RQ.TransferOrigin);
                }

                // Fees are applied right after the fetch, so the filters below see fee- and
                // VAT-inclusive prices.
                lstMeetGreet_Search_Result = MeetGreet_SearchWS.MeetGreetResult(objMeetGreet_Search_RQ);
                

                // Service Charges apply here
                lstMeetGreet_Search_Result = MeetGreetServiceRuleBL.ApplyServiceFee(lstMeetGreet_Search_Result, objMeetGreet_Search_RQ);
                // End Service Charges

                bool TP_flag = false;
                // Filtering runs only when a UserGroup is in session. TC users get SetPolicy once;
                // every other grouped user, corporate travelers included, reaches the SetPolicy
                // call below because TP_flag is still false there.
                if (SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString()) != null)
                {
                    if (CommonBL.Is_CorporateTraveler())
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.TravelManager.ToString()) != null)
                        {
                            // A non-numeric TravelManager value makes Convert.ToInt32 throw, which
                            // ends in the catch.
                            int TP_ID = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.TravelManager.ToString()));
                            lstMeetGreet_Search_Result = CommonFilterRuleBL.MNG_FilterByApprovalRule(lstMeetGreet_Search_Result, TP_ID);

                            if (HttpContextHelper.Current.Session.GetString(En_Session.LoggedUserType.ToString()) == null)
                            {
                                CommonFilterRuleBL.SetMinMaxDetailTPSummary(lstMeetGreet_Search_Result, "MeetGreet");
                            }
                        }
                    }
                    else if (CommonBL.Is_TCUser())
                    {
                        if (TP_flag == false)
                        {
                            lstMeetGreet_Search_Result = (List<MeetGreet_Search_Result>)CommonFilterRuleBL.SetPolicy(lstMeetGreet_Search_Result, "MeetGreet");
                            TP_flag = true;
                        }
                    }
                  

                    if (TP_flag == false)
                    {
                        lstMeetGreet_Search_Result = (List<MeetGreet_Search_Result>)CommonFilterRuleBL.SetPolicy(lstMeetGreet_Search_Result, "MeetGreet");
                        TP_flag = true;
                    }
                }

                // Min and max use NetPrice in one pass seeded with the first result; strict
                // comparisons keep the earliest product on ties. Example: prices 120, 80 and 150
                // give min 80 and max 150.
                if (lstMeetGreet_Search_Result.Count > 0)
                {
                    objMeetGreet_Search_RQ.minprice = lstMeetGreet_Search_Result[0].NetPrice;
                    objMeetGreet_Search_RQ.minpricedescription = lstMeetGreet_Search_Result[0].ProductName;
                    objMeetGreet_Search_RQ.maxprice = lstMeetGreet_Search_Result[0].NetPrice;
                    objMeetGreet_Search_RQ.maxpricedescription = lstMeetGreet_Search_Result[0].ProductName;

                    foreach (var r in lstMeetGreet_Search_Result)
                    {
                        if (objMeetGreet_Search_RQ.minprice > r.NetPrice)
                        {
                            objMeetGreet_Search_RQ.minprice = r.NetPrice;
                            objMeetGreet_Search_RQ.minpricedescription = r.ProductName;
                        }

                        if (objMeetGreet_Search_RQ.maxprice < r.NetPrice)
                        {
                            objMeetGreet_Search_RQ.maxprice = r.NetPrice;
                            objMeetGreet_Search_RQ.maxpricedescription = r.ProductName;
                        }
                    }
                }

                // This is checked after filtering, so a search whose results were all removed by
                // policy also fails, and session is left unchanged.
                if (lstMeetGreet_Search_Result.Count == 0)
                {
                    throw new Exception("No Result Found.");
                }

                SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_RQ.ToString(), objMeetGreet_Search_RQ);
                // The request is saved together with its min/max and coupon amount.
                SessionHelper.SetObjectAsJson(En_Session.MeetGreet_Search_Result.ToString(), lstMeetGreet_Search_Result.ToList());
            }
            catch (Exception ex)
            {
                ErrorLogBL.LogError(En_STP_Module.MeetGreet, En_ErrorType.COMAd, "Search_MeetGreet :" + ex.Message, true, ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ServerError, System.Reflection.MethodBase.GetCurrentMethod(), ex));
            }
        }
        #endregion

        #region GetApprovalRuleMsgMNG
        /// <summary>
        /// Returns the msg of the single row that Usp_getApprovalrulemng yields for the user, trip
        /// type and amount; SingleOrDefault throws if more than one row comes back.
        /// </summary>
        public static string GetApprovalRuleMsgMNG(int UserId, int TripTypeId, decimal amount)
        {
            using (STPEntities context = new STPEntities())
            {

                return context.Usp_getApprovalrulemng(UserId, TripTypeId, amount).SingleOrDefault().msg;
            }
        }
        #endregion

        #region FilterMNGResultUsingRule

        /// <summary>
        /// FilterMNGResultUsingRuleMeetGreet
        /// </summary>
        /// <param name="objAirMNGResultList"></param>
        /// <param name="ObjRules"></param>
        /// <returns></returns>
        public static List<MeetGreet_Search_Result> FilterMNGResultUsingRule(List<MeetGreet_Search_Result> objAirMNGResultList, ApprovalRule ObjRules)
        {
            // A null or non-positive MNG_Amount keeps the list as given. Otherwise only prices
            // above zero and at or below the limit remain, so a limit of 200 keeps 150 but drops 0
            // and 250.
            if (ObjRules.MNG_Amount > 0 && ObjRules.MNG_Amount != null)
            {
                objAirMNGResultList = objAirMNGResultList.Where(i => i.TotalBasePrice > 0 && i.TotalBasePrice <= ObjRules.MNG_Amount).ToList();
            }


            return objAirMNGResultList;
        }

        #endregion
    }
}
