/*
 * Applies corporate travel policy and approval rules to search results held in the session.
 * SetPolicyInResult walks a chain of policy check steps read from the session, following each
 * step's success or fail link until a step yields an action id. FilterByApprovalRule narrows the
 * stored flight results with the strict approval rules of the user's approval level and writes the
 * narrowed list back. IsInPolicy reads the stored flight results and passes them to SetPolicy for
 * flights. These methods share state through session keys that hold the check list and the flight
 * results.
 */
using VALDEDOR.ApprovalDetails;
using VALDEDOR.LavelApproval;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using TalviNex.Insurance;
using TalviNex.MeetGreet;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    #region CommonFilter (APPROVAL FILTER)
    /// <summary>
    /// CommonFilterRuleBL used to apply policy on Flight,Hotel search result.
    /// </summary>
    public static partial class CommonFilterRuleBL
    {
        #region Set Policy in Result

        /// <summary>
        /// Evaluates one step of the policy chain against the result and returns the action id it
        /// reaches. It returns 0 when the step is missing, the service is unknown, or the chain
        /// ends without an action. Example: step 1 fails with FailStId 5, and step 5 passes with
        /// ActionId 2, so the call on step 1 returns 2.
        /// </summary>
        public static short SetPolicyInResult(this int StId, string service, object _result)
        {
            short Key_Id = 0;
            // The check list is read from the session again on every recursive step, so each step
            // uses the list as currently stored.
            List<usp_GetTravelPolicyCheckList_ByCorporate_Result> lstTravelPolicyCheckList = SessionHelper.GetObjectFromJson<List<usp_GetTravelPolicyCheckList_ByCorporate_Result>>(En_Session.Session_TravelPolicyCheckList.ToString());
            usp_GetTravelPolicyCheckList_ByCorporate_Result objTravelPolicyCheckList = lstTravelPolicyCheckList.Where(x => x.StId == StId).FirstOrDefault();
            if (objTravelPolicyCheckList == null)
            {
                return 0;
            }

            bool exp = false;

            // A step that has not been checked yet is evaluated against the result. A step that
            // was already checked reuses its stored IsSuccess outcome, and a null outcome counts
            // as failure.
            if (objTravelPolicyCheckList.IsChecked == null || !Convert.ToBoolean(objTravelPolicyCheckList.IsChecked))
            {
                if (service == "Flight")
                {
                    // _result must be of the type that matches service, or this cast throws.
                    exp = CheckAttributeValueForFlight(objTravelPolicyCheckList, (AirResult)_result);
                }
                else if (service == "Hotel")
                {
                    exp = CheckAttributeValueForHotel(objTravelPolicyCheckList, (Hotel_Search_Result)_result);
                }
                else if (service == "Insurance")
                {
                    exp = CheckAttributeValueForInsurance(objTravelPolicyCheckList, (Ins_Product_Quotation)_result);
                }
                else if (service == "MeetGreet")
                {
                    exp = CheckAttributeValueForMeetGreet(objTravelPolicyCheckList, (MeetGreet_Search_Result)_result);
                }
                else
                {
                    return 0;
                }
            }
            else if (Convert.ToBoolean(objTravelPolicyCheckList.IsChecked))
            {
                exp = objTravelPolicyCheckList.IsSuccess != null && Convert.ToBoolean(objTravelPolicyCheckList.IsSuccess);
            }

            if (exp == true)
            {
                // ActionId is nullable, and a null value gives an empty string here, so this tests
                // that an action is set. An action on a passing step ends the chain.
                if (!string.IsNullOrEmpty(objTravelPolicyCheckList.ActionId.ToString()))
                    return Convert.ToInt16(objTravelPolicyCheckList.ActionId.Value);
            }

            //Start if policy fails or success and next Id is there loop again			
            if (!string.IsNullOrEmpty(exp == true ? objTravelPolicyCheckList.SuccessStId.ToString() : objTravelPolicyCheckList.FailStId.ToString()))
            {
                // The next step id comes from SuccessStId on a pass and from FailStId on a fail. A
                // step without that link returns 0.
                int NextId = Convert.ToInt16(exp == true ? objTravelPolicyCheckList.SuccessStId.Value : objTravelPolicyCheckList.FailStId.Value);
                if (NextId > 0)
                {
                    // When the next step compares prices within a group, the shared GroupStId
                    // keeps the current step id before the chain moves on.
                    if (lstTravelPolicyCheckList.Where(x => x.StId == NextId).FirstOrDefault().Attribute == "PriceCompareinGroup" || lstTravelPolicyCheckList.Where(x => x.StId == NextId).FirstOrDefault().Attribute == "PricePercentCompareinGroup")
                    {
                        GroupStId = Convert.ToInt16(objTravelPolicyCheckList.StId);
                    }
                }
                // Recursion continues from the next step, and its result, including 0, becomes
                // this call's result.
                Key_Id = SetPolicyInResult(NextId, service, _result);
            }
            else
            {
                return 0;
            }

            return Key_Id;
            //End if policy fails or success and next Id is there loop again

        }
        #endregion

        #region Flight Approval Rule
        /// <summary>
        /// FilterByApprovalRule used to filter flights by approval rule.
        /// </summary>
        public static List<AirResult> FilterByApprovalRule(int UserId)
        {
            // Records whether any strict rule was applied, so an empty result from the rules is
            // not replaced by the unfiltered session list.
            bool approvalRuleFilter = false;
            List<AirResult> results = new List<AirResult>();
            List<AirResult> lstResults = new List<AirResult>();

            try
            {
                AirSearchFilter filters = new AirSearchFilter();

                //Get user using USERID
                User userViewModel = Users.UsersBL.FetchUserById(UserId);

                if (userViewModel != null)
                {
                    ApprovalLevel approvalLevelViewModel = ApprovalLavelBL.FetchById((int)userViewModel.LevelId);

                    if (approvalLevelViewModel != null && approvalLevelViewModel.ApprovalRuleIds != null)
                    {
                        // ApprovalRuleIds holds comma-separated rule ids, and each piece is
                        // converted with Convert.ToInt32.
                        string[] approvalIds = approvalLevelViewModel.ApprovalRuleIds.Split(',');
                        for (int i = 0; i < approvalIds.Length; i++)
                        {
                            // A fresh filter for each rule keeps one rule's criteria from carrying
                            // into the next.
                            filters = new AirSearchFilter();

                            ApprovalRule objApproveRule = ApprovalRuleBL.FetchById(Convert.ToInt32(approvalIds[i]));
                            if (objApproveRule != null)
                            {
                                // Only strict rules narrow the results; all other rules are
                                // skipped.
                                if (objApproveRule.StrictFilter == true)
                                {
                                    if (objApproveRule.Air_Amount > 0)
                                    {
                                        // An Air_Amount of 0 or less leaves the price range unset.
                                        // Otherwise, prices from 1 to Air_Amount pass.
                                        filters.FromPrice = 1;
                                        filters.ToPrice = (decimal)objApproveRule.Air_Amount;
                                    }

                                    filters.Refundable = objApproveRule.Air_RefundableOnly.Value;
                                    filters.Class = objApproveRule.Air_Class;
                                    filters.CityCode = objApproveRule.Air_City;
                                    filters.CountryCode = objApproveRule.Air_Country;
                                    if (!string.IsNullOrEmpty(objApproveRule.Air_AirlineCode))
                                    {
                                        filters.AirlineList = new List<string>();
                                        filters.AirlineList.Add(objApproveRule.Air_AirlineCode);
                                    }
                                    lstResults = AirSearchBL.FilterAirResultUsingRule(filters);
                                    // Assigned To Result
                                    results = results.Concat(lstResults).Distinct().ToList();
                                    // The results of all rules are merged, keeping the first entry
                                    // for each AirResultId, so a flight that passes two rules
                                    // appears once.
                                    results = results.GroupBy(x => x.AirResultId).Select(c => c.First()).ToList();
                                    approvalRuleFilter = true;
                                }
                            }
                        }
                    }
                }

                // With no strict rule applied, the stored results are kept. When a strict rule
                // matched nothing, the stored list becomes empty.
                if (!approvalRuleFilter && results.Count <= 0)
                {
                    results = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.Session_AirSearch_Result.ToString());
                }
                SessionHelper.SetObjectAsJson(En_Session.Session_AirSearch_Result.ToString(), results);

                return results;
            }
            catch (Exception)
            {
                // On any failure the exception is passed on to the caller, and the session is
                // left untouched.
                throw;
            }
        }

        #endregion

        #region Set Policy On Result
        /// <summary>
        /// IsInPolicy used to apply travel from travel check list on flight result list.
        /// </summary>
        public static List<AirResult> IsInPolicy(int UserId)
        {
            AirSearch searchRQHeader = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Session_AirSearch_Request.ToString());
            List<AirResult> results = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.Session_AirSearch_Result.ToString());
            try
            {
                // SetPolicy returns an object, which is cast back to the flight list.
                results = (List<AirResult>)SetPolicy(results, "Flight");
                return results;
            }
            catch (Exception)
            {
                // If applying policy fails, the results are returned as they were read from the
                // session.
                return results;
            }
        }
        #endregion
    }
    #endregion
}
