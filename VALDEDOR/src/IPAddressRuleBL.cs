/*
 * Provides database access for IP address rules: fetching rules and their user links, paging them
 * for a grid, checking whether an address is blocked, and inserting, updating, toggling and
 * deleting rules. Each method opens and disposes its own STPEntities context, so entities returned
 * by one method are detached when another method uses them. Addresses are stored and looked up in
 * one format, each octet padded to three digits and joined into a 12-digit string, so that what
 * Insert and Update write has the same shape that the block checks pass to the stored procedures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Web;
using TalviNex;
using ZentaVik;
using STPSessionHelper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Internal;


namespace VALDEDOR
{
    public class IPAddressRuleBL
    {
        public static IPAddressRule FetchIPAdressRuleById(int ipAddressRuleId)
        {
            using (STPEntities DB = new STPEntities())
            {

                // Loads the rule together with its user link collection, because the context is
                // disposed on return and the links could not be loaded later. Returns null when no
                // rule has this id.
                IPAddressRule objIPAddressRule = DB.IPAddressRule
                                                    .Include("IPAddressRule_User_Link")
                                                    .Where(f => f.IPAddressRuleId == ipAddressRuleId).SingleOrDefault();

                return objIPAddressRule;
            }
        }
        public static IPAddressRule_User_Link FetchIPAdress_User_LinkById(int ipAddressRuleId)
        {
            using (STPEntities DB = new STPEntities())
            {

                // SingleOrDefault gives null when the rule has no link and throws if more than one
                // link row has this rule id. The link comes back detached from its own context.
                IPAddressRule_User_Link objIPAddressRule_User_Link = DB.IPAddressRule_User_Link
                    .Where(f => f.IPAddressRuleId == ipAddressRuleId).SingleOrDefault();

                return objIPAddressRule_User_Link;
            }
        }
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities dataContext = new STPEntities())
            {
                int records;
                // GridCommonSettings applies the grid's paging and filtering to the view and
                // reports the total number of matching rows through records.
                var queryData = dataContext.vw_IpAddress.AsQueryable().GridCommonSettings<vw_IpAddress>(grid, out records);

                var data = new
                {
                    TotalPages = (int)Math.Ceiling((double)records / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = records,
                    Records = (from host in queryData
                               select new
                               {
                                   // Only these view columns reach the client, and ToArray runs
                                   // the query while the context is still open.
                                   host.IPAddressRuleId,
                                   host.IsGeneral,
                                   host.IsActive,
                                   host.IsInclude,
                                   host.FromRange,
                                   host.ToRange,
                                   host.Remarks,
                                   host.IsCorporate,
                                   host.IsSubAdmin,
                                   host.IsTC
                               }).ToArray(),
                };

                return new JsonResult(data);
            }
        }
        public static bool Is_IPAddress_Blocked(string strIPaddress)
        {
            // Skips the lookup entirely, reporting not blocked, when the first portal settings
            // entry is in CERT mode or the machine name matches one of the two listed names; the
            // session flag below is not set on this path.
            if (OBVATOStaticData.ST_PORTAL_SETTINGS[0].Air_Is_CERT_Mode || Environment.MachineName.ToLower()=="devhost-a" || Environment.MachineName.ToLower() == "devhost-b")
            {
                return false;
            }
            string[] arrIPaddress = new string[4];
            arrIPaddress = strIPaddress.Split('.');
            bool? isBlock =false;
            try
            {
                using (STPEntities stpEntities = new STPEntities())
                {
                   

                    string ipAddress = Convert.ToInt32(arrIPaddress[0]).ToString("000") + Convert.ToInt32(arrIPaddress[1]).ToString("000") + Convert.ToInt32(arrIPaddress[2]).ToString("000") + Convert.ToInt32(arrIPaddress[3]).ToString("000");
                    isBlock = stpEntities.Usp_IsIpAddress_Blocked(ipAddress).Select(s => s.Result).SingleOrDefault();
                }
            }
            catch
            {
                
            }
            // Set after every lookup, whether or not the address was blocked, including when the
            // lookup failed.
            HttpContextHelper.Current.Session.SetString(En_Session.SP_IPFlow.ToString(), "true");
            return isBlock.Value;
        }

        public static bool Is_IPAddress_BlockedByUser(string strIPaddress, string type,int UserId)
        {
             string[] arrIPaddress = new string[4];
            arrIPaddress = strIPaddress.Split('.');
            bool? isBlock = false;
            // Input with fewer than four dot-separated parts returns false without a query; with
            // more than four parts only the first four are used.
            if ((arrIPaddress.Count() < 4))
            {
                return isBlock.Value;
            }
            using (STPEntities stpEntities = new STPEntities())
            {
                string ipAddress = Convert.ToInt32(arrIPaddress[0]).ToString("000") + Convert.ToInt32(arrIPaddress[1]).ToString("000") + Convert.ToInt32(arrIPaddress[2]).ToString("000") + Convert.ToInt32(arrIPaddress[3]).ToString("000");
                // The stored procedure receives the padded address, the type and the user id as
                // text.
                isBlock = stpEntities.Usp_IsIpAddress_Blocked_ByUser(ipAddress, type, UserId.ToString()).Select(s => s.Result).SingleOrDefault();
            }
            return isBlock.Value;
        }
        public static string GetCommaSeperatedString(List<string> lstString)
        {
            string commaSeperatedString = "";
            if (lstString != null)
            {
               
                foreach (string s in lstString)
                {
                    // Wraps each item in # so every entry is delimited on both sides, then the
                    // trailing comma is cut below: ["A","B"] gives "#A#,#B#,", then "#A#,#B#". A
                    // null or empty list gives "".
                    commaSeperatedString += "#"+s + "#,";
                }
                if (commaSeperatedString !="")
                {
                    commaSeperatedString = commaSeperatedString.Substring(0,commaSeperatedString.Length - 1);
                }
            }
            return commaSeperatedString;
        }
        public static void Insert(IPAddressRule objIPAddressRule,List<string> lstCorporateAdmin,List<string> lstSubAgencyAdmin, List<string> lstTC)
        {
            using (STPEntities stpEntities = new STPEntities())
            {
                // Writes the range bounds in the same padded 12-digit form that the block checks
                // build from an incoming address.
                objIPAddressRule.From_IPAddress = objIPAddressRule.From_FirstBit.ToString("000") + objIPAddressRule.From_SecondBit.ToString("000") + objIPAddressRule.From_ThirdBit.ToString("000") + objIPAddressRule.From_FourthBit.ToString("000");
                objIPAddressRule.To_IPAddress = objIPAddressRule.To_FirstBit.ToString("000") + objIPAddressRule.To_SecondBit.ToString("000") + objIPAddressRule.To_ThirdBit.ToString("000") + objIPAddressRule.To_FourthBit.ToString("000");

                // A general rule never gets a user link; a non-general rule gets one only when at
                // least one list is non-null, and a null list is stored as "".
                if (!objIPAddressRule.IsGeneral.GetValueOrDefault())
                {
                    if (lstCorporateAdmin != null || lstSubAgencyAdmin != null || lstTC != null)
                    {
                        IPAddressRule_User_Link _user_Link = new IPAddressRule_User_Link() { 
                        CorporateAdminList= GetCommaSeperatedString(lstCorporateAdmin),
                        SubAgencyAdminList= GetCommaSeperatedString(lstSubAgencyAdmin),
                        TCList= GetCommaSeperatedString(lstTC),
                        };
                        // Adding the link through the rule's collection lets the single
                        // SaveChanges insert both rows and set the link's rule id.
                        objIPAddressRule.IPAddressRule_User_Link.Add(_user_Link);

                    }
                }



                stpEntities.IPAddressRule.Add(objIPAddressRule);
                stpEntities.SaveChanges();
            }
        }
        public static void Update(IPAddressRule objIPAddressRule, List<string> lstCorporateAdmin, List<string> lstSubAgencyAdmin, List<string> lstTC)
        {

            try
            {
                objIPAddressRule.From_IPAddress = objIPAddressRule.From_FirstBit.ToString("000") + objIPAddressRule.From_SecondBit.ToString("000") + objIPAddressRule.From_ThirdBit.ToString("000") + objIPAddressRule.From_FourthBit.ToString("000");
                objIPAddressRule.To_IPAddress = objIPAddressRule.To_FirstBit.ToString("000") + objIPAddressRule.To_SecondBit.ToString("000") + objIPAddressRule.To_ThirdBit.ToString("000") + objIPAddressRule.To_FourthBit.ToString("000");

                using (STPEntities stpEntities = new STPEntities())
                {
                    // The link is fetched through a separate context, so it is detached here;
                    // Update and Remove below attach it to this context.
                    IPAddressRule_User_Link _user_Link = IPAddressRuleBL.FetchIPAdress_User_LinkById(objIPAddressRule.IPAddressRuleId);
                    // Four outcomes: no link and a non-general rule with some list creates one; no
                    // link otherwise changes nothing; an existing link is rewritten for a
                    // non-general rule and deleted when the rule has become general.
                    if (_user_Link == null)
                    {

                            if (!objIPAddressRule.IsGeneral.GetValueOrDefault() && (lstCorporateAdmin != null || lstSubAgencyAdmin != null || lstTC != null))
                            {
                                _user_Link = new IPAddressRule_User_Link()
                                {
                                    IPAddressRuleId = objIPAddressRule.IPAddressRuleId,
                                    CorporateAdminList = GetCommaSeperatedString(lstCorporateAdmin),
                                    SubAgencyAdminList = GetCommaSeperatedString(lstSubAgencyAdmin),
                                    TCList = GetCommaSeperatedString(lstTC),
                                };
                                stpEntities.IPAddressRule_User_Link.Add(_user_Link);

                            }
                        
                    }
                    else
                    {
                        if (!objIPAddressRule.IsGeneral.GetValueOrDefault())
                        {
                            _user_Link.CorporateAdminList= GetCommaSeperatedString(lstCorporateAdmin);
                            _user_Link.SubAgencyAdminList= GetCommaSeperatedString(lstSubAgencyAdmin);
                            _user_Link.TCList= GetCommaSeperatedString(lstTC);
                            stpEntities.IPAddressRule_User_Link.Update(_user_Link);
                        }
                        else
                        {
                            stpEntities.IPAddressRule_User_Link.Remove(_user_Link);
                        }
                    }
                        // Marks the rule as modified so its fields, including the recomputed
                        // address strings, are written in the same SaveChanges as the link change.
                        stpEntities.IPAddressRule.Update(objIPAddressRule);
                    stpEntities.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown, so the caller still sees the failure.
                Log.Error("Error in Update IPAddressRuleBL", ex);
                throw;
            }
        }
        public static void ChangeIPAddressRuleActivation_Includeaction(En_IPAddressRuleStatus OperationStatus, bool Status, int IPaddressRuleId)
        {
            using (STPEntities stp = new STPEntities())
            {
                // Only four combinations act: true with Active or Include sets the flag to 1,
                // false with Active or Exlude sets it to 0. True with Exlude or false with Include
                // changes nothing.
                if (Status == true)
                {
                    if (OperationStatus == En_IPAddressRuleStatus.Active)
                    {
                        stp.ExecuteStoreCommand("update IPAddressRule set IsActive=1 where IPAddressRuleId='" + IPaddressRuleId.ToString() + "'");
                    }
                    else if (OperationStatus == En_IPAddressRuleStatus.Include)
                    {
                        stp.ExecuteStoreCommand("update IPAddressRule set IsInclude=1 where IPAddressRuleId='" + IPaddressRuleId.ToString() + "'");
                    }
                }
                else
                {
                    if (OperationStatus == En_IPAddressRuleStatus.Active)
                    {
                        stp.ExecuteStoreCommand("update IPAddressRule set IsActive=0 where IPAddressRuleId='" + IPaddressRuleId.ToString() + "'");
                    }
                    else if (OperationStatus == En_IPAddressRuleStatus.Exlude)
                    {
                        stp.ExecuteStoreCommand("update IPAddressRule set IsInclude=0 where IPAddressRuleId='" + IPaddressRuleId.ToString() + "'");
                    }
                }
                stp.SaveChanges();
            }
        }
        public static bool ChangeIPAddressRuleInclExcl(bool Status)
        {
            using (STPEntities stp = new STPEntities())
            {
                if (Status == true)
                {
                    // Sets IsInclude on every rule, not one. The return value is always the
                    // opposite of Status.
                    stp.ExecuteStoreCommand("update IPAddressRule set IsInclude=1");
                    stp.SaveChanges();
                    return false;
                }
                else
                {
                    stp.ExecuteStoreCommand("update IPAddressRule set IsInclude=0");
                    stp.SaveChanges();
                    return true;
                }
            }
        }
        public static void Delete(int IPaddressRuleId)
        {
            // The rule is loaded by another context, including its links, so it must be attached
            // to this context before Remove can mark it deleted. An unknown id does nothing.
            IPAddressRule objIPAddressRule = IPAddressRuleBL.FetchIPAdressRuleById(IPaddressRuleId);
            if (objIPAddressRule != null)
            {
                using (STPEntities stpEntities = new STPEntities())
                {
                    stpEntities.IPAddressRule.Attach(objIPAddressRule);
                    stpEntities.IPAddressRule.Remove(objIPAddressRule);
                    stpEntities.SaveChanges();

                }
            }
        }

    }
}
