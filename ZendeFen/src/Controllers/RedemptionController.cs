/*
 * Lets a shopper pay part of a flight booking with loyalty points. It sends or resends a one-time
 * code to a mobile number and verifies it. It then loads the member's balance, point rate and
 * point limits into the flight offer held in session, and validates and records an amount to apply
 * against that offer. The session offer under AirSearchSelectedOffer is the shared state, so
 * VerifyRedemptionOTP must run before ApplyBounzPoints, which reads the rate, balance and limits
 * it stored. Every JSON action returns Success and Message, and any exception becomes a 500 whose
 * message comes from ErrorMessageRoleWise.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.BounzPoint;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using ObbeMex;
using System.Reflection;
using System.Web;
using static ZentaVik.ErrorHandling;

namespace ZendeFen.Controllers
{
    public class RedemptionController : Controller
    {
        #region Send OTP

        /// <summary>
        /// Send redemption OTP API
        /// </summary>
        /// <param name="Countrycode">Countrycode</param>
        /// <param name="Mobilenumber">Mobilenumber</param>
        /// <returns></returns>
        public IActionResult SendRedemptionOTP(string Countrycode, string Mobilenumber)
        {
            try
            {
                // Whatever text the API returns is passed to the caller unchanged as Message.
                string Message = RedemptionAPI.SendRedemptionOTPAPI(Countrycode, Mobilenumber);
                return Ok(new
                {
                    Success = true,
                    Message = Message
                });
            }
            catch (Exception ex)
            {
                // The exception is turned into a display message by the shared error helpers, and
                // the response is a 500 with Success false, so clients must check the status code
                // as well as Success.
                string strMsg = ErrorMessageRoleWise(CustomErrorMessage(En_ExceptionType.Page, MethodBase.GetCurrentMethod(), ex), true);
                return StatusCode(500, new
                {
                    Success = false,
                    Message = strMsg
                });
            }
        }

        #endregion Send OTP

        #region Verify OTP

        /// <summary>
        /// Verify redemption OTP API
        /// </summary>
        /// <param name="Countrycode">Countrycode</param>
        /// <param name="Mobilenumber">Mobilenumber</param>
        /// <param name="OTP">OTP</param>
        /// <param name="Module">Module</param>
        /// <returns></returns>
        public IActionResult VerifyRedemptionOTP(string Countrycode, string Mobilenumber, string OTP, string Module)
        {
            try
            {
                // Only the exact text "Success" counts as verified. Any other reply, a null
                // profile, or a profile without a membership number skips to the throw below, so
                // the caller gets a 500.
                string Message = RedemptionAPI.VerifyRedemptionOTPAPI(Countrycode, Mobilenumber, OTP);
                string BounzAvailAmount = string.Empty;
                string BounzMembershipName = string.Empty;
                if (Message == "Success")
                {
                    var mbrobj = RedemptionAPI.MemberProfile(Countrycode, Mobilenumber);
                    if (mbrobj != null && mbrobj.ContainsKey("BounzMembershipNo"))
                    {
                        var mbrpoint = RedemptionAPI.GetRedemptionPoints(mbrobj["BounzMembershipNo"]);
                        // The rate is currency per point and falls back to 0.005 when the setting
                        // is empty. For example, 2000 points at 0.005 are worth 10 in currency.
                        string PointRate = string.IsNullOrEmpty(Shared.Value("BounzPoint_PointRate")) ? "0.005" : Shared.Value("BounzPoint_PointRate");

                        decimal BounzTotalPointAvail = 0;
                        string BounzTotalAmountAvail = string.Empty;
                        string BounzMaxAllowPointAvailed = string.Empty;

                        // Only the Flight module stores anything. Any other module still returns
                        // Success, with zero points and empty amount strings.
                        if (Module == En_BookingType.Flight.ToString())
                        {
                            // If no offer is in session yet, a new AirResult is created so the
                            // member's points data is still saved.
                            AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirSearchSelectedOffer.ToString()) ?? new AirResult();
                            objAirResult.BounzMobileCountrycode = Countrycode;
                            objAirResult.BounzMobileNumber = Mobilenumber;
                            objAirResult.BounzMembershipName = mbrobj["BounzMembershipName"];
                            objAirResult.BounzMembershipNo = mbrobj["BounzMembershipNo"];
                            // The balance, minimum and maximum come back as text and are parsed
                            // with Convert.ToDecimal, so a non-numeric value throws and ends in
                            // the 500 branch.
                            objAirResult.BounzTotalPoint = Convert.ToDecimal(mbrpoint["point_balance"].ToString());
                            objAirResult.BounzPointRate = Convert.ToDecimal(PointRate);
                            // Total currency value is balance times rate: 2000 points at 0.005
                            // gives 10.
                            objAirResult.BounzTotalAmount = objAirResult.BounzTotalPoint * objAirResult.BounzPointRate;
                            objAirResult.BounzMinAllowPoint = Convert.ToDecimal(mbrpoint["min_points_allowed"].ToString());
                            objAirResult.BounzMaxAllowPoint = Convert.ToDecimal(mbrpoint["max_points_allowed"].ToString());
                            // The updated offer must be written back, because the session holds a
                            // JSON copy and changes to the local object are not kept otherwise.
                            SessionHelper.SetObjectAsJson(En_Session.AirSearchSelectedOffer.ToString(), objAirResult);

                            BounzMembershipName = objAirResult.BounzMembershipName;
                            BounzTotalPointAvail = Convert.ToDecimal(mbrpoint["point_balance"].ToString());
                            BounzTotalAmountAvail = objAirResult.BounzTotalAmount.ToString() + " " + ZendeFen.Classes.Helper.GetCurrencyName();
                            // Shows the maximum in points, followed in brackets by the currency
                            // name and its currency value, e.g. 4000 points at 0.005 shows 4000
                            // and a currency value of 20.
                            BounzMaxAllowPointAvailed = objAirResult.BounzMaxAllowPoint.ToString() + " (" + ZendeFen.Classes.Helper.GetCurrencyName() + " " + (objAirResult.BounzMaxAllowPoint * objAirResult.BounzPointRate).ToString() + ")";
                        }

                        return Ok(new
                        {
                            Success = true,
                            Message = "Success",
                            BounzPointsAvail = BounzTotalPointAvail,
                            BounzAmountAvail = BounzTotalAmountAvail,
                            BounzPointMaxAllowedAvail = BounzMaxAllowPointAvailed,
                            BounzMembershipName = BounzMembershipName
                        });
                    }
                }
                // Reached whenever verification or the profile lookup did not succeed; the generic
                // message goes through the catch like any other error.
                throw new Exception("Unexpected error occurred. Please try again later.");
            }
            catch (Exception ex)
            {
                string strMsg = ErrorMessageRoleWise(CustomErrorMessage(En_ExceptionType.Page, MethodBase.GetCurrentMethod(), ex), true);
                return StatusCode(500, new
                {
                    Success = false,
                    Message = strMsg
                });
            }
        }

        #endregion Verify OTP

        #region Resend OTP

        /// <summary>
        /// ReSend redemption OTP API
        /// </summary>
        /// <param name="Countrycode">Countrycode</param>
        /// <param name="Mobilenumber">Mobilenumber</param>
        /// <returns></returns>
        public IActionResult ReSendRedemptionOTP(string Countrycode, string Mobilenumber)
        {
            try
            {
                // The API's returned text is ignored here, and the response always says "Success"
                // unless the call throws.
                string Message = RedemptionAPI.ReSendRedemptionOTPAPI(Countrycode, Mobilenumber);
                return Ok(new
                {
                    Success = true,
                    Message = "Success"
                });
            }
            catch (Exception ex)
            {
                string strMsg = ErrorMessageRoleWise(CustomErrorMessage(En_ExceptionType.Page, MethodBase.GetCurrentMethod(), ex), true);
                return StatusCode(500, new
                {
                    Success = false,
                    Message = strMsg
                });
            }
        }

        #endregion Resend OTP

        #region Apply Bounz Points

        /// <summary>
        /// Apply Bounz Points
        /// </summary>
        /// <param name="AppliedAmount">Applied Amount</param>
        /// <param name="Module">Module</param>
        /// <returns></returns>
        public IActionResult ApplyBounzPoints(decimal AppliedAmount, string Module)
        {
            try
            {
                // An empty setting becomes "", which means no extra redemption cap beyond the
                // member's own maximum.
                string MaxRedeemptionAmount = string.IsNullOrEmpty(Shared.Value("BounzPoint_MaxRedeemptionAmount")) ? "" : Shared.Value("BounzPoint_MaxRedeemptionAmount");
                string BounzAppliedAmount = string.Empty;
                if (Module == En_BookingType.Flight.ToString())
                {
                    // Expects the offer saved by VerifyRedemptionOTP, with rate, balance and
                    // limits filled in. Any exception from missing data is caught below and
                    // returned as a 500.
                    AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirSearchSelectedOffer.ToString());
                    // Clears any amount applied earlier, so a rejected attempt leaves the saved
                    // offer with no discount rather than the previous one.
                    objAirResult.BounzAppliedAmount = 0;
                    objAirResult.BounzAppliedPoint = 0;

                    // The comparison is strict: with a balance worth 10, applying exactly 10 is
                    // refused with the not-enough-points message.
                    if (objAirResult.BounzTotalAmount > AppliedAmount)
                    {
                        // Converts the requested currency amount into points: 5 at rate 0.005 is
                        // 1000 points. A zero rate throws here and ends in the 500 branch.
                        decimal AppliedCalcAmount = AppliedAmount / objAirResult.BounzPointRate;
                        decimal BounzMaxAllowPointAvail = objAirResult.BounzMaxAllowPoint;

                        if (!string.IsNullOrEmpty(MaxRedeemptionAmount))
                        {
                            // A value like "10%" caps redemption at that share of NetPrice. With
                            // NetPrice 500, 10% is 50 in currency, which is 10000 points at 0.005.
                            if (MaxRedeemptionAmount.Contains('%'))
                            {
                                MaxRedeemptionAmount = MaxRedeemptionAmount.Replace("%", "");
                                BounzMaxAllowPointAvail = (Convert.ToDecimal(MaxRedeemptionAmount) * objAirResult.NetPrice / 100) / objAirResult.BounzPointRate;
                            }
                            else
                            {
                                // A plain number is a currency cap: "25" at rate 0.005 allows 5000
                                // points.
                                BounzMaxAllowPointAvail = Convert.ToDecimal(MaxRedeemptionAmount) / objAirResult.BounzPointRate;
                            }

                            // The configured cap can only tighten the limit, never raise it above
                            // the member's own maximum points.
                            if (BounzMaxAllowPointAvail > objAirResult.BounzMaxAllowPoint)
                            {
                                BounzMaxAllowPointAvail = objAirResult.BounzMaxAllowPoint;
                            }
                        }

                        // Both bounds are inclusive. For example, with a minimum of 200 points and
                        // a maximum of 4000 at 0.005, amounts from 1 to 20 in currency pass.
                        // Outside that range, the cleared offer is saved and the allowed range is
                        // returned in currency.
                        if (objAirResult.BounzMinAllowPoint > AppliedCalcAmount || BounzMaxAllowPointAvail < AppliedCalcAmount)
                        {
                            SessionHelper.SetObjectAsJson(En_Session.AirSearchSelectedOffer.ToString(), objAirResult);
                            return Ok(new
                            {
                                Success = false,
                                Message = Resources.GetResourceString("Common.BounzDiscountBetween", true, "All") + " " + (objAirResult.BounzMinAllowPoint * objAirResult.BounzPointRate).ToString() + " & " + (Math.Min(objAirResult.BounzMaxAllowPoint, BounzMaxAllowPointAvail) * objAirResult.BounzPointRate).ToString() + " " + ZendeFen.Classes.Helper.GetCurrencyName()
                            });
                        }
                        else
                        {
                            // Both the currency amount and its point equivalent are kept on the
                            // offer, and the offer is saved back to session before the reply.
                            objAirResult.BounzAppliedAmount = AppliedAmount;
                            objAirResult.BounzAppliedPoint = AppliedCalcAmount;
                            BounzAppliedAmount = objAirResult.BounzAppliedAmount.ToString() + " " + ZendeFen.Classes.Helper.GetCurrencyName() + " " + Resources.GetResourceString("Common.SuccessfullyAppliedBounzAmount", true, "All");
                            SessionHelper.SetObjectAsJson(En_Session.AirSearchSelectedOffer.ToString(), objAirResult);

                            return Ok(new
                            {
                                Success = true,
                                Message = BounzAppliedAmount
                            });
                        }
                    }
                    else
                    {
                        // Saves the cleared applied values, then falls through to the
                        // not-enough-points reply below.
                        SessionHelper.SetObjectAsJson(En_Session.AirSearchSelectedOffer.ToString(), objAirResult);
                    }
                }
                // Also the reply for any module other than Flight, which performs no point checks
                // at all.
                return Ok(new
                {
                    Success = false,
                    Message = Resources.GetResourceString("Common.BounzNotEnoughPoints", true, "All")
                });
            }
            catch (Exception ex)
            {
                string strMsg = ErrorMessageRoleWise(CustomErrorMessage(En_ExceptionType.Page, MethodBase.GetCurrentMethod(), ex), true);
                return StatusCode(500, new
                {
                    Success = false,
                    Message = strMsg
                });
            }
        }

        /// <summary>
        /// Apply Bounz Points Price info page
        /// </summary>
        /// <param name="Module">Module</param>
        /// <returns></returns>
        public IActionResult ApplyBounzPointsPriceInfo(string Module)
        {
            // Flight requests are sent to the Home page that shows the price with the points
            // discount.
            if (Module == En_BookingType.Flight.ToString())
            {
                return RedirectToAction("TravellersAddBounzDiscount", "Home", new { airTripType = "Flight" });
            }
            // Any other module gets a 500 with an empty message.
            return StatusCode(500, new
            {
                Success = false,
                Message = ""
            });
        }

        /// <summary>
        /// Travellers payment details page
        /// </summary>
        /// <param name="Module">Module</param>
        /// <returns></returns>
        public IActionResult TravellersPaymentDetails(string Module)
        {
            // Flight requests continue to the Home payment details page.
            if (Module == En_BookingType.Flight.ToString())
            {
                return RedirectToAction("TravellersPaymentDetails", "Home", new { airTripType = "Flight" });
            }
            // Any other module gets a 500 with an empty message.
            return StatusCode(500, new
            {
                Success = false,
                Message = ""
            });
        }

        #endregion Apply Bounz Points
    }
}
