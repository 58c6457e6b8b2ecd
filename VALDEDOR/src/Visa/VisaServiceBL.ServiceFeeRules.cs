/*
 * Manages visa service fee rules and visa dynamic field settings, and resolves which fee rules
 * apply to the current session. Toggle and delete methods stamp who made the change, when, and
 * from which IP, taking the user name from the HTTP context. Both rule lookups call the same
 * stored procedure, Usp_GetAppliedVisaserviceRule, and copy each result row into a VisaServicefee
 * object. visaServicesActiveRules builds the procedure arguments from session state and the visa
 * type master, while GetVisaServiceFeeRuleslist takes them from its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using TalviNex.Visa;
using TalviNex;
using VALDEDOR.Users;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Sets one flag column of a VisaDynamicFieldMaster row to 1 or 0, where the column is
        /// chosen by name at run time, and records the audit fields in the same statement.
        /// </summary>
        public static void ChangeVisaDynamicFieldActivation(bool Status, int VisaFieldId, string colName)
        {

            // The timestamp is passed as text with the month first, so it is not sent as a
            // DateTime parameter.
            var modifyOn = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            var modifyBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
            var modifyIp = Utility.GetClientIPAddress();

            // A column name cannot be passed as a SQL parameter, so it is spliced into the
            // statement text; only identifier-shaped names pass this check. A null, empty or
            // non-matching name returns without updating anything and without signalling an error.
            if (!Regex.IsMatch(colName ?? "", "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return;
            }

            using (STPEntities entities = new STPEntities())
            {
                if (Status)
                {
                    // ExecuteSqlRaw turns the {0} to {3} placeholders into database parameters, so
                    // only colName is part of the SQL text itself.
                    string sqlQry = "Update VisaDynamicFieldMaster Set "+ colName + " = 1, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where VisaFieldId = {3}";
                    entities.Database.ExecuteSqlRaw(sqlQry, modifyBy, modifyOn, modifyIp, VisaFieldId);

                }
                else
                {
                    string sqlQry = "Update VisaDynamicFieldMaster Set "+ colName +" = 0, ModifyBy = {0}, ModifyOn = {1}, ModifyIP = {2} where VisaFieldId = {3} ";
                    entities.Database.ExecuteSqlRaw(sqlQry, modifyBy, modifyOn, modifyIp, VisaFieldId);

                }

                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Loads the fee rule by id and deletes it; an unknown id does nothing.
        /// </summary>
        public static void DeleteVisaServiceFee(int FilterRuleId)
        {
            var data = FatchVisaServicByID(FilterRuleId);
            if (data != null)
            {
                using (STPEntities entities = new STPEntities())
                {
                    // The audit values are set on the loaded object before it is removed.
                    data.ModifyOn = DateTime.Now;
                    data.ModifyBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    data.ModifyIP = Utility.GetClientIPAddress();
                    entities.SaveChanges();
                    // Attach makes this new context track the fetched entity, so that Remove marks
                    // it deleted and the final SaveChanges issues the DELETE.
                    entities.VisaServicefee.Attach(data);
                    entities.VisaServicefee.Remove(data);
                    entities.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Follows the same load, stamp, attach and remove sequence as DeleteVisaServiceFee, but
        /// for a dynamic field.
        /// </summary>
        public static void DeleteVisaDynamicField(int VisaFieldId)
        {
            var data = FatchVisaDynamicField(VisaFieldId);
            if (data != null)
            {
                using (STPEntities entities = new STPEntities())
                {
                    data.ModifyOn = DateTime.Now;
                    data.ModifyBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    data.ModifyIP = Utility.GetClientIPAddress();
                    entities.SaveChanges();
                    entities.VisaDynamicFieldMaster.Attach(data);
                    entities.VisaDynamicFieldMaster.Remove(data);
                    entities.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Returns the fee rules for the logged-in corporate or customer, the visa type and its
        /// country, and the nationality. Any exception is logged and produces null rather than an
        /// empty list, so callers must check for null.
        /// </summary>
        public static List<VisaServicefee> visaServicesActiveRules(Visa_Search_RQ visa_Search_RQ, string NationalityCode, int VisaActionTypeID = 0)
        {
            try
            {
                string appliedTo = "";
                int appliedtoList = 0;
                string visatypeId = "";
                string CountryCode = "";

                // A request VisaTypeId of 0 means none was given, so VisaActionTypeID is used
                // instead. For example, a VisaTypeId of 0 with a VisaActionTypeID of 7 yields "7".
                if(visa_Search_RQ?.VisaTypeId != 0)
                {
                    visatypeId = visa_Search_RQ.VisaTypeId.ToString();
                }else
                {
                    visatypeId = VisaActionTypeID.ToString();
                }

                // The corporate session key is checked before the customer key, so a session
                // holding both is treated as corporate.
                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Sess_CorpID.ToString()) != null)
                {//agent logged in

                    appliedTo = En_ServiceFeeType_Applied_Type.Corporate.ToString();
                    appliedtoList = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Sess_CorpID.ToString()));
                    if (appliedtoList > 0)
                    {
                        Corporate corporate = CorporateBL.FetchById(appliedtoList);
                        if (corporate != null)
                        {
                            if (corporate.IswalkinCustomer != null)
                            {
                                // Walk-in corporates are looked up without an applied-to filter.
                                // For example, Sess_CorpID "25" for a walk-in corporate resets the
                                // values to "" and 0, the same as an anonymous session.
                                if (corporate.IswalkinCustomer == true)
                                {
                                    appliedTo = "";
                                    appliedtoList = 0;
                                }
                            }
                        }
                    }


                }
                else if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.ssUserID.ToString()) != null)//customer logged in
                {
                    // Customer sessions filter by the numeric user id stored under ssUserID.
                    appliedTo = En_ServiceFeeType_Applied_Type.Customer.ToString();
                    appliedtoList = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.ssUserID.ToString()));
                }

                // The destination country comes from the visa type master record; if that record
                // or its Country is missing, CountryCode stays empty.
                var visaTypes = VisaTypeMasterBL.FetchById(Convert.ToInt32(visatypeId));
                if (visaTypes != null)
                {
                    if (visaTypes.Country != null)
                    {
                        CountryCode = visaTypes.Country;
                    }
                }
                // An explicit NationalityCode argument takes precedence over the nationality in
                // the search request.
                if (string.IsNullOrEmpty(NationalityCode))
                {
                    if (visa_Search_RQ.CountryOfNationality != null)
                    {
                        NationalityCode = visa_Search_RQ?.CountryOfNationality;
                    }
                }

                var output = new List<VisaServicefee>();
                using (STPEntities entities = new STPEntities())
                {
                    // The third procedure argument is always null in both lookups; rule matching
                    // and the order of the rows are decided by the procedure.
                    var VisaservicesRules = entities.Usp_GetAppliedVisaserviceRule(appliedTo, appliedtoList, null, visatypeId, CountryCode, NationalityCode).ToList();


                    foreach (var visaservicesRule in VisaservicesRules)
                    {
                        // The copy includes VisaSaleAmount and ChildVisaSaleAmount, which
                        // GetVisaServiceFeeRuleslist does not set.
                        VisaServicefee visaServicefee = new VisaServicefee
                        {
                            VisaServiceid = visaservicesRule.VisaServiceid,
                            AppliedTo = visaservicesRule.AppliedTo,
                            AppliedtoList = visaservicesRule.AppliedtoList,
                            Country = visaservicesRule.Country,
                            VisaType = visaservicesRule.VisaType,
                            CouponCode = visaservicesRule.CouponCode,
                            SFtype = visaservicesRule.SFtype,
                            Amount = visaservicesRule.Amount,
                            BrandId = visaservicesRule.BrandId,
                            Percentage = visaservicesRule.Percentage,
                            ChildPercentage = visaservicesRule.ChildPercentage,
                            ChildAmount = visaservicesRule.ChildAmount,
                            ServiceApplicableType = visaservicesRule.ServiceApplicableType,
                            ExcecutionSequance = visaservicesRule.ExcecutionSequance,
                            CreatedBy = visaservicesRule.CreatedBy,
                            CreatedOn = visaservicesRule.CreatedOn,
                            ModifyBy = visaservicesRule.ModifyBy,
                            ModifyOn = visaservicesRule.ModifyOn,
                            CreateIP = visaservicesRule.CreateIP,
                            ModifyIP = visaservicesRule.ModifyIP,
                            IsRetain = visaservicesRule.IsRetain,
                            VisaSaleAmount = visaservicesRule.VisaSaleAmount,
                            ChildVisaSaleAmount = visaservicesRule.ChildVisaSaleAmount,
                        };
                        output.Add(visaServicefee);
                    }
                }

                return output;
            }
            catch (Exception ex)
            {
                // Failures are logged here and not rethrown.
                Log.Error("Error in visaServicesActiveRules", ex);
                return null;
            }
        }


        /// <summary>
        /// GetVisaserviceRules
        /// </summary>
        /// <param name="ApplyToType"></param>
        /// <param name="ApplyToId"></param>
        /// <param name="VisatypeId"></param>
        /// <param name="CountryCode"></param>
        /// <param name="NationalityCode"></param>
        public static List<VisaServicefee> GetVisaServiceFeeRuleslist( string ApplyToType, int ApplyToId , string VisatypeId, string CountryCode, string NationalityCode)
        {
            var output = new List<VisaServicefee>();

            using (STPEntities entities = new STPEntities())
            {
                var VisaservicesRules = entities.Usp_GetAppliedVisaserviceRule(ApplyToType, ApplyToId, null, VisatypeId, CountryCode, NationalityCode).ToList();
                foreach (var visaservicesRule in VisaservicesRules)
                {
                    // Sale amount fields are not copied here, so they keep their defaults on the
                    // returned objects.
                    VisaServicefee visaServicefee = new VisaServicefee
                    {
                        VisaServiceid = visaservicesRule.VisaServiceid,
                        AppliedTo = visaservicesRule.AppliedTo,
                        AppliedtoList = visaservicesRule.AppliedtoList,
                        Country = visaservicesRule.Country,
                        VisaType = visaservicesRule.VisaType,
                        CouponCode = visaservicesRule.CouponCode,
                        SFtype = visaservicesRule.SFtype,
                        Amount = visaservicesRule.Amount,
                        BrandId = visaservicesRule.BrandId,
                        Percentage = visaservicesRule.Percentage,
                        ChildPercentage = visaservicesRule.ChildPercentage,
                        ChildAmount = visaservicesRule.ChildAmount,
                        ServiceApplicableType = visaservicesRule.ServiceApplicableType,
                        ExcecutionSequance = visaservicesRule.ExcecutionSequance,
                        CreatedBy = visaservicesRule.CreatedBy,
                        CreatedOn = visaservicesRule.CreatedOn,
                        ModifyBy = visaservicesRule.ModifyBy,
                        ModifyOn = visaservicesRule.ModifyOn,
                        CreateIP = visaservicesRule.CreateIP,
                        ModifyIP = visaservicesRule.ModifyIP,
                        IsRetain = visaservicesRule.IsRetain,
                    };
                    output.Add(visaServicefee);
                }

            }

            return output;
        }


    }
}
