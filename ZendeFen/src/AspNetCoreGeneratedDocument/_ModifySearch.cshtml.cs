/*
 * Renders the flight "modify search" panel for an AirSearch model by filling two layout sections,
 * "Scripts" and "SearchPartial", and writing nothing outside them. The Scripts section emits
 * styles, script tags and inline JavaScript, and splices in the model's Country and
 * TranslationList and the request's path base. The SearchPartial section renders a form partial
 * chosen at runtime through ViewBag.FormType, followed by a fixed alert partial. The inline script
 * sets up a phone field with country detection, filters typed characters, toggles a second ticket
 * mobile field, and requests a one-time password with a 60-second countdown.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Flight_Views_Home_Result_LORRADEX__ModifySearch), "mvc.1.0.view", "/Areas/Flight/Views/Home/Result/LORRADEX/_ModifySearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Identity;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Flight/Views/Home/Result/LORRADEX/_ModifySearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed partial class Areas_Flight_Views_Home_Result_LORRADEX__ModifySearch : Microsoft.AspNetCore.Mvc.Razor.RazorPage<TalviNex.SabreWebservices.AirSearch>
    {
        /// <summary>
        /// Set by the Razor runtime through RazorInject, so default! only holds until injection;
        /// the SearchPartial section uses it to render both partials.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<TalviNex.SabreWebservices.AirSearch> Html { get; private set; } = default!;

        #pragma warning disable 1998
        /// <summary>
        /// Only registers the two section delegates; they run later, when the layout renders each
        /// section, and reach the C# lang object through the closure.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // The site root the scripts post to (the Razor variable the page names).
            var lang = new { Rootpath = Context.Request.PathBase.Value + "/" };
            // Literal chunks and model values are written in a fixed order so they join into
            // single CSS and script blocks; the stylesheet href ends with an empty "?v=" value and
            // the next chunk closes the tag.
            DefineSection("Scripts", async () => {
                BeginContext(1391, 173, true);
                WriteLiteral("\r\n    <link rel=\"stylesheet\" href=\"/Content/plugins/select2/css/select2.min.css\">\r\n    <link rel=\"stylesheet\" href=\"/Content/theme/css/search_panel.css?v=\"");
                EndContext();
                BeginContext(1565, 1933, true);
                // Below 768px width the child-age selects take the full row; otherwise two sit
                // side by side, the first draws a 2px divider through ::after, and the second is
                // padded 20px to clear it.
                WriteLiteral(@" />
<style>
    #srch_CM .paxbox .child_age select {
        width: calc(50% - 1px);
        display: inline-block;
        border: none;
        padding: 10px;
    }
    @media (max-width: 767px) {
        #srch_CM .paxbox .child_age select {
            width: calc(100% - 1px);
        }
    }

    #srch_CM .paxbox .child_age .child_seat_selection {
        width: 100%;
        display: flex;
        padding-top: 20px;
    }

    #srch_CM .paxbox .child_age .child_seat_selection .child_seat_selection_cell {
        flex: 1;
    }

        #srch_CM .paxbox .child_age .child_seat_selection .child_seat_selection_cell hr {
            border: none;
            border-top: 2px solid #ddd;
            margin: 0px 0 20px;
        }

    #srch_CM .paxbox .child_age select:first-child {
        position: relative;
    }

        #srch_CM .paxbox .child_age select:first-child:after {
            content: """";
            display: ");
                WriteLiteral(@"block;
            width: 2px;
            background-color: rgba(0, 0, 0, 0.05);
            position: absolute;
            height: 10px;
            top: 50%;
            -webkit-transform: translateY(-50%);
            -moz-transform: translateY(-50%);
            transform: translateY(-50%);
            left: 3px;
        }

        #srch_CM .paxbox .child_age select:first-child + select {
            padding-left: 20px;
        }
</style>

<script>
    var fromCountry = '");
                EndContext();
                BeginContext(3507, 12, false);
                // Write HTML-encodes Model.Country, and the value lands inside the fromCountry
                // string literal opened by the previous chunk and closed by the next chunk's
                // quote.
                Write(Model.Country);
                EndContext();
                BeginContext(3519, 949, true);
                // The JavaScript lang and u are globals read from the #language and #url elements
                // and are unrelated to the C# lang. .json-date inputs are rewritten to DD-MM-YYYY
                // on load, and the search-info margin is 10px when #lstTip exists and 25px
                // otherwise.
                WriteLiteral(@"';
    $(document).ready(function () {
        $('#SSearch_dp .departure:first').addClass('avtBkg');

    if ($('#lstTip').length) {
        $('.st_countri_money').css('margin-top', '10px');
    }
    else {
        $('.st_countri_money').css('margin-top', '25px');
    }
});
var lang;
var u;

$(function () {
    lang = document.querySelector('#language').textContent;
    u = document.querySelector('#url').textContent;

    $('#srch_CM .json-date').each(function () {
        $(this).val(moment($(this).val()).format('DD-MM-YYYY'));
    });

    $('#srch_CM').on('click', function () {
        $(this).removeClass('focus');
    });

    $('#srch_CM .paxbtn, .errorOnSearch').on('click', function () {
        $('#srch_CM').removeClass('focus');
    });
});
var translationList = ");
                EndContext();
                BeginContext(4469, 20, false);
                // The text goes straight after "var translationList =" and before ";", so it must
                // render as a valid script expression.
                Write(Model.TranslationList);
                EndContext();
                BeginContext(4489, 540, true);
                WriteLiteral(@";
</script>

<script src=""/Content/plugins/select2/js/select2.full.min.js""></script>
<script src=""https://cdn.jsdelivr.net/webshim/1.14.5/extras/modernizr-custom.js""></script>
<script src=""https://cdnjs.cloudflare.com/ajax/libs/detect.js/1.2.0/detect.min.js""></script>
<script src=""/Content/theme/js/search_panel.js?v=""");
                EndContext();
                BeginContext(5030, 67, true);
                WriteLiteral("></script>\r\n<script src=\"/js/intlTelInput.js\"></script>\r\n<script>\r\n");
                EndContext();
                BeginContext(5252, 3963, true);
                // With initialCountry "auto" the plugin calls geoIpLookup. The JSONP lookup uses
                // always, so it continues on success or failure; an empty country code triggers a
                // second lookup whose countryCode goes to the callback. hiddenInput posts the full
                // number under the name MobileNo.
                WriteLiteral(@"    $(function () {
        const phoneInputField = document.querySelector(""#MobileNo"");
        const phoneInput = window.intlTelInput(phoneInputField, {
            formatOnDisplay: true,
            nationalMode: true,
            autoFormat: true,
            autoPlaceholder: true,
            customPlaceholders: true,
            initialCountry: ""auto"",
            geoIpLookup: function (callback) {
                $.get('https://ipapi.co/json', function () { }, ""jsonp"").always(function (resp) {
                    var countryCode = (resp && resp.country_code) ? resp.country_code : """";
                    if (countryCode == """")//If VPN On then Get Info
                    {
                        $.getJSON('https://pro.ip-api.com/json/?key=YOUR_IP_API_KEY', function (jsonResponse) {
                            callback(jsonResponse.countryCode);
                        });
                        console.log(""IPLookUpApack"");
                    }
                    else {
                        callback(count");
                // The filter regex has no g flag, so each key event removes only the first
                // character that is not a digit, plus or space; for example "12ab" becomes "12b"
                // after one event.
                WriteLiteral(@"ryCode);
                        console.log(""IPLookUpApi"");
                    }


                });
            },
            utilsScript: ""/js/utils.js"",
            hiddenInput:""MobileNo""
        });
        $("".phoneno-button span"").text($(""#MobileNo"").attr(""placeholder""));
        $(""#MobileNo"").on(""keydown keypress keyup"", function () {
            if ($(""#MobileNo"").val().match(new RegExp(/[^0-9\+\ ]/)))
                $(""#MobileNo"").val($(""#MobileNo"").val().replace(new RegExp(/[^0-9\+\ ]/), """"));
        });
        $("".phoneno-button"").on(""click"", function () {
            $("".iti__dropdown-content"").slideToggle();
            document.querySelector(""#MobileNo"").focus();
        });

        const eTicketMobileNo = document.querySelector(""#eTicketMobileNo"");
    });
");
                EndContext();
                BeginContext(9408, 53, true);
                // isNumberKey accepts digits, plus, minus and space and blocks any other key
                // through returnValue and preventDefault, so it allows a minus that the MobileNo
                // filter strips.
                WriteLiteral("    function isNumberKey(evt) {\r\n        var theEvent = evt || window.event;\r\n        var key = theEvent.keyCode || theEvent.which;\r\n        key = String.fromCharCode(key);\r\n        var pattern = /[0-9\\+\\-\\ ]/;\r\n\r\n        if (!pattern.test(key)) {\r\n            theEvent.returnValue = false;\r\n            if (theEvent.preventDefault) theEvent.preventDefault();\r\n        }\r\n    }\r\n");
                EndContext();
                BeginContext(10102, 47, true);
                // This binds as soon as the script runs rather than on document ready, so it
                // attaches only if #CombineEticket is already in the document at that point.
                WriteLiteral("    $(\'#CombineEticket\').on(\'change\', function () {\r\n");
                EndContext();
                BeginContext(10307, 209, true);
                // Ticking the box makes #eTicketMobileNo required and shows it, and unticking
                // reverses both, so a hidden field never blocks form submission.
                WriteLiteral(@"        if ($('#CombineEticket').is(':checked') == true) {
            $('#eTicketMobileNo').prop('required', true);
            $('.divEticketMobileNo').show();
        }
        else {
            $('#eTicketMobileNo').prop('required', false);
            $('.divEticketMobileNo').hide();
        }
    });
");
                EndContext();
                BeginContext(11133, 1953, true);
                // The countdown pre-decrements, so the first tick shows 59 seconds. After 60 ticks
                // the counter reaches 0, and the next tick hides the message, relabels the button
                // "Resend OTP" and stops the interval. The request sends the whole serialized
                // #frmSearchFlight form.
                WriteLiteral(@"    function GenerateOTP_Eticket() {
        $('#btnGenerateOTP').hide();
        $('#btnVerifyOTP').show();
        $('#GenerateOTPLoader').show();
        $('#MsgDivEticketMobileNoVerify').hide();

        var otpCounter = 60;
        var timeout;
        const interval = setInterval(function () {
            if (otpCounter > 0) {
                $('#MsgDivOTP').removeClass('alert-danger');
                $('#MsgDivOTP').show();
                $('#MsgDivOTP').text('OTP send successfully on your mobile no, Valid for ' + --otpCounter + ' seconds...');
            }
            else {
                $('#MsgDivOTP').hide();
                $('#btnGenerateOTP').val('Resend OTP');
                $('#btnGenerateOTP').show();
                $('#btnVerifyOTP').hide();
                clearInterval(interval);
                clearTimeout(timeout);
            }
        }, 1000);

        var formData = $('#frmSearchFlight').serialize();
     ");
                WriteLiteral(@"
        $.ajax({
            url: '");
                EndContext();
                BeginContext(13087, 12, false);
                // Rootpath is PathBase plus "/", so a path base of "/app" posts to
                // "/app/Home/GenerateOTP_Eticket", and an empty one posts to
                // "/Home/GenerateOTP_Eticket".
                Write(lang.Rootpath);
                EndContext();
                BeginContext(13099, 756, true);
                // On a response of 1 the message hides after 60000 ms, but the still-running
                // interval keeps rewriting and reshowing it until it expires. On 2 the countdown
                // stops at once and the resend button returns with an error style. Any other
                // response only hides the loader.
                WriteLiteral(@"Home/GenerateOTP_Eticket',
            type: 'POST',
            data: formData,
            dataType: 'json',

            beforeSend: function () { },
            success: function (response) {
                $('#GenerateOTPLoader').hide();
                if (response == 1) {
                    $('#MsgDivOTP').removeClass('alert-danger');
                    $('#MsgDivOTP').show();
                    $('#MsgDivOTP').text('OTP send successfully on your mobile no, Valid for 1 minute...');

                    setTimeout(function () { $('#MsgDivOTP').hide(); }, 60000);
                }
                else if (response == 2) {
                    clearInterval(interval);
                    $('#btnGenerateOTP').val('Resend OTP');
                    $('#btnGenerateOTP').show();
                    $('#btnVerifyOTP').hide();
                    $('#MsgDivOTP').show();
                    $('#MsgDivOTP').addClass('alert-danger');
                    $('#MsgDivOTP').text('OTP could not send on your mobile no, Please try again?');
                }
            },
            failure: fun");
                WriteLiteral(@"ction (xhr, desc, err) { }
        });
    }
    
</script>
");
                EndContext();
            });
            // The partial name comes from ViewBag.FormType, so the cast throws if that entry holds
            // a non-string value. The alert partial is always rendered after the form.
            DefineSection("SearchPartial", async () => {
                BeginContext(12756, 23, true);
                WriteLiteral("\r\n    ");
                EndContext();
                BeginContext(12780, 25, false);
                Write(await Html.PartialAsync((string)ViewBag.FormType));
                EndContext();
                BeginContext(12805, 72, true);
                WriteLiteral("\r\n    ");
                // The leading "~" makes the path resolve from the application root, so the alert
                // partial is found wherever this view sits.
                Write(await Html.PartialAsync("~/Areas/Flight/Views/Home/_Alert.cshtml"));
                EndContext();
            });
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
