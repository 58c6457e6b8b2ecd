/*
 * Serves fare rule text and booking class choices for a flight result kept in session.
 * FetchFareRules reads the current AirResult stored under ARSFile and branches on IsStaticFareRule
 * and Supplier. It either returns fixed terms text from portal settings, joins every stored
 * AirFareRule into HTML blocks, or picks one rule by title from the list stored under AFRFile.
 * SetAirResult takes a result from ARSList by id, sets booking class codes on the chosen segments
 * and writes it back under ARSFile, the same key FetchFareRules reads, so a later FetchFareRules
 * call sees that result.
 */
using VALDEDOR;
using TalviNex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using ZentaVik;
using TalviNex.SabreWebservices;
using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : Classes.BaseController
    {
        /// <summary>
        /// Returns an HTML or plain string for the rules dialog; RuleName only matters in the
        /// branches that pick a single rule, and any exception inside the try is logged and
        /// rethrown as a new one.
        /// </summary>
        public string FetchFareRules(string RuleName)
        {
            string data11 = "";
            string data = "";
            string data1 = "";
            AirResult objAR = new AirResult();
            AirFareRule objAFR = null;
            objAR = SessionHelper.GetObjectFromJson<AirResult>(En_Session.ARSFile.ToString());
            // Triple underscores in the incoming name stand for spaces, so "Rule___16" becomes
            // "Rule 16" before any title comparison below.
            RuleName = RuleName.Replace("___", " ");

            try
            {
                // Static fares return only the first stored rule's description, and this text is
                // neither HtmlEncoded nor wrapped in pre, since the wrapping at the end sits
                // inside the final else.
                if (objAR.IsStaticFareRule)
                {
                    List<AirFareRule> staticAFR = SessionHelper.GetObjectFromJson<List<AirFareRule>>(En_Session.AFRFile.ToString());
                    data = staticAFR[0].Description;
                }
                //bundleFare provider
                else if (objAR.Supplier == En_Provider.DealPortal.ToString() || objAR.Supplier == En_Provider.Trip.ToString()
                   || objAR.Supplier == En_Provider.YatraTBO.ToString() || objAR.Supplier == En_Provider.GoAir.ToString()
                   || objAR.Supplier == En_Provider.AirTransat.ToString())
                {
                    // These suppliers all get the same terms text from portal settings whatever
                    // RuleName holds; like the static case it is returned as is.
                    data = PortalSettingsBL.AATermCondition();
                }
                else if (objAR.Supplier == En_Provider.AirAsia.ToString())
                {
                    data = PortalSettingsBL.PobedaTermCondition();
                }
                else
                {
                    // Loaded once for every remaining branch; some branches check it for null
                    // before use and others iterate it directly.
                    List<AirFareRule> AFR = SessionHelper.GetObjectFromJson<List<AirFareRule>>(En_Session.AFRFile.ToString());

                    // Every rule is rendered in turn, each heading showing origin, destination and
                    // title, with all values HtmlEncoded before they are joined into markup.
                    if (objAR.Supplier == En_Provider.Amadeus.ToString() || objAR.Supplier == En_Provider.ProvA.ToString())
                    {
                        data1 = "";
                        foreach (var item in AFR)
                        {
                            data11 = "<div class=\"rule-heading\">" + WebUtility.HtmlEncode(item.Origin) + " - " + WebUtility.HtmlEncode(item.Destination) + "   Title : " + WebUtility.HtmlEncode(item.RuleTitle) + "<div class=\"c\"></div></div>";
                            data = "<pre class='pre1'>" + WebUtility.HtmlEncode(item.Description) + "</pre>";

                            // data11 holds the heading and data the body; both are appended, and
                            // after the loop data is replaced by the whole join, so an empty list
                            // yields "".
                            data1 += data11 + data + "<div class=\"c\"></div>";
                        }
                        data = data1;
                    }

                    else if (objAR.Supplier == En_Provider.ProvE.ToString())
                    {
                        if (AFR != null)
                        {
                            data1 = "";
                            foreach (var item in AFR)
                            {
                                data11 = "<div class=\"rule-heading\"> " + WebUtility.HtmlEncode(item.RuleTitle) + "<div class=\"c\"></div></div>";
                                // A description containing "RefInfo" is treated as a comma list
                                // whose last part becomes the link target, so "RefInfo,a,b" links
                                // to "b"; any other description is shown as encoded text.
                                data = "<pre class='pre1'>" + ((!item.Description.Contains("RefInfo")) ? WebUtility.HtmlEncode(item.Description) : "<a href=\"" + WebUtility.HtmlEncode(item.Description.Split(',').Last().ToString()) + "\" target=\"_blank\">Click here to download</a>") + "</pre>";

                                data1 += data11 + data + "<div class=\"c\"></div>";
                            }
                            data = data1;
                        }
                    }
                    else if (objAR.Supplier == En_Provider.Spicejet.ToString())
                    {
                    }
                    else if (objAR.Supplier == En_Provider.FlyDubai.ToString())
                    {
                        // Any name containing "PENALTIES" in any case maps to the first title
                        // containing "Penalties CHG". Other names need exactly one
                        // case-insensitive exact title match, and SingleOrDefault throws if two
                        // titles match, which lands in the catch.
                        if (RuleName.ToUpper().Contains("PENALTIES"))
                        {
                            RuleName = "Penalties CHG";
                            objAFR = AFR.FirstOrDefault(c => c.RuleTitle.Contains(RuleName));
                        }
                        else
                        {
                            objAFR = AFR.Where(c => c.RuleTitle.Equals(RuleName, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                        }
                        // Encoded here and wrapped in pre by the step after the branches.
                        data = WebUtility.HtmlEncode(objAFR.Description);
                    }
                    else if (objAR.Supplier == En_Provider.SpicejetStaticFare.ToString())
                    {
                        // Same heading and body blocks as above but without the route; the next
                        // two branches build identical output for their suppliers.
                        data1 = "";
                        foreach (var item in AFR)
                        {
                            data11 = "<div class=\"rule-heading\">" + WebUtility.HtmlEncode(item.RuleTitle) + "<div class=\"c\"></div></div>";
                            data = "<pre class='pre1'>" + WebUtility.HtmlEncode(item.Description) + "</pre>";

                            data1 += data11 + data + "<div class=\"c\"></div>";
                        }
                        data = data1;
                    }

                    else if (objAR.Supplier == En_Provider.IndigoStaticFare.ToString())
                    {
                        data1 = "";
                        foreach (var item in AFR)
                        {
                            data11 = "<div class=\"rule-heading\">" + WebUtility.HtmlEncode(item.RuleTitle) + "<div class=\"c\"></div></div>";
                            data = "<pre class='pre1'>" + WebUtility.HtmlEncode(item.Description) + "</pre>";

                            data1 += data11 + data + "<div class=\"c\"></div>";
                        }
                        data = data1;
                    }
                    else if (objAR.Supplier == En_Provider.TBO.ToString() || objAR.Supplier == En_Provider.ATF.ToString() || objAR.Supplier == En_Provider.SRS.ToString() || objAR.Supplier == En_Provider.SupplierC1.ToString())
                    {
                        data1 = "";
                        foreach (var item in AFR)
                        {
                            data11 = "<div class=\"rule-heading\">" + WebUtility.HtmlEncode(item.RuleTitle) + "<div class=\"c\"></div></div>";
                            data = "<pre class='pre1'>" + WebUtility.HtmlEncode(item.Description) + "</pre>";

                            data1 += data11 + data + "<div class=\"c\"></div>";
                        }
                        data = data1;
                    }
                    else if (objAR.Supplier == En_Provider.Amadeus.ToString() && objAR.Amadeus_PriceType == "N")
                    {
                        data1 = "";
                        foreach (var item in AFR)
                        {
                            data11 = "<div class=\"rule-heading\">" + WebUtility.HtmlEncode(item.RuleTitle) + "<div class=\"c\"></div></div>";
                            data = "<pre class='pre1'>" + WebUtility.HtmlEncode(item.Description) + "</pre>";

                            data1 += data11 + data + "<div class=\"c\"></div>";
                        }
                        data = data1;
                    }
                    else
                    {
                        // Each branch in this group tries to set objAFR to one rule; whatever
                        // stays null is replaced by a placeholder after the group.
                        if (objAR.Supplier == En_Provider.Galileo.ToString() || objAR.Supplier == En_Provider.Indigo.ToString())
                        {
                            // Only an upper-case "PENALTIES" is mapped, because Contains here is
                            // case-sensitive.
                            if (objAR.Supplier == En_Provider.Galileo.ToString() && RuleName.Contains("PENALTIES"))
                            {
                                RuleName = "Rule 16 ( PENALTIES )";
                            }
                            // With Amadeus_PriceType "N" no selection happens, so objAFR stays
                            // null and the placeholder text is shown.
                            if (AFR != null && objAR.Amadeus_PriceType != "N")
                            {
                                // When no title contains the name, the first rule's title is used.
                                // With titles "Rule 1 ( ELIGIBILITY )" and "Rule 16 ( PENALTIES )"
                                // and name "Baggage", the first rule is shown. An empty name
                                // matches every title, so the first rule is also shown.
                                if (!AFR.Any(x => x.RuleTitle.Contains(RuleName)))
                                {
                                    RuleName = AFR.FirstOrDefault().RuleTitle;
                                }
                                objAFR = AFR.FirstOrDefault(c => c.RuleTitle.Contains(RuleName));
                            }
                        }
                        else if (objAR.Supplier == En_Provider.Sabre.ToString())
                        {
                            if (AFR != null)
                            {
                                // Same fallback as above, but both sides are upper-cased so the
                                // match ignores case.
                                if (!AFR.Any(x => x.RuleTitle.ToUpper().Contains(RuleName.ToUpper())))
                                {
                                    RuleName = AFR.FirstOrDefault().RuleTitle;
                                }
                                objAFR = AFR.FirstOrDefault(c => c.RuleTitle.ToUpper().Contains(RuleName.ToUpper()));
                            }
                        }
                        else if (objAR.Supplier == En_Provider.BraveVo.ToString())
                        {
                            if (AFR != null)
                            {
                                // For Bravevo, the fallback is the first title holding "PEN", and
                                // only when there is none is it the first rule.
                                var title = AFR.FirstOrDefault(x => x.RuleTitle.ToUpper().Contains("PEN"))?.RuleTitle;
                                if (string.IsNullOrEmpty(RuleName) || !AFR.Any(x => x.RuleTitle.ToUpper().Contains(RuleName.ToUpper())))
                                {
                                    if (title != null)
                                        RuleName = title;
                                    else
                                        RuleName = AFR.FirstOrDefault().RuleTitle;
                                }

                                // The lookup returns the first title that contains the name, which
                                // may come before the title chosen as the fallback if an earlier
                                // one also contains it.
                                objAFR = AFR.FirstOrDefault(c => c.RuleTitle.ToUpper().Contains(RuleName.ToUpper()));
                            }
                        }
                        else if (objAR.Supplier == En_Provider.AirAstra.ToString() || objAR.Supplier == En_Provider.AirPegasus.ToString() || objAR.Supplier == En_Provider.ATF.ToString() || objAR.Supplier == En_Provider.Corendon.ToString() || objAR.Supplier == En_Provider.FlightInventory.ToString() || objAR.Supplier == En_Provider.InterGlobe.ToString() || objAR.Supplier == En_Provider.LionAir.ToString() || objAR.Supplier == En_Provider.OceanAir.ToString() || objAR.Supplier == En_Provider.PegasusAirlines.ToString() || objAR.Supplier == En_Provider.Serene.ToString() || objAR.Supplier == En_Provider.SkyBird.ToString() || objAR.Supplier == En_Provider.SupplierC1.ToString() || objAR.Supplier == En_Provider.SkyTours.ToString() || objAR.Supplier == En_Provider.TransAsia.ToString())
                        {
                            if (AFR != null)
                            {
                                // Case-sensitive contains match with first-rule fallback, as for
                                // Galileo but without the price-type check.
                                if (!AFR.Any(x => x.RuleTitle.Contains(RuleName)))
                                {
                                    RuleName = AFR.FirstOrDefault().RuleTitle;
                                }
                                objAFR = AFR.FirstOrDefault(c => c.RuleTitle.Contains(RuleName));
                            }
                        }
                        else
                        {
                            if (AFR != null)
                            {
                                // Any other supplier needs an exact case-insensitive title, with
                                // no fallback; more than one match throws and is caught below.
                                objAFR = AFR.Where(c => c.RuleTitle.Equals(RuleName, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                            }
                        }
                        // A missing match yields a rule whose description is the localized
                        // no-description text, so the caller gets a message instead of an empty
                        // string.
                        if (objAFR == null)
                        {
                            objAFR = new AirFareRule();
                            objAFR.RuleTitle = RuleName;
                            objAFR.Description = Resources.GetResourceString("Flight.ReviewsNoDescriptionForRule");
                        }
                        // Encoded because the description is placed inside HTML by the next step.
                        data = WebUtility.HtmlEncode(objAFR.Description);
                    }
                    // Every branch under this else gets a pre wrapper except Spicejet. The
                    // branches that join rules already hold pre blocks, so their output ends up
                    // nested inside an outer pre.
                    if (objAR.Supplier != En_Provider.Spicejet.ToString())
                    {
                        data = "<pre class='pre1'>" + data + "</pre>";
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry uses a fixed key, and the rethrown exception carries only a
                // message built by ErrorHandling, not the original exception as an inner one.
                ErrorLogBL.MyLog("AATermCondition_Error_5535", ex.Message, "Flight", "Log", ex);
                throw new Exception(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Error, MethodBase.GetCurrentMethod(), ex, ""), true));
            }
            return data;
        }

        /// <summary>
        /// Only the first array element is read, as a comma list of ids shaped
        /// "resultId_legIndex_flightIndex_RPH". For example "12_0_1_3" selects result 12,
        /// AirResultFromTo[0].FlightDetails[1] and the booking class whose RPH is "3". Returns
        /// "Success" or "Error" as a string.
        /// </summary>
        public string SetAirResult(string[] lstSegmentId)
        {
            try
            {
                AirResult objAirResult = new AirResult();
                lstSegmentId = lstSegmentId[0].Split(',').ToArray();
                // The result id is taken from the first id only, and every later id is applied to
                // that same result.
                int _AirResultId = Convert.ToInt32(lstSegmentId[0].Split('_')[0]);
                List<AirResult> lstARS = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.ARSList.ToString());
                objAirResult = lstARS.FirstOrDefault(x => x.AirResultId == _AirResultId);
                foreach (var item in lstSegmentId)
                {
                    string[] _seg = item.Split('_');
                    // Copies ResBookDesigCode from the BookingClassAvails entry whose RPH equals
                    // the fourth id part into the segment itself.
                    objAirResult.AirResultFromTo[Convert.ToInt32(_seg[1])].FlightDetails[Convert.ToInt32(_seg[2])].ResBookDesigCode = objAirResult.AirResultFromTo[Convert.ToInt32(_seg[1])].FlightDetails[Convert.ToInt32(_seg[2])].BookingClassAvails.FirstOrDefault(x => x.RPH == _seg[3]).ResBookDesigCode;
                    // Each chosen segment gets MarriageGrp "O".
                    objAirResult.AirResultFromTo[Convert.ToInt32(_seg[1])].FlightDetails[Convert.ToInt32(_seg[2])].MarriageGrp = "O";
                }
                // Replaces the session value under ARSFile, which FetchFareRules reads as the
                // current result.
                SessionHelper.SetObjectAsJson(En_Session.ARSFile.ToString(), objAirResult);
                return "Success";
            }
            catch (Exception)
            {
                // Any failure, such as a non-numeric id part or an index out of range, is returned
                // as "Error" with nothing logged, and the write to ARSFile is not reached.
                return "Error";
            }
        }
    }
}
