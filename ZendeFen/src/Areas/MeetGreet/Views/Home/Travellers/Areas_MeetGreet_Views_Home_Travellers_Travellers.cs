/*
 * Renders the Meet & Greet travellers page as a Razor view over a PassengerDetailsRequest: a
 * layout section with the steps partial, client script for payment totals, login, coupons, terms
 * and LPO fields, and a form that posts to the Travellers action. Settings read at the top, from
 * configuration and Shared.Value, pick the layout order, fee display, terms popup mode, countdown
 * and whether the payment button appears; they reach the browser only as text written into markup
 * and script. Session data supplies the logged-in user for prefill and the search request for the
 * review partials. In the browser, the payment button calls Verification, which runs IsValid and
 * then either an SMS check or SubmitForm, and SubmitForm posts the form by XHR and acts on the
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.Hosting;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.MeetGreet;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(ZendeFen.Areas.MeetGreet.Views.Home.Travellers.Areas_MeetGreet_Views_Home_Travellers_Travellers), "mvc.1.0.view", "/Areas/MeetGreet/Views/Home/Travellers/Travellers.cshtml")]
namespace ZendeFen.Areas.MeetGreet.Views.Home.Travellers
{
    /// <summary>
    /// Ties this page class to the Travellers.cshtml view path. The Html helper is typed to
    /// PassengerDetailsRequest, which lets the CheckBoxFor, TextBoxFor and ValidationMessageFor
    /// calls below bind to Terms, LPONumber, LPODate and AuthorizeBy.
    /// </summary>
    [RazorCompiledItemMetadata("Identifier", "/Areas/MeetGreet/Views/Home/Travellers/Travellers.cshtml")]
    internal sealed class Areas_MeetGreet_Views_Home_Travellers_Travellers : RazorPage<PassengerDetailsRequest>
    {
        /// <summary>
        /// Writes the whole page in one pass. The order matters: the server values used inside the
        /// script, such as decimalDigits, paymentProvider and showButtonOnTermsPopup, must be
        /// computed before the literal that embeds them is written. The form and the second script
        /// block come after, and they rely on element ids emitted earlier.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Supplies the "SiteInsuranceSteps" section to the layout. The delegate runs only when
            // the layout renders that section, and what it writes then is the _SiteMeetGreetSteps
            // partial.
            DefineSection("SiteInsuranceSteps", () =>
            {
                WriteLiteral("\r\n    ");
                Write(Html.Partial("_SiteMeetGreetSteps"));
                WriteLiteral("\r\n");
                return Task.CompletedTask;
            });

            // Starts as false and is not reassigned in this method. Its text form ("False") is
            // written twice into the Verification script, where it is compared against "True" and
            // "true" to decide whether a credit-card payment goes through the SMS check first.
            bool isSmsVerificationEnabled = false;
            bool isLiveBooking = CommonBL.Is_LiveBooking();
            string liveWebservicesSetting = ConfigurationAccessor.Configurations.GetSection("AppSettings:IsLiveWebservices").Value;
            // An empty or missing setting is treated as "false". Any other text must be a value
            // Convert.ToBoolean accepts, such as "true" or "False"; otherwise the conversion
            // throws and the page fails to render.
            bool isLiveWebservices = Convert.ToBoolean(string.IsNullOrEmpty(liveWebservicesSetting) ? "false" : liveWebservicesSetting);
            // Booking stays allowed unless both live flags below are set. In that case it is reset
            // to false and only the configured date can turn it back on.
            bool isBookingAllowed = true;

            // The non-short-circuit & evaluates both flags, but both were already computed, so
            // this behaves like a plain AND. If either flag is false, the block is skipped and
            // isBookingAllowed keeps its true value.
            if (isLiveBooking & isLiveWebservices)
            {
                isBookingAllowed = false;
                var allowedDateSection = ConfigurationAccessor.Configurations.GetSection("AppSettings:LiveBookingAllowedDate");
                if (allowedDateSection != null && !string.IsNullOrEmpty(allowedDateSection.Value))
                {
                    string allowedDate = allowedDateSection.Value;
                    // Both sides are upper-cased, so the comparison ignores case. The "MMMdd"
                    // format produces an abbreviated month name followed by a two-digit day, using
                    // the current culture's month names. The configured value must match today's
                    // text in that exact shape; if it does not, or the setting is empty, booking
                    // stays disallowed and the payment button is not rendered.
                    if (allowedDate.ToUpper() == DateTime.Now.ToString("MMMdd").ToUpper())
                    {
                        isBookingAllowed = true;
                    }
                }
            }

            // The provider name is always lower-cased here because SubmitForm's script compares it
            // with "ccavenue" exactly. When the setting is empty, the first portal settings entry
            // supplies the provider.
            string paymentProvider = Shared.Value("PaymentGateway_Provider");
            if (string.IsNullOrEmpty(paymentProvider))
            {
                paymentProvider = OBVATOStaticData.ST_PORTAL_SETTINGS[0].PG_Provider.ToLower();
            }
            else
            {
                paymentProvider = paymentProvider.ToLower();
            }

            string countDownSetting = Shared.Value("B2C_MeetGreetCountDownSecond").ToString();
            // A value of 0, from an empty setting, means no countdown partial is rendered further
            // down. Non-numeric text makes Convert.ToInt32 throw.
            int countDownSeconds = !string.IsNullOrEmpty(countDownSetting) ? Convert.ToInt32(countDownSetting) : 0;

            // Falls back to the "0.00" format pattern when the setting is empty. Only the number
            // of characters after the dot is used, and that count becomes decimalDigits below.
            string decimalFormat = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(decimalFormat))
            {
                decimalFormat = "0.00";
            }

            // Decides the order of the right column and the id suffix for the coupon refresh: 0
            // puts the passenger details first, with the review at the bottom; any other number
            // puts the review on top. Missing settings count as "0".
            int reviewOnTop = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("B2C_TPage_ReviewOnTop")) ? "0" : Shared.Value("B2C_TPage_ReviewOnTop"));
            int backOnTop = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Default_BackOnTop")) ? "0" : Shared.Value("Default_BackOnTop"));
            // Kept as text: "1" switches the review into the left column. It then adds the
            // travellersis class, gives that column the id reviewdetail_top, and leaves out the
            // right-column review blocks.
            string verticalFareInfo = string.IsNullOrEmpty(Shared.Value("B2C_VerticalFareInfo")) ? "0" : Shared.Value("B2C_VerticalFareInfo");
            // Written into SetTotal; only "1" makes the Payfort option use its data-payfortcard
            // fee instead of data-paymentfees.
            string payfortMerchantEnabled = string.IsNullOrEmpty(Shared.Value("Payfort_Merchant_IsEnable")) ? "0" : Shared.Value("Payfort_Merchant_IsEnable");
            // Counts the characters after the first dot. Example: "0.00" gives IndexOf 1, the
            // substring from 2 is "00", so the result is 2. With no dot, IndexOf is -1, so the
            // whole string is counted: "0" gives 1. The count feeds toFixed in SetTotal.
            int decimalDigits = decimalFormat.Substring(decimalFormat.IndexOf('.') + 1).Length;
            // "1" hides the Terms checkbox and routes the terms link and the failed-terms check to
            // Termswithbtn. That popup has an accept button that ticks the checkbox for the user.
            string showButtonOnTermsPopup = string.IsNullOrEmpty(Shared.Value("B2C_ShowButtonOnTermsPopup")) ? "0" : Shared.Value("B2C_ShowButtonOnTermsPopup");

            // The unobtrusive validation script is loaded before the inline script, which calls
            // .valid() on the form. Url.Content resolves the "~" path against the application
            // base.
            WriteLiteral("<script");
            BeginWriteAttribute("src", " src=\"", 3131, "\"", 3202, 1);
            WriteAttributeValue("", 3137, Url.Content("~/Scripts/Site/jquery.validate.unobtrusive.min.js"), 3137, 65, false);
            EndWriteAttribute();
            // On document ready, SetTotal runs once and again each time a PaymentType radio
            // changes. A keyup handler on #Email returns false. noBack pushes the history forward,
            // which counters the browser's back step.
            WriteLiteral(" type=\"text/javascript\"></script>\r\n<script type=\"text/javascript\">\r\n\r\n    function noBack() { window.history.forward(); }\r\n        $(document).ready(function () {\r\n\r\n            SetTotal();\r\n            $('[name=PaymentType]').change(function () {\r\n                SetTotal();\r\n            });\r\n\r\n    $('#Email').bind('keyup', function () { return false; });\r\n            setValidationOnBlur();\r\n            noBack();\r\n\r\n");

            string userEmail = "";
            string userMobile = "";
            string userFirstName = "";
            string userLastName = "";
            string userTitle = "";
            string userGender = "";
            int userId = 0;
            // The user is read from session JSON under the UserSession key. When nothing is
            // stored, the prefill values stay empty strings and userId stays 0, so the script
            // writes blanks and "0".
            vw_Users loggedInUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (loggedInUser != null)
            {
                userId = loggedInUser.UserId;
                userEmail = loggedInUser.Email;
                userMobile = loggedInUser.Mobile;
                userFirstName = loggedInUser.FirstName;
                userLastName = loggedInUser.LastName;
                userTitle = loggedInUser.Title;
                userGender = loggedInUser.Gender;
            }

            // Write HTML-encodes each value before it lands inside a single-quoted script string.
            // The block fills the contact email and phone, the first passenger's name, title and
            // gender, and the hidden userId. The if condition is built from the written text of
            // loggedInUser and Model.
            WriteLiteral("\r\n                if ('");
            Write(loggedInUser);
            WriteLiteral("' != null && '");
            Write(Model);
            WriteLiteral("' == \"\") {\r\n                $(\"#Email\").val('");
            Write(userEmail);
            WriteLiteral("');\r\n                $(\"#Phone_PhoneNumber\").val('");
            Write(userMobile);
            WriteLiteral("');\r\n                $(\"#PassengerDetails_0__FirstName\").val('");
            Write(userFirstName);
            WriteLiteral("');\r\n                $(\"#PassengerDetails_0__SurName\").val('");
            Write(userLastName);
            WriteLiteral("');\r\n                $(\"#PassengerDetails_0__Title\").val('");
            Write(userTitle);
            WriteLiteral("');\r\n                $(\"#PassengerDetails_0__Gender\").val('");
            Write(userGender);
            WriteLiteral("');\r\n                $(\"#userId\").val('");
            Write(userId);
            WriteLiteral("');\r\n            }\r\n");

            // Defaults to CreditCard when no model is bound. The value is compared in the browser
            // with the text of En_PaymentType.LPO to decide whether the LPO block starts visible.
            En_PaymentType paymentType = En_PaymentType.CreditCard;
            if (Model != null)
            {
                paymentType = Model.PaymentType;
            }

            // When the type is not LPO, the #dvlpo inputs are disabled as well as hidden, and
            // disabled inputs are left out of form submission. The same literal sets up the terms
            // and SMS dialogs and the coupon autocomplete. The autocomplete shows each item's
            // Text, and on select it puts the item's Value into the box.
            WriteLiteral("                if ('");
            Write(paymentType);
            WriteLiteral("' == '");
            Write(En_PaymentType.LPO);
            // SetTotal reads the fee name, amount and type from the checked PaymentType radio's
            // attributes. "orderonly" shows the bank details. The Payfort, Vistamoney_Creditcard
            // and PayPal choices show the card section.
            WriteLiteral("') {\r\n                $(\"#dvlpo\").show();\r\n                $('#dvlpo :input').attr('disabled', false);\r\n            } else {\r\n                $(\"#dvlpo\").hide();\r\n                $('#dvlpo :input').attr('disabled', true);\r\n            }\r\n\r\n\r\n            $(\"#dvTerms\").dialog({ autoOpen: false, width: 900, position: [($(window).width() / 2) - (900 / 2), 150], modal: true });\r\n            $(\"#dvSMSVerification\").dialog({ autoOpen: false, width: 600, modal: true });\r\n            $(\".couponcodelist\").autocomplete({\r\n                source: function (request, response) {\r\n                    $.ajax({\r\n                        url: '/MeetGreet/Home/GetCouponList',\r\n                        data: { term: request.term },\r\n                        dataType: \"json\",\r\n                        type: \"POST\",\r\n                        success: function (data) {\r\n                            response($.map(data, function (item) {\r\n                                return {\r\n                                    value: item.Text,\r\n    "
                + "                                UserId: item.Value,\r\n                                };\r\n                            }));\r\n                        },\r\n                        error: function (response) {\r\n                            $(\".couponcodelist\").val(\"\");\r\n                        },\r\n                        failure: function (response) {\r\n                            $(\".couponcodelist\").val(response.value);\r\n                        }\r\n                    });\r\n                },\r\n                select: function (e, i) {\r\n                    $(\".couponcodelist\").val(i.item.UserId);\r\n                    return false;\r\n                },\r\n            }).autocomplete(\"widget\").addClass(\"couponcodeautomatic\");\r\n        });\r\n        function SetTotal() {\r\n            var pgname = $('[name=PaymentType]:checked').attr('accesskey');\r\n            var pgfees = parseFloat($('[name=PaymentType]:checked').attr(\"data-paymentfees\"));\r\n            var pgfeestype = $('[name=PaymentType]:checked').attr(\"data-feestype\");\r"
                + "\n            var paytot = 0;\r\n            var fDecimal = '");
            Write(decimalDigits);
            // decimalDigits is written as a quoted string, and toFixed converts it to a number of
            // decimal places.
            WriteLiteral("';\r\n            if (pgname == \"orderonly\") {\r\n                $(\"#BankDetails\").show();\r\n            }\r\n            else {\r\n                $(\"#BankDetails\").hide();\r\n            }\r\n            if (pgname == \"Payfort\" && '");
            Write(payfortMerchantEnabled);
            // Each payfees_ row uses the price from the checked radio's data-netuccfpay. A fixed
            // fee is added to row 0 only. A percentage fee applies to every row; for example,
            // price 200 at 2.5 gives 200*2.5/100 = 5, row total 205, shown as "5.00" and "205.00"
            // with two digits. #CCNetAmount receives the raw sum, with no toFixed. LogIn posts the
            // username and password and reloads the page unless an error code comes back.
            WriteLiteral("' == \"1\") {\r\n                $(\"#cardSection\").show();\r\n\r\n                pgfees = $('[name=PaymentType]:checked').attr(\"data-payfortcard\");\r\n            }\r\n            else if (pgname == \"Vistamoney_Creditcard\") {\r\n                $(\"#cardSection\").show();\r\n            }\r\n            else if (pgname == \"PayPal\") {\r\n                $(\"#cardSection\").show();\r\n            }\r\n\r\n\r\n            $('[id^=payfees_]').each(function (index) {\r\n\r\n                var pfees = 0;\r\n                var price = parseFloat($('[name=PaymentType]:checked').attr(\"data-netuccfpay\"));\r\n                var servicefee = parseFloat($(this).attr(\"data-servicefees\"));\r\n                var qty = parseFloat($(this).attr(\"data-qty\"));\r\n\r\n                if (pgfeestype == 'fixed') {\r\n                    if (index == 0)\r\n                        pfees = parseFloat(pgfees); // fixed PG Fees\r\n\r\n                } else {\r\n\r\n                    pfees = (price * pgfees) / 100;\r\n\r\n                }\r\n                paytot = paytot + pfees + price;\r\n "
                + "               $(\"#payfees_\" + index).html(pfees.toFixed(fDecimal));\r\n                $(\"#totpayfees_\" + index).html((pfees + price).toFixed(fDecimal));\r\n            });\r\n            $(\"#CCNetAmount\").html(paytot);\r\n        }\r\n\r\n    function LogIn(element) {\r\n            var UserName = $(\"#TravellersUserName\").val();\r\n            var Password = $(\"#TravellersPassword\").val();\r\n            $('#login-box').block({ message: null });\r\n            $.post(\"/Home/Login\", { UserName: UserName, Password: Password },\r\n                function (data) {\r\n                    $('#login-box').unblock();\r\n                    if (data == \"false_WrongUser\") {\r\n                        $(\"#TravellersPassword\").val('');\r\n                        $(\"#dvLogInFailure\").show();\r\n                        $(\"#dvLogInFailure\").html('");
            // Shown for "false_WrongUser"; the password box is cleared first, so the user retypes
            // it.
            Write(TalviNex.Resources.GetResourceString("Common.LoginError"));
            WriteLiteral("');\r\n                    } else if (data == \"false_UserNamePasswordRequire\") {\r\n                        $(\"#TravellersPassword\").val('');\r\n                        $(\"#dvLogInFailure\").show();\r\n                        $(\"#dvLogInFailure\").html('");
            Write(TalviNex.Resources.GetResourceString("Common.Error.UserNamePassword.Required"));
            // Any other reply reloads the page, so the server-side session user then drives the
            // prefill block. SelectUser posts the chosen user id and fills that passenger's fields
            // from the JSON. A DOB in "/Date(ms)/" form is parsed by skipping six characters;
            // parseInt stops at ")". An empty choice clears the fields instead. Both paths reload
            // the #Payment section.
            WriteLiteral("');\r\n                    }\r\n                    else {\r\n                        location.reload();\r\n                    }\r\n                }, \"json\");\r\n\r\n        }\r\n\r\n\r\n        function SelectUser(_paxIndex, element) {\r\n            if (element.val() != \"\" && element.val() != undefined) {\r\n                $.post(\"/Flight/Home/FetchSelectedUser\", { UserId: element.val() },\r\n                    function (data) {\r\n                        if (data != \"\") {\r\n                            $(\"#PassengerDetails_\" + _paxIndex + \"__FirstName\").val(data.FirstName);\r\n                            $(\"#PassengerDetails_\" + _paxIndex + \"__SurName\").val(data.LastName);\r\n                            $(\"#PassengerDetails_\" + _paxIndex + \"__Title\").val(data.Title);\r\n                            if (data.DOB != null) {\r\n                                $(\"#PassengerDetails_\" + _paxIndex + \"__DateOfBirth\").datepicker('setDate', new Date(parseInt(data.DOB.substr(6))));\r\n                            } else {\r\n                               "
                + " $(\"#PassengerDetails_\" + _paxIndex + \"__DateOfBirth\").val('');\r\n                            }\r\n                            $(\"#PassengerDetails_\" + _paxIndex + \"__Gender\").val(data.Gender);\r\n                            $(\"#PassengerDetails_\" + _paxIndex + \"__DocumentNationalityCountry\").val(data.CountryCode);\r\n                        }\r\n                    }, \"json\");\r\n                $(\"#Payment\").load(\"/MeetGreet/Home/Payment\");\r\n            } else {\r\n                $(\"#PassengerDetails_\" + _paxIndex + \"__FirstName\").val('');\r\n                $(\"#PassengerDetails_\" + _paxIndex + \"__SurName\").val('');\r\n                $(\"#PassengerDetails_\" + _paxIndex + \"__Gender\").val('');\r\n                $(\"#PassengerDetails_\" + _paxIndex + \"__DocumentNationalityCountry\").val('');\r\n                $(\"#PassengerDetails_\" + _paxIndex + \"__DateOfBirth\").val('');\r\n                $(\"#PassengerDetails_\" + _paxIndex + \"__Title\").val('');\r\n                $(\"#Payment\").load(\"/MeetGreet/Home/Payment\");\r\n            }\r\n        "
                + "}\r\n\r\n        function enablelpo() {\r\n            // alert(\"enablelpo\");\r\n            $(\"#btnPayment\").attr('value', '");
            Write(TalviNex.Resources.GetResourceString("Common.BookNow"));
            // disablelpo with a null element only resets the button caption and hides the card
            // confirmation and fees. Otherwise it shows them when CreditCard is checked and
            // captions the button with the payment text. Both paths hide and disable the LPO
            // inputs.
            WriteLiteral("');\r\n            $(\"#dvlpo\").show();\r\n            $(\"#cc-confirmation\").hide();\r\n            $(\".Pay-Fees\").hide();\r\n            $('#dvlpo :input').attr('disabled', false);\r\n        }\r\n\r\n        function disablelpo(element) {\r\n\r\n            if (element == null) {\r\n                $(\"#btnPayment\").attr('value', '");
            Write(TalviNex.Resources.GetResourceString("Common.BookNow"));
            WriteLiteral("');\r\n                $(\"#cc-confirmation\").hide();\r\n                $(\".Pay-Fees\").hide();\r\n            } else {\r\n\r\n                if (($('[name=PaymentType]:checked').val()) == 'CreditCard') {\r\n                    $(\"#cc-confirmation\").show();\r\n                    $(\".Pay-Fees\").show();\r\n                }\r\n\r\n                $(\"#btnPayment\").attr('value', '");
            Write(TalviNex.Resources.GetResourceString("Common.Payment"));
            // Terms loads the terms into the pre-built dialog. Termswithbtn waits for the load and
            // then rebuilds the dialog with a title and an accept button, so the button exists
            // only in this mode.
            WriteLiteral("');\r\n            }\r\n\r\n            $(\"#dvlpo\").hide();\r\n            $('#dvlpo :input').attr('disabled', true);\r\n\r\n\r\n        }\r\n        function Terms() {\r\n            $(\"#dvTerms\").load(\"/MeetGreet/Home/Terms\").dialog(\"open\");\r\n        }\r\n        function Termswithbtn(){\r\n            $(\"#dvTerms\").load(\"/MeetGreet/Home/Terms\", function () {\r\n                $(\"#dvTerms\").dialog({\r\n                    modal: true,\r\n                    title: \"");
            Write(TalviNex.Resources.GetResourceString("Common.Terms&Condition"));
            WriteLiteral("\",\r\n                    width: 900, position: [($(window).width() / 2) - (900 / 2), 150],\r\n                    buttons: {\r\n                        \"");
            Write(TalviNex.Resources.GetResourceString("Common.AcceptTermsCondition", true, "B2C"));
            // Accepting ticks #Terms before the dialog closes, which lets IsValid pass its terms
            // check on the next click. The open handler prepends a styled notice to the button
            // pane.
            WriteLiteral("\": function () {\r\n                            $(\"#Terms\").prop(\"checked\", true);\r\n                            $(this).dialog(\"close\");\r\n                        }\r\n                    },\r\n                    open: function () {\r\n                        var $buttonPane = $(this).parent().find(\".ui-dialog-buttonpane\");\r\n                        var $label = $(\"<span style='float:left; margin-top:8px; color:#b22222; font-weight:bold;'>\"+\"");
            Write(TalviNex.Resources.GetResourceString("Common.PopUpTermsConditionMsg", true, "B2C"));
            WriteLiteral("\"+\"</span>\");\r\n                        $buttonPane.prepend($label);\r\n                    }\r\n                });\r\n                $(\"#dvTerms\").dialog(\"open\");\r\n            });\r\n        }\r\n        function Apply_CouponMnG() {\r\n            var CouponCodes = $(\"#CouponCode\").val();\r\n            var divSuffix = \"\";\r\n            var divId = \"\";\r\n            if ('");
            Write(reviewOnTop);
            // reviewOnTop picks the div that the coupon result replaces: 0 gives
            // reviewdetail_bottom, and any other value gives reviewdetail_top. These are the ids
            // emitted in the form below. Once the review reloads, the payment details reload and
            // SetTotal runs again, so the totals follow the new coupon. ISCouponCode_Valid only
            // shows a message that fades out; addClass toggles one of three classes depending on
            // the div id.
            WriteLiteral("' == 0) {\r\n                divSuffix = \"_bottom\";\r\n            }\r\n            else {\r\n                divSuffix = \"_top\"\r\n            }\r\n            if (CouponCode != \"\") {\r\n                ISCouponCode_Valid();\r\n                divId = \"reviewdetail\" + divSuffix;\r\n                $(\"#\" + divId).load(\"/MeetGreet/Home/ApplyCouponCode/\", { CouponCode: CouponCodes, Module: \"MeetGreet\", Page: \"Travellers\", isatm: false }, function () {\r\n                    $(\"#Payment\").load(\"/MeetGreet/Home/TravellerPaymentDetails\", {}, function () {\r\n                        SetTotal();\r\n                    });\r\n\r\n                });\r\n            }\r\n        }\r\n\r\n        function ISCouponCode_Valid() {\r\n            var CouponCode = $('#CouponCode').val();\r\n            $.post(\"/MeetGreet/Home/IsCouponCodeValid?CouponCode=\" + CouponCode, '', function (data) {\r\n                if (data != 'Success') {\r\n                    if (CouponCode != '' && CouponCode != undefined) {\r\n                        $(\"#dvsuccessmsg\").hide();\r\n        "
                + "                var errormsg = \"CouponCode Is Invalid!\";\r\n                        $(\"#dvError\").show();\r\n                        $(\"#dvError\").html(errormsg);\r\n                        $('#dvError').delay(3000).fadeOut();\r\n                    }\r\n                }\r\n                else if (data == 'Success') {\r\n                    $(\"#dvError\").hide();\r\n                    var msg = \"CouponCode Applied SuccessFully\";\r\n                    $(\"#dvsuccessmsg\").show();\r\n                    $(\"#dvsuccessmsg\").html(msg);\r\n                    $('#dvsuccessmsg').delay(2000).fadeOut();\r\n                }\r\n            });\r\n        };\r\n\r\n        function addClass(div) {\r\n            if (div == 'navmenu')\r\n            {\r\n                jQuery('#' + div).toggleClass('nav-details')\r\n            }\r\n            else if (div == 'navmenu2')\r\n            {\r\n               jQuery('#' + div).toggleClass('page-show-menu');\r\n            }else {\r\n                jQuery('#' + div).toggleClass('farcontent')\r\n            }\r\n            r"
                + "eturn false;\r\n        }\r\n</script>\r\n<div id=\"dvTerms\"");
            // The empty #dvTerms and #dvSMSVerification divs are the dialog hosts that the ready
            // handler turns into closed dialogs. Their content is loaded later by Terms and
            // OpenVerificationPopup.
            BeginWriteAttribute("title", " title=\"", 16406, "\"", 16468, 1);
            WriteAttributeValue("", 16414, TalviNex.Resources.GetResourceString("Common.Terms&Condition"), 16414, 54, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n</div>\r\n<div id=\"dvSMSVerification\"");
            BeginWriteAttribute("title", " title=\"", 16507, "\"", 16569, 1);
            WriteAttributeValue("", 16515, TalviNex.Resources.GetResourceString("Common.SMSVerification"), 16515, 54, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n</div>\r\n");

            // The using block closes the form tag when it is disposed. The TravellersForm id is
            // what IsValid validates and what SubmitForm reads into FormData.
            using (Html.BeginForm("Travellers", "Home", FormMethod.Post, new { id = "TravellersForm" }))
            {
                Write(Html.Partial("_ResultMessage"));
                WriteLiteral("    <input type=\"hidden\" id=\"custId\" />\r\n    <input type=\"hidden\" id=\"custType\" />\r\n");

                // The search request comes from session JSON and is passed to each review partial.
                // The passenger and service partials get the page model instead.
                MeetGreet_Search_RQ searchRequest = SessionHelper.GetObjectFromJson<MeetGreet_Search_RQ>(En_Session.MeetGreet_Search_RQ.ToString());

                WriteLiteral("    <div class=\"meetgreet-traveller\">\r\n        <div class=\"box-n\">\r\n        </div>\r\n        <div id=\"dvError\" class=\"errormsg close\" style=\"display: none;\">\r\n        </div>\r\n        <div");
                BeginWriteAttribute("class", " class=\"", 17472, "\"", 17545, 2);
                WriteAttributeValue("", 17480, "f-travellers", 17480, 12, true);
                // The second attribute value is written with a space in front, so "1" gives class
                // "f-travellers travellersis", and other values leave just "f-travellers".
                WriteAttributeValue(" ", 17492, verticalFareInfo == "1" ? "travellersis" : "", 17493, 52, false);
                EndWriteAttribute();
                WriteLiteral(">\r\n            <div class=\"review-left\"");
                BeginWriteAttribute("id", " id=\"", 17585, "\"", 17646, 1);
                WriteAttributeValue("", 17590, verticalFareInfo == "1" ? "reviewdetail_top" : "", 17590, 56, false);
                EndWriteAttribute();
                WriteLiteral(">\r\n                ");
                // The vertical review partial is rendered whatever the settings are. Only the id
                // above, reviewdetail_top when verticalFareInfo is "1", decides whether a coupon
                // refresh replaces it.
                Write(Html.Partial("Travellers/_TravellersVerticalReviewDetails", searchRequest));
                WriteLiteral("\r\n            </div>\r\n            <div class=\"review-right\">\r\n");

                // Both branches render the passenger details once. The review block is added below
                // or above it only when verticalFareInfo is "0"; with any other value the right
                // column has no review div, and coupons refresh the left one.
                if (reviewOnTop == 0)
                {
                    Write(Html.Partial("Travellers/_TravellersPaxDetails", Model));
                    if (verticalFareInfo == "0")
                    {
                        WriteLiteral("                        <div id=\"reviewdetail_bottom\">\r\n                            ");
                        Write(Html.Partial("Travellers/_TravellersReviewDetails", searchRequest));
                        WriteLiteral("\r\n                        </div>\r\n");
                    }
                }
                else
                {
                    if (verticalFareInfo == "0")
                    {
                        WriteLiteral("                        <div id=\"reviewdetail_top\">\r\n                            ");
                        Write(Html.Partial("Travellers/_TravellersReviewDetails", searchRequest));
                        WriteLiteral("\r\n                        </div>\r\n");
                    }
                    Write(Html.Partial("Travellers/_TravellersPaxDetails", Model));
                }

                WriteLiteral("\r\n                ");
                // The selected-service listing always follows the passenger and review blocks in
                // the right column.
                Write(Html.Partial("Travellers/_SelectedServiceListing", Model));
                WriteLiteral("\r\n            </div>\r\n            <div id=\"DvT_Price\">\r\n                <div class=\"box-n\">\r\n                    <div class=\"content content1 c leaving-text\">\r\n                        <div");
                BeginWriteAttribute("style", " style=\"", 18953, "\"", 18961, 0);
                EndWriteAttribute();
                WriteLiteral(">\r\n                            ");
                // The checkbox keeps its #Terms id and value even when hidden by the popup
                // setting, because IsValid and the popup's accept button both read and set it.
                Write(Html.CheckBoxFor(model => model.Terms, new { @class = "", style = showButtonOnTermsPopup == "1" ? "display:none;" : "" }));
                WriteLiteral(" &nbsp; ");
                Write(TalviNex.Resources.GetResourceString("Common.IhaveRead"));
                WriteLiteral("\r\n                            <a href=\"javascript:void(0);\" style=\"color: #990000;\"");
                // The link opens the plain terms dialog, or the one with an accept button when
                // showButtonOnTermsPopup is "1".
                BeginWriteAttribute("onclick", " onclick=\"", 19261, "\"", 19356, 1);
                WriteAttributeValue("", 19271, showButtonOnTermsPopup == "1" ? "return Termswithbtn();" : "return Terms();", 19271, 85, false);
                EndWriteAttribute();
                WriteLiteral(">&nbsp;");
                Write(TalviNex.Resources.GetResourceString("Common.Terms&Condition"));
                WriteLiteral("</a>.\r\n                            ");
                Write(Html.ValidationMessageFor(model => model.Terms));
                // The #dvlpo block is what the ready handler, enablelpo and disablelpo show, hide
                // and disable. Its inputs bind to LPONumber, LPODate and AuthorizeBy.
                WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n                <div id=\"dvlpo\">\r\n                    <div class=\"title-passenger c\">\r\n                        <h2>\r\n                            <img");
                BeginWriteAttribute("src", " src=\"", 19736, "\"", 19793, 1);
                WriteAttributeValue("", 19742, Url.Content("~/Content/Site/images/user-icon.png"), 19742, 51, false);
                EndWriteAttribute();
                BeginWriteAttribute("alt", " alt=\"", 19794, "\"", 19800, 0);
                EndWriteAttribute();
                WriteLiteral(" />\r\n                            &nbsp;");
                Write(TalviNex.Resources.GetResourceString("Common.LPODetail"));
                WriteLiteral("\r\n                        </h2>\r\n                    </div>\r\n                    <div class=\"content content1 c\">\r\n                        <div class=\"form\">\r\n                            <div class=\"form-section section1\">\r\n                                <div class=\"form-row\">\r\n                                    <div class=\"grid_2 \">\r\n                                        <div class=\"form-label text1\">\r\n                                            ");
                Write(TalviNex.Resources.GetResourceStringMandatory("Common.LPONumber", true, "B2C"));
                WriteLiteral("\r\n                                        </div>\r\n                                        <div class=\"form-colum\">\r\n                                            <div class=\"form-input\">\r\n                                                ");
                Write(Html.TextBoxFor(model => model.LPONumber, new { @class = "in" }));
                WriteLiteral("\r\n                                                ");
                Write(Html.ValidationMessageFor(model => model.LPONumber));
                WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                    <div class=\"grid_2 space\">\r\n                                        <div class=\"form-label text1\">\r\n                                            ");
                Write(TalviNex.Resources.GetResourceStringMandatory("Common.LPODate", true, "B2C"));
                WriteLiteral("\r\n                                        </div>\r\n                                        <div class=\"form-input datetime-error\">\r\n                                            ");
                // The placeholder text comes from a resource string. The birthdatepicker class is
                // the hook for a date picker on this field.
                Write(Html.TextBoxFor(model => model.LPODate, new { placeholder = TalviNex.Resources.GetResourceString("Common.Placeholder.Dateformat"), @class = "birthdatepicker in small" }));
                WriteLiteral("\r\n                                            ");
                Write(Html.ValidationMessageFor(model => model.LPODate));
                WriteLiteral("\r\n                                        </div>\r\n                                    </div>\r\n                                    <div class=\"grid_3 space\">\r\n                                        <div class=\"form-label text1\">\r\n                                            ");
                Write(TalviNex.Resources.GetResourceStringMandatory("Common.Authorizeby", true, "B2C"));
                WriteLiteral("\r\n                                        </div>\r\n                                        <div class=\"form-colum\">\r\n                                            <div class=\"form-input\">\r\n                                                ");
                Write(Html.TextBoxFor(model => model.AuthorizeBy, new { @class = "in" }));
                WriteLiteral("\r\n                                                ");
                Write(Html.ValidationMessageFor(model => model.AuthorizeBy));
                WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                                <div class=\"c\">\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"button-back\">\r\n                <input");
                BeginWriteAttribute("name", " name=\"", 22848, "\"", 22855, 0);
                EndWriteAttribute();
                WriteLiteral(" type=\"button\" class=\"button gray l\"");
                BeginWriteAttribute("value", " value=\"", 22892, "\"", 22951, 1);
                WriteAttributeValue("", 22900, TalviNex.Resources.GetResourceString("Common.BackToReview"), 22900, 51, false);
                EndWriteAttribute();
                // The back-to-review button navigates straight to the Result page and does not
                // post the form.
                WriteLiteral(" onclick=\"window.location='/MeetGreet/Home/Result'\">\r\n");

                // The live-URL message shows whenever live booking is on, even when
                // isBookingAllowed also lets the payment button through.
                if (isLiveBooking)
                {
                    WriteLiteral("                    <div class=\"button-last livemsg\">\r\n                        <P>");
                    Write(TalviNex.Resources.GetResourceString("common.LiveUrlMessage", true, "B2C"));
                    WriteLiteral("</P>\r\n                    </div>\r\n");
                }

                // Without this button the Verification, IsValid and SubmitForm chain is never
                // started from this page's markup. The button therefore appears only when booking
                // is allowed under the live-date rule above.
                if (isBookingAllowed)
                {
                    WriteLiteral("                    <div class=\"button-last\">\r\n                        <input type=\"button\" class=\"gray-small r\"");
                    BeginWriteAttribute("value", " value=\"", 23423, "\"", 23477, 1);
                    WriteAttributeValue("", 23431, TalviNex.Resources.GetResourceString("Common.Payment"), 23431, 46, false);
                    EndWriteAttribute();
                    WriteLiteral(" id=\"btnPayment\" name=\"btnPayment\" onclick=\"Verification()\" />\r\n                        <div class=\"c\">\r\n                        </div>\r\n                        <br />\r\n                    </div>\r\n");
                }

                WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n");
            }

            WriteLiteral("\r\n");

            // Only the value 1 adds the extra back link; 0 (the default for an empty setting) or
            // any other number leaves it out.
            if (backOnTop == 1)
            {
                WriteLiteral("    <div class=\"back-button\"><a");
                BeginWriteAttribute("class", " class=\"", 23811, "\"", 23819, 0);
                EndWriteAttribute();
                WriteLiteral(" onclick=\"window.location='/MeetGreet/Home/Result'\"><span class=\"fa fa-arrow-left\"></span> ");
                Write(TalviNex.Resources.GetResourceString("Common.Back"));
                WriteLiteral("</a></div>\r\n");
            }

            if (countDownSeconds > 0)
            {
                // The counter partial takes its inputs as a dictionary: the module under
                // "en_stp_module" and the seconds under "Timeoutsecond".
                Dictionary<string, object> timeoutParameters = new Dictionary<string, object>();
                timeoutParameters.Add("en_stp_module", En_STP_Module.MeetGreet);
                timeoutParameters.Add("Timeoutsecond", countDownSeconds);
                Write(Html.Partial("~/Views/Shared/_TimeOutCounter.cshtml", timeoutParameters));
            }

            // IsValid returns the string "true" only when form validation passes, the credit-card
            // agreement check passes (or its checkbox is absent) and Terms is checked. Other paths
            // return "false", the boolean false, or Termswithbtn's result, and Verification treats
            // all of them as failure.
            WriteLiteral("<script type=\"text/javascript\">\r\n\r\n    //check for validation\r\n    function IsValid() {\r\n        $('html, body').animate({ scrollTop: 0 }, 900);\r\n        var flag = \"false\";\r\n        if ($('#TravellersForm').valid()) {\r\n            flag = \"true\";\r\n        } else {\r\n            setErrorToolTip('');\r\n            flag = false;\r\n            return flag;\r\n        }\r\n\r\n        $(\"#dvError\").hide();\r\n\r\n        if (($('[name=PaymentType]:checked').val()) == '");
            Write(En_PaymentType.CreditCard);
            WriteLiteral("' && $('#chkAgreePayment').length > 0 && !(($('#chkAgreePayment').attr('checked')))) {\r\n            $(\"#dvError\").show();\r\n            $(\"#dvError\").html('");
            Write(TalviNex.Resources.GetResourceString("Common.Error.CreditCardChange"));
            // In popup mode an unchecked Terms opens the popup instead of showing an error, so the
            // user must accept there and click Payment again.
            WriteLiteral("');\r\n            flag = \"false\";\r\n            return flag;\r\n        }\r\n        $('html, body').animate({ scrollTop: 0 }, 900);\r\n        if ($('#Terms').attr('checked')) {\r\n            flag = \"true\";\r\n        } else {\r\n            if(\"");
            Write(showButtonOnTermsPopup);
            WriteLiteral("\" == \"1\"){\r\n                return Termswithbtn();\r\n            }\r\n            else{\r\n                flag = \"false\";\r\n                $(\"#dvError\").show();\r\n                $(\"#dvError\").html('");
            Write(TalviNex.Resources.GetResourceString("Common.Error.Terms&Condition"));
            // The phone number is given the dial code in front unless it already starts with it. A
            // number equal to the dial code alone is cleared, and an empty country code is marked
            // as invalid when Terms is ticked.
            WriteLiteral("');\r\n                return flag;\r\n            }\r\n        }\r\n        return flag;\r\n    }\r\n\r\n    //open verification popup\r\n    function OpenVerificationPopup() {\r\n        $(\"#dvSMSVerification\").load(\"/Insurance/Home/VerificationPopup\").dialog(\"open\");\r\n    }\r\n\r\n    function Verification() {\r\n        $(document).ready(function () {\r\n            var DialCode = $(\"#countryCode\").val()//.replace('+', '');\r\n            var Phone = $(\"#Phone_PhoneNumber\").val();\r\n            var DialPhone = DialCode + Phone;\r\n            var DialCodeLen = DialCode.length;\r\n\r\n            if (Phone.substr(0, DialCodeLen) != DialCode) {\r\n                $(\"#Phone_PhoneNumber\").val(DialPhone);\r\n            }\r\n\r\n            if ($(\"#Phone_PhoneNumber\").val() == DialCode) {\r\n                $(\"#Phone_PhoneNumber\").val('');\r\n            }\r\n\r\n            if ($(\"#countryCode\").val() == '' && $('#Terms').prop('checked') == true) {\r\n                $(\"#countryCode\").addClass(\"in input-validation-error\");\r\n            }\r\n        });\r\n\r\n       "
                + " if (IsValid() == \"true\") {\r\n            var PaymentType = $('input:radio[name=PaymentType]:checked').val();\r\n\r\n            if (PaymentType == '");
            Write(En_PaymentType.CreditCard);
            WriteLiteral("' && '");
            // Writes the TempData entry's text, so a missing entry writes an empty string. That
            // value is compared with "true" to skip the SMS step when verification already
            // succeeded.
            Write(TempData["IsSMSVerified"]);
            WriteLiteral("' != \"true\" && ('");
            Write(isSmsVerificationEnabled);
            WriteLiteral("' == \"True\" || '");
            Write(isSmsVerificationEnabled);
            // The SMS path posts the combined country, area and phone number, and opens the
            // verification popup only on "Success"; any other reply is shown as the error. Payment
            // types other than CreditCard go straight to SubmitForm.
            WriteLiteral("' == \"true\")) {\r\n\r\n                var phonenumber = $(\"#Phone_CountryCode\").val() + $(\"#Phone_AreaCode\").val() + $(\"#Phone_PhoneNumber\").val();\r\n                $.post(\"/Flight/Home/SMSVerification\", { PhoneNumber: phonenumber },\r\n                    function (data) {\r\n                        if (data == \"Success\") {\r\n                            OpenVerificationPopup();\r\n                        } else {\r\n                            $(\"#dvError\").show();\r\n                            $(\"#dvError\").html(data);\r\n                        }\r\n                    });\r\n            } else {\r\n                SubmitForm();\r\n            }\r\n        }\r\n    }\r\n\r\n    function SubmitForm() {\r\n    var formData = new FormData($(\"#TravellersForm\")[0]);\r\n\r\n        formData.append(\"LPOAttachement\", null);\r\n\r\n        var xhr = new XMLHttpRequest();\r\n        $('#dvbdytag').block({ message: null });\r\n        xhr.open(\"POST\", \"/MeetGreet/Home/Travellers\", true);\r\n        xhr.send(formData);\r\n        xhr.onreadystatechange = function ()"
                + " {\r\n            $('#dvbdytag').unblock();\r\n\r\n\r\n            if (xhr.readyState == 4 && xhr.status == 200) {\r\n                    var provider = '");
            // The lower-cased provider from above decides the redirect: "ccavenue" goes to the
            // ccavRequestHandler route, and any other provider follows obj.UrlRedirect. The block
            // overlay is removed on every ready-state change, before the reply is checked.
            Write(paymentProvider);
            // An object whose msg is "SuccessPaymentGateWayUrl" leads to a gateway redirect. The string
            // "SuccessReturnToConfirmationWaiting" goes to the waiting page. Any other text except
            // "Success" is shown as the error.
            WriteLiteral("';\r\n                var obj = jQuery.parseJSON(xhr.responseText);\r\n                if (typeof obj == 'object') {\r\n                    if (obj.msg == \"SuccessPaymentGateWayUrl\") {\r\n                        if (provider == \"ccavenue\") {\r\n                            window.location = \"/Flight/Home/ccavRequestHandler\";\r\n                        }\r\n                        else {\r\n                            window.location = obj.UrlRedirect;\r\n                        }\r\n                    }\r\n                    return false;\r\n                }\r\n                else if (obj == 'SuccessReturnToConfirmationWaiting') {\r\n                    window.location = \"/MeetGreet/Home/TransferToConfirmationWaiting\";\r\n                } else if (obj == 'Success') {\r\n                } else {\r\n                    $(\"#dvError\").show();\r\n                    $(\"#dvError\").html(xhr.responseText);\r\n                }\r\n            }\r\n        }\r\n    }\r\n</script>\r\n");
        }

        /// <summary>
        /// Set by the Razor page activator when the view is created, like the other injected
        /// helpers below; the setters are private, so this page does not replace them.
        /// </summary>
        [RazorInject]
        public IHttpContextAccessor HttpContextAccessor { get; private set; }

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [RazorInject]
        public IUrlHelper Url { get; private set; }

        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        [RazorInject]
        public IJsonHelper Json { get; private set; }

        /// <summary>
        /// Typed to PassengerDetailsRequest, so the lambda expressions in the form resolve against
        /// the page model's properties.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<PassengerDetailsRequest> Html { get; private set; }
    }
}
