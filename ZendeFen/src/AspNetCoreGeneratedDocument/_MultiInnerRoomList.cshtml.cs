/*
 * Renders the room-selection section of a hotel details page. It writes a tab strip with one entry
 * per requested room, one filter panel, and a table of rate options for each room showing
 * policies, prices and a select-to-book radio button. ExecuteAsync first reads currency, user
 * group, portal settings, the stored search request and any quoted room from session. It then
 * writes the HTML in document order from the Hotel_RoomDetail_Result model. Inline jQuery links
 * the parts: a rate radio click marks matching rates in every room and totals their amounts in the
 * tab strip, and the filter controls reload the listing from the server. The counters l, k and
 * RoomCount are shared across the nested loops and build element ids, so their increments and
 * resets must stay where they are.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Hotel_Views_Home_Details_LORRADEX__MultiInnerRoomList), "mvc.1.0.view", "/Areas/Hotel/Views/Home/Details/LORRADEX/_MultiInnerRoomList.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;

    /// <summary>
    /// Lets hot reload swap in a new type when this page's metadata changes. The next attribute
    /// records the view identifier path that the compiled-item attribute above also registers.
    /// </summary>
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Hotel/Views/Home/Details/LORRADEX/_MultiInnerRoomList.cshtml")]
    internal sealed class Areas_Hotel_Views_Home_Details_LORRADEX__MultiInnerRoomList : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<TalviNex.Hotel.Hotel_RoomDetail_Result>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole response in one synchronous pass and awaits nothing, although it
        /// returns a Task. The order is: locals from session and settings, the script blocks, the
        /// tab strip, then the listing container with one block per room. Every Write or
        /// WriteLiteral appends to the output in the order it runs, so moving a call moves its
        /// markup, and script blocks that look up elements by id or class depend on where they
        /// land.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // RoomCount is the position of a rate row within the current room's table. It is reset
            // to 0 for each room and drives the first-five-rows styling, the seventh-row script
            // and the id suffixes of each row's select radio and checkmark spans.
            int RoomCount = 0;
            // currency holds the default currency text. The price headers and charge cells fill
            // their resource templates with it when RateSourceCurrency is null, and otherwise
            // search for it and swap it for RateSourceCurrency.
            string currency = TalviNex.OBVATOStaticData.Currency_Default;
            // Uses the supplier's original currency from session when that key holds a value and
            // falls back to the default currency otherwise. The session is read twice, once for
            // the null test and once for the value.
            string RateSourceCurrency = HttpContextAccessor.HttpContext.Session.GetString(TalviNex.En_Session.Booking_Hotel_OriginalCurrency.ToString()) != null ?
            Convert.ToString(HttpContextAccessor.HttpContext.Session.GetString(TalviNex.En_Session.Booking_Hotel_OriginalCurrency.ToString())) :
            TalviNex.OBVATOStaticData.Currency_Default;
            // policy is read once and reused for every rate row. It is appended under the tariff
            // notes of a row only when the resource returns non-empty text.
            string policy = TalviNex.Resources.GetResourceString("Hotel.HotelCancellationPolicy");

            // CrntUsr is the current user group from session JSON. Every use below tests it for
            // null first: QuoteCreate adds the quote column, and GroupType 'TAC' can add the
            // rate-source column.
            var CrntUsr = STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(TalviNex.En_Session.CurrentUserGroup.ToString());
            // portalSetting supplies Hotel_Is_Apply_SF_From_ResultPage. This flag decides whether
            // ServiceFee joins the quote price check, and whether NetPrice or Price is added to
            // GrossTotalTax in the shown price and in each radio's data-amount.
            var portalSetting = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
            // objhoteldetails is the stored hotel search request. Inside the room loop it supplies
            // the night count, GrossTotalTax, Tbo_Version and Team_Version, so every header and
            // rate row reads from it.
            TalviNex.Hotel.Hotel_Search_RQ objhoteldetails = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(TalviNex.En_Session.Booking_Hotel_DetailRequest.ToString());

            // Reads the currency format setting used to decide how many decimals the scripts show
            // in the selected totals.
            string Currency_DecimalDigit_Format = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            // An empty setting falls back to '0.00', which makes the decimal count below 2 by
            // default.
            if (string.IsNullOrEmpty(Currency_DecimalDigit_Format))
            {
                Currency_DecimalDigit_Format = "0.00";
            }
            // Counts decimal places as the length of the text after the last '.'. For example,
            // '0.00' splits into '0' and '00', giving 2, and '#,##0.000' gives 3. The count is
            // written as the toFixed argument in both radio click scripts.
            int amount_decimal_count = (Currency_DecimalDigit_Format.ToString().Split('.').Last()).Length;
            // k numbers the rate rows within one room. It is incremented before each use, so the
            // first row is 1, and it is reset after each room.
            int k = 0;

            // l numbers the rooms across the whole listing, starting at 1 for the first room.
            // Together with k it forms the divCancellation-l-k ids passed to the supplier toggle
            // functions.
            int l = 0;

            // errMsg, quoteroom and quotedPrice hold the quote-check state. The row loop compares
            // each row that matches the quoted room with quotedPrice and stores a message in
            // errMsg when the two differ.
            string errMsg = "";
            TalviNex.Quotation.Quotation_RoomDetail quoteroom = null;
            decimal quotedPrice = 0;
            // The quoted room is read only when its session key holds a value and the hotel detail
            // is flagged as a quote. Otherwise quoteroom stays null and quotedPrice stays 0, and
            // the row highlight and price check in the loop are both skipped.
            if (HttpContextAccessor.HttpContext.Session.GetString(TalviNex.En_Session.SelectedQuoteRoom.ToString()) != null && Model.HotelDetail.IsHotelQuote)
            {
                quoteroom = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Quotation.Quotation_RoomDetail>(TalviNex.En_Session.SelectedQuoteRoom.ToString());
                quotedPrice = quoteroom.Price;
            }
            // A null or empty Is_Design_B2B setting is treated as 0; any other text goes through
            // Convert.ToInt32, which throws for non-numeric text. Only the value 0 shows the
            // total-price entry at the end of the tab strip.
            int Is_Design_B2B = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Is_Design_B2B")) ? "0" : ObbeMex.Shared.Value("Is_Design_B2B").ToString());

            // Filter script. filterRooms blocks the page, then for every checked rate-basis box
            // pushes its value into checkedRoomIds and appends its label text plus '|' to
            // checkedRooms. For every checked refund box it pushes the value and appends it plus
            // ','. The trailing separator is then cut off. For example, ticking boxes labelled A
            // and B gives 'A|B', and ticking both refund boxes gives 'Refundable,Non-Refundable'.
            // With nothing ticked the strings stay empty, because cutting one character from an
            // empty string leaves it empty.
            WriteLiteral(@"
<script type=""text/javascript"">

    function filterRooms() {
        debugger;
        $.blockUI({ message: null });
        var checkedRooms = """";
        var checkedRoomIds = [];
        var checkedrefundRooms = """";
        var checkedRefundRoomIds = [];
        $('input:checkbox[name=chkRooms]:checked').each(function (i) {
            debugger;
            var roomId = $(this).val();
            checkedRoomIds.push(roomId);
            checkedRooms = checkedRooms + $(this).next('label').text() + ""|""

        });
        $('input:checkbox[name=chkRoomsrefund]:checked').each(function (i) {
            var refundroomid = $(this).val();
            checkedRefundRoomIds.push(refundroomid);
            checkedrefundRooms = checkedrefundRooms + $(this).val() + "",""
        });
        checkedRooms = checkedRooms.substring(0, checkedRooms.length - 1);
        if (checkedrefundRooms != '') {
            checkedrefundRooms = checkedrefundRooms.substring(0, checkedrefundRooms.length - 1);
        ");
            // Sends the rate-basis string, the refund string and the trimmed room-name search to
            // the room filter action with jQuery load, which posts because an object is passed.
            // The response replaces the content of dv-inner-room-listing. The filter panel sits
            // inside that container, so the callback unblocks the page and re-ticks each box whose
            // value was remembered before the request; without this step every filter would look
            // cleared after each reload.
            WriteLiteral(@"}
        var SearchRoomName = $(""#txtroomName"").val().trim();

        $(""#dv-inner-room-listing"").load(""/Hotel/Home/FilterRooms"", { CheckedRooms: checkedRooms, CheckedrefundRooms: checkedrefundRooms, RoomName: SearchRoomName }, function () {
            $('body').unblock();
            $('input:checkbox[id^=""chkRooms""]').each(function () {
                if (checkedRoomIds.indexOf($(this).val()) >= 0) {
                    $(this).prop('checked', true);
                } else {
                    $(this).prop('checked', false);
                }
            });
            $('input:checkbox[id^=""chkRoomsrefund""]').each(function () {
                if (checkedRefundRoomIds.indexOf($(this).val()) >= 0) {
                    $(this).prop('checked', true);
                } else {
                    $(this).prop('checked', false);
                }
            });
        });
    }

    function RemoveTextBoxDataOnClose(element) {
        var id = $(element).attr(""data-controlid");
            // RemoveTextBoxDataOnClose empties and focuses every element whose id ends with the
            // close link's data-controlid, then runs filterRooms so the listing matches the
            // cleared search. The ready handler toggles the two filter drop-downs and sends every
            // optSelection_ radio click to SelectRoom_Price. The supplier-specific blocks below
            // attach a second click handler to the same radios.
            WriteLiteral(@""");
        $(""[id$="" + id + ""]"").val("""");
        $(""[id$="" + id + ""]"").focus();
        filterRooms();
    }
</script>
<script>
    $(document).ready(function () {
        $(""#room_filter"").click(function () {
            $(""#room_filter_list"").fadeToggle();
        });

        $(""#room_refundfilter"").click(function () {
            $(""#room_refundfilter_list"").fadeToggle();
        });

        $('input:radio[name^=""optSelection_""]').click(function () {
            SelectRoom_Price(this);
        });

        if ($(""#hdnCurSerCode"").val() == '");
            // Each supplier code is written between quote literals, so the browser receives a
            // chain of comparisons of the hdnCurSerCode field against these values. The handler
            // that follows is attached only when the page's service code is one of them. This
            // handler splits radio values on '_', so it only reads the right parts for service
            // types whose radio values are built with underscores below.
            Write(TalviNex.OBVATOStaticData.LOHCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.GTECode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.W2MCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.ELPCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData._24x7Code);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.ViaComCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.HooJooZat);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.IrixCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Expedia);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.ITrip);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Hotelaat);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Bondai);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Tripathon);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.RateHawk);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.HotelRack);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.IrixHotel);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.WithinEarth);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Lemonde);
            WriteLiteral("\'|| $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Ibyta);
            // Radio values have the form room_code_ratebasis, so split('_')[2] is the rate-basis
            // id and [0] is the room id. A click removes selectblnk and selectroom_actvie from
            // every element with class selectroom and adds selectroom_actvie to those with class
            // selectroom plus the rate-basis id. It then checks every optSelection_ radio, in
            // every room, whose rate-basis part matches, adding each one's data-amount into
            // mainamount. For example, clicking '0_DBL_3' picks rate basis 3 in all rooms, and
            // rooms priced 100 and 120 give a total of 220.
            WriteLiteral(@"') {

            $('input:radio[name^=""optSelection_""]').click(function () {

                var strRateBase = this.value;
                var mainamount = 0;
                var splits = strRateBase.split(""_"")[2];
                $("".selectroom"").removeClass(""selectblnk"");
                $("".selectroom"").removeClass(""selectroom_actvie"");
                $("".selectroom"" + splits).addClass(""selectroom_actvie"");
                $("".selectroomprice"").show();
                $('input:radio[name^=""optSelection_""]').each(function () {

                    var strSelectRadio = this.value.split(""_"")[2];
                    var Roomcount = this.value.split(""_"")[0];
                    if (splits == strSelectRadio) {
                        this.checked = true;
                        var price = $(this).data(""amount"");
                        mainamount += price;
                        var roomtype = $(this).attr(""data-roomtype"");
                        $("".selectroomtype"").text(roomtype);
  ");
            // For each matched radio, the data-roomtype name becomes the text and title of every
            // selectroomtype element, and that radio's price goes into selectroomcurncy_ plus the
            // room part of its value, which is the price slot written in the tab strip.
            WriteLiteral("                      $(\".selectroomtype\").attr({ \"title\": roomtype });\r\n                        $(\".selectroomtype\").show();\r\n                        $(\"#selectroomcurncy_\" + Roomcount).text(separator(price));\r\n                        $(\"#selectroomcurncy_\" + Roomcount).show();\r\n                    }\r\n                });\r\n\r\n                $(\"#selectedRoomPrice\").text(separator(mainamount.toFixed(\'");
            // amount_decimal_count is written as the argument of toFixed, so with the default
            // format a total of 220 becomes '220.00' before separator formats it for
            // selectedRoomPrice.
            Write(amount_decimal_count);
            WriteLiteral(@"')));
                $(""#selectedRoomPrice"").addClass(""SelectCurrencyrow"");
                $("".totalPrice"").text(separator(mainamount.toFixed('");
            // Uses the same decimal count for the totalPrice label in the tab strip's total entry,
            // which is then made visible.
            Write(amount_decimal_count);
            WriteLiteral(@"')));
                $("".totalPrice"").show();
            });
        }

        if ($(""#hdnCurSerCode"").val() == '");
            // The second group of service codes, whose radio values are built with '*' as the
            // separator (see roomqot in the row loop). The handler below is attached only when
            // hdnCurSerCode matches one of these codes.
            Write(TalviNex.OBVATOStaticData.WTSCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.HotelBeds);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.TBOCode);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.DWT);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.MultireisenHotel);
            WriteLiteral("\' || $(\"#hdnCurSerCode\").val() == \'");
            Write(TalviNex.OBVATOStaticData.Sbravetec);
            // Same steps as the underscore handler, but splitting on '*': the value '1*DBL*4'
            // gives rate basis '4' and room '1'. A page gets the handler whose separator matches
            // its service code, so the separator used to build the radio values must agree with
            // the code's group here.
            WriteLiteral(@"') {
            $('input:radio[name^=""optSelection_""]').click(function () {

                var strRateBase = this.value;
                var mainamount = 0;
                var splits = strRateBase.split(""*"")[2];
                $("".selectroom"").removeClass(""selectblnk"");
                $("".selectroom"").removeClass(""selectroom_actvie"");
                $("".selectroom"" + splits).addClass(""selectroom_actvie"");
                $("".selectroomprice"").show();
                $('input:radio[name^=""optSelection_""]').each(function () {
                    var strSelectRadio = this.value.split(""*"")[2];
                    var Roomcount = this.value.split(""*"")[0];
                    if (splits == strSelectRadio) {

                        this.checked = true;
                        var price = $(this).data(""amount"");
                        mainamount += price;
                        var roomtype = $(this).attr(""data-roomtype"");
                        $("".selectroomtype"").text(roomtype);
    ");
            // Writes the same per-room price and total as the underscore handler. mainamount is a
            // plain JavaScript '+=' over the data-amount values, so those attributes must be
            // numeric text for the total to be a numeric sum.
            WriteLiteral("                    $(\".selectroomtype\").attr({ \"title\": roomtype });\r\n                        $(\".selectroomtype\").show();\r\n                        $(\"#selectroomcurncy_\" + Roomcount).text(separator(price));\r\n                        $(\"#selectroomcurncy_\" + Roomcount).show();\r\n                    }\r\n                });\r\n                $(\"#selectedRoomPrice\").text(separator(mainamount.toFixed(\'");
            Write(amount_decimal_count);
            WriteLiteral(@"')));
                $(""#selectedRoomPrice"").addClass(""SelectCurrencyrow"");
                $("".totalPrice"").text(separator(mainamount.toFixed('");
            // Formats the total with the same decimal count for the tab strip's total entry.
            Write(amount_decimal_count);
            WriteLiteral(@"')));
                $("".totalPrice"").show();
            });
        }

        $(""#txtroomName"").autocomplete({
            source: function (request, response) {

                $.ajax({
                    url: '/Hotel/Home/GetRoomName',
                    data: { ""term"": request.term },
                    dataType: ""json"",
                    type: ""POST"",
                    success: function (data) {
                        debugger;
                        if (data == '' || data[0] == """);
            // The room-name autocomplete posts the typed term to the room-name action and passes
            // the returned items to the widget. The resource text for 'no match' is written into
            // the script: when the reply is empty or its first item equals that text, the first
            // item is kept in the global result, which later decides whether the filter runs.
            Write(TalviNex.Resources.GetResourceString("Common.AutoComplete.NoMatchFound", false, "All"));
            WriteLiteral(@""") {
                            result = data[0];
                        }
                        response($.grep(data, function (item) {
                            return item;
                        }));
                    },
                    error: function (response) {
                        $(""#txtroomName"").val("""");
                    },
                    failure: function (response) {
                        $(""#txtroomName"").val("""");
                    }
                });
            },
            select: function (e, i) {
                result = i.item.value;
                if (i.item.value.indexOf(""");
            // On selection the item is kept in result. It goes into the box unless it contains the
            // no-match text, in which case the box is cleared. Returning false stops the widget
            // from writing the value into the box itself.
            Write(TalviNex.Resources.GetResourceString("Common.AutoComplete.NoMatchFound", false, "All"));
            WriteLiteral(@""") < 0) {
                    $(""#txtroomName"").val(i.item.value);
                }
                else {
                    $(""#txtroomName"").val('');
                }
                return false;
            },
            close: function () {
                debugger;
                if (result.indexOf(""");
            // When the menu closes, filterRooms runs only if result does not contain the no-match
            // text. The handlers after it keep the box in line with minLength 3: leaving it with
            // fewer than three characters clears it, a change to an empty box reruns the filter,
            // and Enter (key code 13) runs the filter at once.
            Write(TalviNex.Resources.GetResourceString("Common.AutoComplete.NoMatchFound", false, "All"));
            WriteLiteral(@""") < 0) {
                    filterRooms();
                } else {
                    $(""#txtroomName"").val('');
                }

            },
            minLength: 3
        }).autocomplete(""widget"").addClass(""filterroomautocomplete"")

        $(""#txtroomName"").focusout(function () {

            if ($(""#txtroomName"").val().length < 3) {
                $(""#txtroomName"").val("""");
            }
        });

        $(""#txtroomName"").change(function () {
            if ($(""#txtroomName"").val() == """") {
                filterRooms();
            }
        });

        $(""#txtroomName"").keydown(function (event) {
            if (event.keyCode == 13) {
                filterRooms();
            }
        });
    });
</script>
<div class=""selectroom-tab"">
    ");
            // HiddenFor writes hidden inputs holding the model's Currentsupplier and
            // CurrentHotelCode, so both values travel in the page's markup.
            Write(Html.HiddenFor(m => m.Currentsupplier));
            WriteLiteral("\r\n    ");
            Write(Html.HiddenFor(m => m.CurrentHotelCode));
            WriteLiteral(@"
    <ul>
");
            // Tab strip with one list item per requested room. The null test is part of the loop
            // condition, so a null RoomList writes no tabs instead of throwing. The index i is the
            // room's position in the list, not its RoomId.
            for (int i = 0; Model.RoomList != null && i < Model.RoomList.Count; i++)
            {
                WriteLiteral("            <li");
                // Builds the class 'selectroom selectroom{i}': the second value has a space prefix
                // and i has none, so for i = 2 the result is 'selectroom selectroom2'. These
                // classes are what the radio handlers add and remove highlight classes on.
                BeginWriteAttribute("class", " class=\"", 11929, "\"", 11962, 3);
                WriteAttributeValue("", 11937, "selectroom", 11937, 10, true);
                WriteAttributeValue(" ", 11947, "selectroom", 11948, 11, true);
                WriteAttributeValue("", 11958, i, 11958, 4, false);
                EndWriteAttribute();
                // The id 'room{i}' and the onclick 'SelectTab(i)' tie each tab to its index, so
                // the first tab gets id room0 and calls SelectTab(0).
                BeginWriteAttribute("id", " id=\"", 11963, "\"", 11976, 2);
                WriteAttributeValue("", 11968, "room", 11968, 4, true);
                WriteAttributeValue("", 11972, i, 11972, 4, false);
                EndWriteAttribute();
                BeginWriteAttribute("onclick", " onclick=\"", 11977, "\"", 12000, 3);
                WriteAttributeValue("", 11987, "SelectTab(", 11987, 10, true);
                WriteAttributeValue("", 11997, i, 11997, 2, false);
                WriteAttributeValue("", 11999, ")", 11999, 1, true);
                EndWriteAttribute();
                WriteLiteral(">\r\n                <p class=\"selectroomcount\">\r\n                    ");
                // The caption is the 'Hotel.Room' resource followed by i + 1, so the tab at index
                // 0 is numbered 1.
                Write(TalviNex.Resources.GetResourceString("Hotel.Room", true, "B2C"));
                WriteLiteral(" ");
                Write(i + 1);
                WriteLiteral(" :\r\n");
                // Adult and child counts are each written only when above zero, so a room without
                // children has no selectroomchild span.
                if (Model.RoomList[i].NumberOfAdult > 0)
                {
                    WriteLiteral("                        <span class=\"selectroomadult\">");
                    Write(Model.RoomList[i].NumberOfAdult);
                    WriteLiteral("</span>\r\n");
                }
                if (Model.RoomList[i].NumberOfChild > 0)
                {
                    WriteLiteral("                        <span class=\"selectroomchild\">");
                    Write(Model.RoomList[i].NumberOfChild);
                    WriteLiteral("</span>\r\n");
                }
                WriteLiteral("\r\n                </p>\r\n\r\n");
                // A room with a preselected option (non-null PreRoomDesc and a positive
                // PreRoomprice) shows that option's description and price in the slots the radio
                // handlers otherwise fill. A zero or negative price falls to the empty
                // placeholders even when a description exists.
                if (Model.RoomList[i].PreRoomDesc != null && Model.RoomList[i].PreRoomprice > 0)
                {
                    WriteLiteral("                    <p");
                    BeginWriteAttribute("id", " id=\"", 12706, "\"", 12730, 2);
                    WriteAttributeValue("", 12711, "selectroomtype_", 12711, 15, true);
                    WriteAttributeValue("", 12726, i, 12726, 4, false);
                    EndWriteAttribute();
                    WriteLiteral(" class=\"selectroomtype\"");
                    BeginWriteAttribute("title", " title=\"", 12754, "\"", 12792, 1);
                    // PreRoomDesc is written twice, as the title attribute and as the element
                    // text, both HTML-encoded.
                    WriteAttributeValue("", 12762, Model.RoomList[i].PreRoomDesc, 12762, 30, false);
                    EndWriteAttribute();
                    WriteLiteral(">");
                    Write(Model.RoomList[i].PreRoomDesc);
                    WriteLiteral("</p>\r\n                    <p");
                    BeginWriteAttribute("id", " id=\"", 12852, "\"", 12878, 2);
                    WriteAttributeValue("", 12857, "selectroomcurncy_", 12857, 17, true);
                    WriteAttributeValue("", 12874, i, 12874, 4, false);
                    EndWriteAttribute();
                    WriteLiteral(" class=\"selectroomcurncy\"");
                    BeginWriteAttribute("title", " title=\"", 12904, "\"", 12981, 1);
                    // The formatted PreRoomprice is both the tooltip and the text of
                    // selectroomcurncy_{i}. A later radio click overwrites the text with the
                    // picked option's price.
                    WriteAttributeValue("", 12912, ZendeFen.Classes.Helper.setMyCurrency(Model.RoomList[i].PreRoomprice, false), 12912, 69, false);
                    EndWriteAttribute();
                    WriteLiteral("> ");
                    Write(ZendeFen.Classes.Helper.setMyCurrency(Model.RoomList[i].PreRoomprice, false));
                    // Inline script for the preselected option. It marks as checked the radio in
                    // group optSelection_{i} whose value equals PreRoomValue, stores PreRoomprice
                    // in RoomAmount[i] and removes selectblnk from tab i. PreRoomValue only
                    // matches a radio when it uses the same room, code and rate-basis form as the
                    // radio values built in the row loop.
                    WriteLiteral("</p>\r\n                    <script type=\"text/javascript\">\r\n\r\n                        var _PreRoom = \'");
                    Write(Model.RoomList[i].PreRoomValue);
                    WriteLiteral("\';\r\n                        $(\"input[name=\'optSelection_\" + ");
                    Write(i);
                    WriteLiteral(" +\"\'][value=\'\" + _PreRoom + \"\']\").attr(\"checked\", true);\r\n                        RoomAmount[");
                    Write(i);
                    WriteLiteral("] = ");
                    Write(Model.RoomList[i].PreRoomprice);
                    WriteLiteral(";\r\n                        $(\".selectroom\" + ");
                    Write(i);
                    WriteLiteral(@").removeClass(""selectblnk"");
                            //$(""#"" + _PreRoomId).attr('.selectroom .radiony input:checked ~ .checkmark_active {display: inline - block;}');
                    </script>
");
                }
                else
                {
                    // Without a preselection the type and price paragraphs are still written,
                    // empty, with their ids, because the radio click handlers fill
                    // selectroomcurncy_{room} by id.
                    WriteLiteral("                    <p");
                    BeginWriteAttribute("id", " id=\"", 13709, "\"", 13733, 2);
                    WriteAttributeValue("", 13714, "selectroomtype_", 13714, 15, true);
                    WriteAttributeValue("", 13729, i, 13729, 4, false);
                    EndWriteAttribute();
                    WriteLiteral(" class=\"selectroomtype\"></p>\r\n                    <p");
                    BeginWriteAttribute("id", " id=\"", 13786, "\"", 13812, 2);
                    WriteAttributeValue("", 13791, "selectroomcurncy_", 13791, 17, true);
                    WriteAttributeValue("", 13808, i, 13808, 4, false);
                    EndWriteAttribute();
                    WriteLiteral(" class=\"selectroomcurncy\"></p>\r\n");
                }
                WriteLiteral("\r\n            </li>\r\n");
            }
            WriteLiteral("\r\n");
            // The total entry appears only when Is_Design_B2B is 0. Any other value leaves out
            // both this item and the totalPrice label the click handlers write to.
            if (Is_Design_B2B == 0)
            {
                decimal roompricecount = 0;

                WriteLiteral("            <li class=\"selectroomprice\">\r\n                <h4> ");
                Write(TalviNex.Resources.GetResourceString("Hotel.TotalPrice", true, "B2C"));
                WriteLiteral(" </h4>\r\n");
                // Sums PreRoomprice over every room; with RoomList null the loop ends at once and
                // the sum stays 0. For example, two rooms preselected at 150 and 200 give 350,
                // shown formatted. With no preselection the sum is 0 and an empty label waits for
                // the first radio click to fill it.
                for (int i = 0; Model.RoomList != null && i < Model.RoomList.Count; i++)
                {
                    roompricecount += Model.RoomList[i].PreRoomprice;
                }
                if (roompricecount > 0)
                {
                    WriteLiteral("                    <label class=\"totalPrice\"> ");
                    Write(ZendeFen.Classes.Helper.setMyCurrency(roompricecount, false));
                    WriteLiteral("</label>\r\n");
                }
                else
                {
                    WriteLiteral("                    <label class=\"totalPrice\"></label>\r\n");
                }
                WriteLiteral("\r\n            </li>\r\n");
            }
            WriteLiteral("\r\n    </ul>\r\n    <div class=\"c\"></div>\r\n\r\n</div>\r\n<div id=\"dv-inner-room-listing\">\r\n    <div class=\"selectroom box-row\" id=\"SelectRoom\">\r\n        <div class=\"selectroom-form tablesmall box-row-content\">\r\n");
            // An absent or empty RoomList writes a script that puts a fixed message into dvError
            // and shows it. The listing container around it is still written, just with no rooms.
            if (Model.RoomList == null || (Model.RoomList != null && Model.RoomList.Count == 0))
            {
                WriteLiteral("                <script type=\"text/javascript\">\r\n                        $(\"#dvError\").html(\'Room is unavailable\');\r\n                    $(\"#dvError\").show();\r\n                </script>\r\n");
            }
            WriteLiteral("\r\n");
            if (Model.RoomList != null)
            {
                // One block per room, in list order. This block numbers rooms and builds ids from
                // RoomId, while the tab strip uses the list index. The radio click handlers write
                // prices to selectroomcurncy_ plus the RoomId part of the radio value, so they
                // land in the right tab only when each room's RoomId equals its list position.
                foreach (var RoomList in Model.RoomList)
                {
                    WriteLiteral("                    <div");
                    // Container classes are 'roomcollaspe newroomcollaspe{RoomId}
                    // roomcollaspe_{ServiceType}'. For example, RoomId 1 with service type X gives
                    // 'roomcollaspe newroomcollaspe1 roomcollaspe_X'. The last class is the one
                    // the seventh-row script targets.
                    BeginWriteAttribute("class", " class=\"", 15259, "\"", 15358, 5);
                    WriteAttributeValue("", 15267, "roomcollaspe", 15267, 12, true);
                    WriteAttributeValue(" ", 15279, "newroomcollaspe", 15280, 16, true);
                    WriteAttributeValue("", 15295, RoomList.RoomId, 15295, 17, false);
                    WriteAttributeValue(" ", 15312, "roomcollaspe_", 15313, 14, true);
                    WriteAttributeValue("", 15326, Model.HotelDetail.ServiceType, 15326, 32, false);
                    EndWriteAttribute();
                    // The id is 'romcol_{ServiceType}_{RoomId}', for example 'romcol_X_0' for
                    // RoomId 0, which is the id the script just below looks up.
                    BeginWriteAttribute("id", " id=\"", 15359, "\"", 15421, 4);
                    WriteAttributeValue("", 15364, "romcol_", 15364, 7, true);
                    WriteAttributeValue("", 15371, Model.HotelDetail.ServiceType, 15371, 32, false);
                    WriteAttributeValue("", 15403, "_", 15403, 1, true);
                    WriteAttributeValue("", 15404, RoomList.RoomId, 15404, 17, false);
                    EndWriteAttribute();
                    WriteLiteral(">\r\n");
                    // Only the block with RoomId 0 opens as active. A script adds
                    // active_roomcollaspe to its container and selectroom_actvie to elements with
                    // class selectroom0, the first tab.
                    if (RoomList.RoomId == 0)
                    {
                        WriteLiteral("                            <script type=\"text/javascript\">\r\n                                $(\"#romcol_");
                        Write(Model.HotelDetail.ServiceType);
                        WriteLiteral("_0\").addClass(\"active_roomcollaspe\");\r\n                                //$(\".roomcollaspe\").addClass(\"active_roomcollaspe\");\r\n                                $(\".selectroom");
                        Write(RoomList.RoomId);
                        WriteLiteral("\").addClass(\"selectroom_actvie\");\r\n                            </script>\r\n");
                    }
                    WriteLiteral("                        <div class=\"hotel_top_cnt\">\r\n\r\n                            <h2>\r\n                                ");
                    // The heading shows RoomId + 1, so RoomId 0 reads as room 1, followed by the
                    // adult count and, when above zero, the child count.
                    Write(TalviNex.Resources.GetResourceString("Hotel.Room"));
                    WriteLiteral(" ");
                    Write(RoomList.RoomId + 1);
                    WriteLiteral("\r\n                                : <span>\r\n                                    ");
                    Write(RoomList.NumberOfAdult);
                    WriteLiteral(" ");
                    Write(TalviNex.Resources.GetResourceString("Hotel.Adult"));
                    WriteLiteral("\r\n");
                    if (RoomList.NumberOfChild > 0)
                    {
                        WriteLiteral("                                        <span>, ");
                        Write(RoomList.NumberOfChild);
                        WriteLiteral(" ");
                        Write(TalviNex.Resources.GetResourceString("Hotel.Children"));
                        WriteLiteral("</span>\r\n");
                    }
                    WriteLiteral("                                </span>\r\n                            </h2>\r\n\r\n");
                    if (Model.RoomList != null)
                    {
                        // roomTypeList collects distinct RateBasisName values for the filter
                        // checkboxes. The HashSet drops repeats, so a rate basis offered by
                        // several room types yields one checkbox. The set is filled only when
                        // RoomTypeList has entries, and room types with a null RateBasisList add
                        // nothing.
                        System.Collections.Generic.HashSet<string> roomTypeList = new System.Collections.Generic.HashSet<string>();
                        if (RoomList.RoomTypeList != null && RoomList.RoomTypeList.Count > 0)
                        {
                            // checkTempRoomTypeList chooses whether the filter names come from
                            // TempRoomTypeList or RoomTypeList. The table rows below always come
                            // from RoomTypeList, so filter choices and rows can come from
                            // different lists.
                            if (RoomList.checkTempRoomTypeList)
                            {
                                foreach (var roomtype in RoomList.TempRoomTypeList)
                                {
                                    if (roomtype.RateBasisList != null)
                                    {
                                        foreach (var RateBasisList_Item in roomtype.RateBasisList)
                                        {
                                            roomTypeList.Add(RateBasisList_Item.RateBasisName);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (var roomtype in RoomList.RoomTypeList)
                                {
                                    if (roomtype.RateBasisList != null)
                                    {
                                        foreach (var RateBasisList_Item in roomtype.RateBasisList)
                                        {
                                            roomTypeList.Add(RateBasisList_Item.RateBasisName);
                                        }
                                    }
                                }
                            }
                        }
                        // The filter panel is written only inside the RoomId 0 block, so the page
                        // has a single panel. Its ids room_filter, room_filter_list,
                        // room_refundfilter and txtroomName are the ones the ready handler binds.
                        if (RoomList.RoomId == 0)
                        {
                            WriteLiteral("                                    <div class=\"hotel_in_filter_wrap\">\r\n\r\n                                        <div class=\"hotel_filter\">\r\n                                            <div class=\"wrap\">\r\n                                                <div class=\"dropdown form-floating\">\r\n                                                    <div id=\"room_filter\" class=\"room_filter form-select\">\r\n                                                        <span>");
                            Write(TalviNex.Resources.GetResourceString("Hotel.SelectRoomType", true, "B2C"));
                            WriteLiteral(" </span>\r\n                                                    </div>\r\n                                                    <label>");
                            Write(TalviNex.Resources.GetResourceString("Hotel.RoomType", true, "B2C"));
                            WriteLiteral("</label>\r\n                                                    <div id=\"room_filter_list\" class=\"room_filter_list card\">\r\n");
                            // One checkbox per distinct rate-basis name, with that name as both
                            // its value and its label. A click runs filterRooms, which posts the
                            // label texts joined with '|'.
                            foreach (var roomtype in roomTypeList)
                            {
                                WriteLiteral(@"                                                            <ul class=""no_list"">
                                                                <li>
                                                                    <input type=""checkbox"" id=""chkRooms"" name=""chkRooms""");
                                BeginWriteAttribute("value", " value=\"", 19830, "\"", 19843, 1);
                                WriteAttributeValue("", 19838, roomtype, 19838, 5, false);
                                EndWriteAttribute();
                                WriteLiteral(@" class=""checkbox__input"" onclick=""filterRooms()"">
                                                                    <label>");
                                Write(roomtype);
                                WriteLiteral(@"</label>
                                                                </li>
                                                            </ul>
");
                            }
                            WriteLiteral(@"                                                    </div>
                                                </div>
                                            </div>
                                        </div>

                                        <div class=""hotelroom_refundfilter"">
                                            <div class=""wrap"">
                                                <div class=""dropdown form-floating"">
                                                    <div id=""room_refundfilter"" class=""room_refundfilter form-select"">
                                                        <span>");
                            // The refund filter offers two fixed values, 'Refundable' and
                            // 'Non-Refundable', which filterRooms joins with commas. The labels
                            // come from resources, but the posted values are always these fixed
                            // words.
                            Write(TalviNex.Resources.GetResourceString("Hotel.SelectRefundable", true, "B2C"));
                            WriteLiteral("</span>\r\n                                                    </div>\r\n                                                    <label>");
                            Write(TalviNex.Resources.GetResourceString("Hotel.Refundable", true, "B2C"));
                            WriteLiteral("</label>\r\n                                                    <div id=\"room_refundfilter_list\" class=\"room_filter_list room_refundfilter_list card\">\r\n\r\n                                                        <ul class=\"no_list\">\r\n                                                            <li>\r\n                                                                <input type=\"checkbox\" id=\"chkRoomsrefund\" name=\"chkRoomsrefund\" value=\"Refundable\" class=\"checkbox__input\" onclick=\"filterRooms()\">\r\n                                                                <label>");
                            Write(TalviNex.Resources.GetResourceString("Hotel.Refundable", true, "B2C"));
                            WriteLiteral(@"</label>
                                                            </li>
                                                        </ul>
                                                        <ul class=""no_list"">
                                                            <li>
                                                                <input type=""checkbox"" id=""chkRoomsrefund"" name=""chkRoomsrefund"" value=""Non-Refundable"" class=""checkbox__input"" onclick=""filterRooms()"">
                                                                <label>");
                            Write(TalviNex.Resources.GetResourceString("Hotel.NonRefundable", true, "B2C"));
                            WriteLiteral(@"</label>
                                                            </li>
                                                        </ul>
                                                    </div>
                                                </div>
                                            </div>
                                        </div>

                                        <div class=""hotelroom_filter"">
                                            <div class=""wrap"">
                                                <div id=""room_filter_list"" class="" form-floating"">
                                                    <input id=""txtroomName"" type=""text"" class=""form-control roomlocationlist in-form ui-autocomplete-input valid""");
                            // The placeholder attribute is written empty; the floating label after
                            // the input carries the caption. The close link's data-controlid names
                            // txtroomName, so RemoveTextBoxDataOnClose clears this box and
                            // refilters.
                            BeginWriteAttribute("placeholder", " placeholder=\"", 23040, "\"", 23054, 0);
                            EndWriteAttribute();
                            WriteLiteral(@">
                                                    <div class=""window-close""><a href=""javascript:void(0)"" class=""text_close_mn"" data-controlid=""txtroomName"" onclick=""return RemoveTextBoxDataOnClose(this);"">x</a></div>
                                                    <label>");
                            Write(TalviNex.Resources.GetResourceString("Hotel.Searchroomname", true, "B2C"));
                            WriteLiteral(@"</label>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
");
                        }
                    }
                    WriteLiteral("                        </div>\r\n                        <div class=\"results-row-hide collapse\"");
                    // The room's rate table sits in a collapse region with id
                    // 'selectroom_collapse_{RoomId}', which is the target of the 'more rooms' link
                    // written after the table.
                    BeginWriteAttribute("id", " id=\"", 23765, "\"", 23807, 2);
                    WriteAttributeValue("", 23770, "selectroom_collapse_", 23770, 20, true);
                    WriteAttributeValue("", 23790, RoomList.RoomId, 23790, 17, false);
                    EndWriteAttribute();
                    WriteLiteral(">\r\n                            <table width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\" class=\"table table-bordered table-dark table-light m-b0\">\r\n                                <tbody>\r\n\r\n                                    <tr>\r\n");
                    // The quote column header is written only for a loaded user group with
                    // QuoteCreate. The row loop applies the same test, so header and cells stay
                    // aligned.
                    if (CrntUsr != null && CrntUsr.QuoteCreate)
                    {
                        WriteLiteral("                                                <th width=\"50\" class=\"selectforquote_th\">\r\n                                                    ");
                        Write(TalviNex.Resources.GetResourceString("Hotel.SelectForQuote"));
                        WriteLiteral("\r\n                                                </th>\r\n");
                    }
                    WriteLiteral("                                        <th align=\"left\" width=\"540\" class=\"roomtype_th\">\r\n                                            ");
                    Write(TalviNex.Resources.GetResourceString("Hotel.RoomTypeInclusion"));
                    WriteLiteral("\r\n                                        </th>\r\n");
                    // A rate-source column header is added only for group type 'TAC' together with
                    // one provider value. The row code repeats both conditions, so header and row
                    // column counts match.
                    if (CrntUsr != null && CrntUsr.GroupType == "TAC")
                    {
                        if (Model.HotelDetail.ServiceType == TalviNex.En_Provider.Sabre.ToString())
                        {
                            WriteLiteral("                                                    <th align=\"left\" width=\"540\" class=\"roomtype_th\">\r\n                                                        ");
                            Write(TalviNex.Resources.GetResourceString("Hotel.RateSource", true, "B2C"));
                            WriteLiteral("\r\n                                                    </th>\r\n");
                        }
                    }
                    WriteLiteral("                                        <th class=\"roomtypeinclusion_th\">Inclusion(s) </th>\r\n                                        \r\n                                        <th align=\"left\" width=\"180\" class=\"roompolicy_th\">\r\n                                            ");
                    Write(TalviNex.Resources.GetResourceString("Hotel.Policy"));
                    WriteLiteral("\r\n                                        </th>\r\n");
                    // Two provider values get separate base-price and tax headers. The rows test
                    // the same two values before writing their base and tax cells.
                    if (Model.HotelDetail.ServiceType == TalviNex.En_Provider.Expedia.ToString() || Model.HotelDetail.ServiceType == TalviNex.En_Provider.MultireisenHotel.ToString())
                    {
                        WriteLiteral("                                            <th align=\"right\" width=\"200\" class=\"roomcurrency_th Base\">\r\n                                                ");
                        Write(TalviNex.Resources.GetResourceString("Hotel.BasePrice", true, "All"));
                        WriteLiteral("\r\n                                            </th>\r\n                                            <th align=\"right\" width=\"200\" class=\"roomcurrency_th Tax\">\r\n                                                ");
                        Write(TalviNex.Resources.GetResourceString("Hotel.TaxPrice", true, "All"));
                        WriteLiteral("\r\n                                            </th>\r\n");
                    }
                    WriteLiteral("                                        <th align=\"right\" width=\"200\" class=\"roomcurrency_th\">\r\n                                            ");
                    // Price header: the resource template has '#Nights#' replaced by the search
                    // request's night count and '#Currency#' by RateSourceCurrency, and any
                    // default-currency text still present is also swapped for RateSourceCurrency.
                    // For example, a template 'Price for #Nights# night(s) in #Currency#' with 3
                    // nights and 'EUR' gives 'Price for 3 night(s) in EUR'.
                    Write(RateSourceCurrency != null ? TalviNex.Resources.GetResourceString("Hotel.PriceFor#Nights#Night").Replace("#Nights#", objhoteldetails.Night.ToString()).Replace("#Currency#", RateSourceCurrency).Replace(currency, RateSourceCurrency) : TalviNex.Resources.GetResourceString("Hotel.PriceFor#Nights#Night").Replace("#Nights#", objhoteldetails.Night.ToString()).Replace("#Currency#", currency));
                    WriteLiteral("\r\n                                        </th>\r\n");
                    WriteLiteral("                                        <th width=\"50\" class=\"selecttobook_th\">\r\n                                            ");
                    Write(TalviNex.Resources.GetResourceString("Hotel.SelectToBook"));
                    WriteLiteral("\r\n                                        </th>\r\n                                    </tr>\r\n\r\n");
                    // l advances once per room before its rows are written, so all rows of the
                    // first room use l = 1.
                    l++;
                    // RoomCount restarts for each room, so the five-row styling and the
                    // seventh-row script apply to each room's table on its own.
                    RoomCount = 0;

                    // Room types are ordered by the NetPrice of their first rate basis, lowest
                    // first. The null-conditional operators give null when the list is null or
                    // empty, and the default comparer puts null before any value, so those room
                    // types come first. For example, first NetPrices 90, null and 60 are ordered
                    // null, 60, 90. OrderBy is stable, so equal keys keep their list order.
                    if (RoomList.RoomTypeList != null)
                    foreach (var Roomtype in RoomList.RoomTypeList.OrderBy(c => c.RateBasisList?.FirstOrDefault()?.NetPrice))
                    {
                        var Roomtype_RateBasisList = Roomtype.RateBasisList;
                        // Room types with a null RateBasisList write no rows, but they still took
                        // part in the ordering above.
                        if (Roomtype_RateBasisList != null)
                        {
                            foreach (var roomtypedetail in Roomtype_RateBasisList)
                            {
                                // When a room reaches its seventh row (RoomCount 6), a script adds
                                // showhidecollaspe to every element with class
                                // roomcollaspe_{ServiceType}. A room with six or fewer rows never
                                // writes this script.
                                if (RoomCount > 5 && (RoomCount == 6))
                                {
                                    WriteLiteral("                                                    <script type=\"text/javascript\">\r\n                                                        $(\".roomcollaspe_");
                                    Write(Model.HotelDetail.ServiceType);
                                    WriteLiteral("\").addClass(\"showhidecollaspe\");\r\n                                                    </script>\r\n");
                                }

                                // roomtrbase is the row background: a light green for in-policy
                                // rates, otherwise empty, which leaves 'background-color:;' in the
                                // style attributes and so no color.
                                string roomtrbase = "";
                                if (roomtypedetail.Is_InPolicy)
                                {
                                    roomtrbase = "#ECFFE5";
                                }
                                // When a quoted room is loaded and this row matches it by room
                                // type name and by Meals equal to the rate basis name, the row
                                // price is compared with quotedPrice. ServiceFee is included when
                                // the portal applies service fees from the result page. For
                                // example, with a quote of 200, Price 190 and ServiceFee 10: with
                                // the setting on, 200 equals 200 and no message is set; with it
                                // off, 190 differs and errMsg is set.
                                if (quoteroom != null && quoteroom.RoomType == Roomtype.RoomTypeName && quoteroom.Meals == roomtypedetail.RateBasisName)
                                {
                                    decimal selectedroom_price = roomtypedetail.Price;
                                    if (portalSetting.Hotel_Is_Apply_SF_From_ResultPage)
                                    {
                                        selectedroom_price = roomtypedetail.Price + roomtypedetail.ServiceFee;
                                    }
                                    if (quotedPrice != selectedroom_price)
                                    {
                                        errMsg = "Price has changed for quoted option";
                                    }
                                }
                                // cancellation and passname feed the policy cell. Whether
                                // cancellation is null is also what most supplier links further
                                // down test.
                                var cancellation = roomtypedetail.CancellationRule_List;
                                var passname = roomtypedetail.PassengerNameChange;

                                WriteLiteral("                                                <tr");
                                BeginWriteAttribute("class", " class=\"", 30316, "\"", 30560, 3);
                                // Row classes: 'room-highlight' on the row matching the quoted
                                // room (an empty string otherwise), then 'hotel_select_row' with
                                // 'cnt' appended without a space for the first five rows.
                                // RoomCount 0 to 4 gives 'hotel_select_rowcnt', and RoomCount 5
                                // and up gives plain 'hotel_select_row'.
                                WriteAttributeValue("", 30324, quoteroom != null ? quoteroom.RoomType == Roomtype.RoomTypeName && quoteroom.Meals == roomtypedetail.RateBasisName ? "room-highlight" : "" : "", 30324, 193, false);
                                WriteAttributeValue(" ", 30517, "hotel_select_row", 30518, 17, true);
                                WriteAttributeValue("", 30534, RoomCount < 5 ? "cnt" : "", 30534, 26, false);
                                EndWriteAttribute();
                                // The same roomtrbase color is repeated on the row and on each of
                                // its cells that has a style attribute.
                                BeginWriteAttribute("style", " style=\"", 30561, "\"", 30593, 3);
                                WriteAttributeValue("", 30569, "background-color:", 30569, 17, true);
                                WriteAttributeValue("", 30586, roomtrbase, 30586, 6, false);
                                WriteAttributeValue("", 30592, ";", 30592, 1, true);
                                EndWriteAttribute();
                                WriteLiteral(">\r\n");
                                // Quote checkbox, written under the same test as its header. Its
                                // id is 'RoomId_RoomTypeCode_RateBasisId', for example '0_DBL_3',
                                // always with underscores whatever the supplier, and its value
                                // attribute is empty.
                                if (CrntUsr != null && CrntUsr.QuoteCreate)
                                {
                                    WriteLiteral("                                                            <td class=\"selectforquote_td\" align=\"center\"");
                                    BeginWriteAttribute("style", " style=\"", 30974, "\"", 31006, 3);
                                    WriteAttributeValue("", 30982, "background-color:", 30982, 17, true);
                                    WriteAttributeValue("", 30999, roomtrbase, 30999, 6, false);
                                    WriteAttributeValue("", 31005, ";", 31005, 1, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">\r\n                                                                <div class=\"thlabel\">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.SelectForQuote", true, "B2B"));
                                    WriteLiteral(" </div>\r\n                                                                <label class=\"roomlistlabel\"><input type=\"checkbox\"");
                                    BeginWriteAttribute("value", " value=\"", 31284, "\"", 31292, 0);
                                    EndWriteAttribute();
                                    WriteLiteral(" name=\"chkAddToQuotation\" title=\"Select for Quote\"");
                                    BeginWriteAttribute("id", " id=\"", 31343, "\"", 31431, 1);
                                    WriteAttributeValue("", 31348, RoomList.RoomId.ToString() + "_" + Roomtype.RoomTypeCode + "_" + roomtypedetail.RateBasisId.ToString(), 31348, 83, false);
                                    EndWriteAttribute();
                                    WriteLiteral(" /></label>\r\n                                                            </td>\r\n");
                                }
                                // First data cell: a thlabel div holding the column caption, then
                                // the HTML-encoded room type name in bold.
                                WriteLiteral("                                                    <td class=\"roomtype_th\"");
                                BeginWriteAttribute("style", " style=\"", 31701, "\"", 31733, 3);
                                WriteAttributeValue("", 31709, "background-color:", 31709, 17, true);
                                WriteAttributeValue("", 31726, roomtrbase, 31726, 6, false);
                                WriteAttributeValue("", 31732, ";", 31732, 1, true);
                                EndWriteAttribute();
                                WriteLiteral(">\r\n                                                        <div class=\"thlabel\">");
                                Write(TalviNex.Resources.GetResourceString("Hotel.RoomTypeInclusion", true, "B2B"));
                                WriteLiteral(" </div>\r\n                                                        <label class=\"roomlistlabel\">\r\n");
                                WriteLiteral("<strong>\r\n                                                                <span class=\"room-type-name\">");
                                Write(Roomtype.RoomTypeName);
                                WriteLiteral("</span>\r\n                                                            </strong>\r\n");
                                WriteLiteral("                                                        </label>\r\n\r\n                                                    </td>\r\n");
                                // Rate-source cell under the same two conditions as its header.
                                // The cell is always written there, but an image appears only for
                                // two specific rate-source codes; any other code, or null, leaves
                                // it empty.
                                if (CrntUsr != null && CrntUsr.GroupType == "TAC")
                                {
                                    if (Model.HotelDetail.ServiceType == TalviNex.En_Provider.Sabre.ToString())
                                    {
                                        WriteLiteral("                                                                <td class=\"ratesource_th\">\r\n");
                                        if (roomtypedetail.Sabre_RateSource != null)
                                        {
                                            if (roomtypedetail.Sabre_RateSource == "113")
                                            {
                                                WriteLiteral("                                                                            <img src=\"/Content/Site/LORRADEX/images/bk.png\"");
                                                BeginWriteAttribute("alt", " alt=\"", 33584, "\"", 33590, 0);
                                                EndWriteAttribute();
                                                WriteLiteral(" />\r\n");
                                            }
                                            else if (roomtypedetail.Sabre_RateSource == "100")
                                            {
                                                WriteLiteral("                                                                            <img src=\"/Content/Site/LORRADEX/images/1S.png\"");
                                                BeginWriteAttribute("alt", " alt=\"", 33988, "\"", 33994, 0);
                                                EndWriteAttribute();
                                                WriteLiteral(" />\r\n");
                                            }
                                        }
                                        WriteLiteral("\r\n                                                                </td>\r\n");
                                    }
                                }
                                WriteLiteral("\r\n                                                    <td class=\"roomtypeinclusion_th \">\r\n                                                        <div class=\"thlabel\">  ");
                                Write(TalviNex.Resources.GetResourceString("Hotel.Inclusions", true, "B2B"));
                                WriteLiteral("</div>\r\n                                                        <label class=\"roomlistlabel\">\r\n                                                            ");
                                // RateBasisName is written through Html.Raw, so any markup inside
                                // it reaches the page as-is rather than encoded.
                                Write(Html.Raw(roomtypedetail.RateBasisName));
                                WriteLiteral("\r\n");
                                // The in-policy and out-of-policy icons are separate tests, so a
                                // rate flagged both ways shows both icons and one flagged neither
                                // shows none.
                                if (roomtypedetail.Is_InPolicy)
                                {
                                    WriteLiteral("                                                                <span>&nbsp;&nbsp;&nbsp;&nbsp;|<img");
                                    BeginWriteAttribute("src", " src=\"", 35074, "\"", 35132, 1);
                                    WriteAttributeValue("", 35080, Url.Content("/Content/Site/LORRADEX/images/ip-icon.png"), 35080, 52, false);
                                    EndWriteAttribute();
                                    BeginWriteAttribute("alt", " alt=\"", 35133, "\"", 35139, 0);
                                    EndWriteAttribute();
                                    WriteLiteral(" title=\"Inpolicy\" />|</span>\r\n");
                                }
                                if (roomtypedetail.Is_OutPolicy)
                                {
                                    WriteLiteral("                                                                <span>&nbsp;&nbsp;&nbsp;&nbsp;|<img");
                                    BeginWriteAttribute("src", " src=\"", 35488, "\"", 35546, 1);
                                    WriteAttributeValue("", 35494, Url.Content("/Content/Site/LORRADEX/images/op-icon.png"), 35494, 52, false);
                                    EndWriteAttribute();
                                    BeginWriteAttribute("alt", " alt=\"", 35547, "\"", 35553, 0);
                                    EndWriteAttribute();
                                    WriteLiteral(" title=\"Outpolicy\" />|</span>\r\n");
                                }
                                WriteLiteral("\r\n");
                                // The minimum-stay note appears only when MinimumStay is positive.
                                // It turns red when the value exceeds the searched nights:
                                // MinimumStay 3 with a 2-night search is red, and with 3 nights it
                                // is grey.
                                if (roomtypedetail.MinimumStay > 0)
                                {
                                    WriteLiteral("                                                                <span");
                                    BeginWriteAttribute("style", " style=\'", 35878, "\'", 35962, 2);
                                    WriteAttributeValue("", 35886, "color:", 35886, 6, true);
                                    WriteAttributeValue("", 35892, roomtypedetail.MinimumStay > objhoteldetails.Night ? "red" : "#666666", 35892, 70, false);
                                    EndWriteAttribute();
                                    WriteLiteral(">\r\n                                                                    ( Minimum stay - ");
                                    Write(roomtypedetail.MinimumStay);
                                    WriteLiteral(" night(s) )\r\n                                                                </span>\r\n");
                                }
                                WriteLiteral("\r\n");
                                // The special-offer span is written for any non-null value, but
                                // its bracketed text only for a non-empty one, so an empty string
                                // leaves an empty red span.
                                if (roomtypedetail.RoomTypeSpecialOffer != null)
                                {
                                    WriteLiteral("                                                                <span style=\"color:red;\">\r\n");
                                    if (!string.IsNullOrEmpty(roomtypedetail.RoomTypeSpecialOffer))
                                    {
                                        Write("(" + roomtypedetail.RoomTypeSpecialOffer + ")");
                                    }
                                    WriteLiteral("                                                                </span>\r\n");
                                }
                                WriteLiteral("                                                        </label>\r\n                                                    </td>\r\n                                                    \r\n                                                    <td");
                                BeginWriteAttribute("style", " style=\"", 37256, "\"", 37288, 3);
                                WriteAttributeValue("", 37264, "background-color:", 37264, 17, true);
                                WriteAttributeValue("", 37281, roomtrbase, 37281, 6, false);
                                WriteAttributeValue("", 37287, ";", 37287, 1, true);
                                EndWriteAttribute();
                                WriteLiteral(" class=\"roompolicy_th\">\r\n                                                        <div class=\"thlabel\">");
                                Write(TalviNex.Resources.GetResourceString("Hotel.Policy", true, "B2B"));
                                WriteLiteral("</div>\r\n                                                        <div class=\"roomlistlabel\">\r\n");
                                // amendment_list is read for every row but shown only for the one
                                // service type tested further down.
                                var amendment_list = roomtypedetail.Amendment_List;
                                // k is incremented before any id uses it, so rows number from 1.
                                // With l this makes each container id unique on the page: the
                                // third row of the second room is divCancellation-2-3.
                                k++;

                                // Inline policy dialog for every service type except three, and
                                // never when the search request's Tbo_Version is '7'. Those three
                                // service types are handled by the link branches further down.
                                if (Model.HotelDetail.ServiceType != TalviNex.OBVATOStaticData.LOHCode && Model.HotelDetail.ServiceType != TalviNex.OBVATOStaticData.WTSCode && Model.HotelDetail.ServiceType != TalviNex.OBVATOStaticData.TeamAmerica && objhoteldetails.Tbo_Version != "7")
                                {
                                    WriteLiteral("                                                                <div class=\"dialog \" style=\"display:inline-block;\">\r\n");
                                    // The cancellation link and its table are written only for a
                                    // non-empty rule list; a null or empty list leaves just the
                                    // empty dialog-content wrapper.
                                    if (cancellation != null && cancellation.Count > 0)
                                    {
                                        WriteLiteral("                                                                        <a style=\"text-decoration: underline;\" href=\"javascript:void(0);\">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                    WriteLiteral("                                                                    <div class=\"dialog-content\" style=\"color: #333333!important;\">\r\n");
                                    if (cancellation != null && cancellation.Count > 0)
                                    {
                                        WriteLiteral("                                                                            <div class=\"dialog-show-title\">\r\n                                                                                ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.CancellationPolicy", true, "B2B"));
                                        WriteLiteral(@"
                                                                            </div>
                                                                            <table class=""dialog-table"">
                                                                                <tr>
                                                                                    <th>
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.FromDate", true, "B2B"));
                                        WriteLiteral(@"
                                                                                    </th>
                                                                                    <th>
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.ToDate", true, "B2B"));
                                        WriteLiteral(@"
                                                                                    </th>
                                                                                    <th style=""border-right: none;"">
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Charge", true, "B2B"));
                                        WriteLiteral("\r\n                                                                                    </th>\r\n                                                                                </tr>\r\n");
                                        // One row per cancellation rule with its from date, to
                                        // date and charge, in list order.
                                        foreach (var cancel in cancellation)
                                        {
                                            WriteLiteral("                                                                                    <tr>\r\n                                                                                        <td>\r\n                                                                                            ");
                                            Write(cancel.FromDateValue);
                                            WriteLiteral(@"
                                                                                        </td>
                                                                                        <td>
                                                                                            ");
                                            Write(cancel.ToDateValue);
                                            WriteLiteral("\r\n                                                                                        </td>\r\n                                                                                        <td style=\"border-right: none;\">\r\n");
                                            // A restricted rule shows its Description instead of
                                            // an amount. Otherwise the formatted Charge is
                                            // followed by a unit: ChargeType 2 adds ' %', type 3
                                            // adds ' Night', and any other type adds the
                                            // 'Common.AED' resource with '#Currency#' filled in.
                                            // For example, Charge 50 with type 2 shows the
                                            // formatted 50 followed by ' %'.
                                            if (cancel.IsCancellationRestricted)
                                            {
                                                Write(cancel.Description);
                                            }
                                            else
                                            {
                                                Write(ZendeFen.Classes.Helper.setMyCurrency(cancel.Charge, false));
                                                if (cancel.ChargeType == 2)
                                                {
                                                    Write(Html.Raw(" %"));
                                                }
                                                else if (cancel.ChargeType == 3)
                                                {
                                                    Write(Html.Raw(" Night"));
                                                }
                                                else
                                                {
                                                    // The currency text is the 'Common.AED' resource
                                                    // with '#Currency#' replaced by RateSourceCurrency,
                                                    // or by the default currency when RateSourceCurrency
                                                    // is null.
                                                    Write(RateSourceCurrency != null ? TalviNex.Resources.GetResourceString("Common.AED").Replace("#Currency#", RateSourceCurrency) : TalviNex.Resources.GetResourceString("Common.AED").Replace("#Currency#", currency));
                                                }
                                            }
                                            WriteLiteral(@"                                                                                        </td>
                                                                                    </tr>
");
                                        }
                                        // A closing row spanning all three columns holds the
                                        // 'Hotel.Cancel.DatePolicy' resource under every
                                        // cancellation table.
                                        WriteLiteral(@"                                                                                <tr>
                                                                                    <td colspan=""3"">
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancel.DatePolicy", true, "B2B"));
                                        WriteLiteral(@"
                                                                                    </td>
                                                                                </tr>
                                                                            </table>
");
                                    }

                                    // Amendment table for one service type only, and only with a
                                    // non-empty amendment list. Its layout mirrors the
                                    // cancellation table.
                                    if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.GTACode && amendment_list != null && amendment_list.Count > 0)
                                    {
                                        WriteLiteral("                                                                            <div class=\"dialog-show-title\">\r\n                                                                                ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.AmendmentPolicy", true, "B2B"));
                                        WriteLiteral(@"
                                                                            </div>
                                                                            <table class=""dialog-table"">
                                                                                <tr>
                                                                                    <th>
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.FromDate", true, "B2B"));
                                        WriteLiteral(@"
                                                                                    </th>
                                                                                    <th>
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.ToDate", true, "B2B"));
                                        WriteLiteral(@"
                                                                                    </th>
                                                                                    <th style=""border-right: none;"">
                                                                                        ");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Charge", true, "B2B"));
                                        WriteLiteral("\r\n                                                                                    </th>\r\n                                                                                </tr>\r\n");
                                        foreach (var Amendment in amendment_list)
                                        {
                                            WriteLiteral("                                                                                    <tr>\r\n                                                                                        <td>\r\n                                                                                            ");
                                            Write(Amendment.FromDateValue);
                                            WriteLiteral(@"
                                                                                        </td>
                                                                                        <td>
                                                                                            ");
                                            Write(Amendment.ToDateValue);
                                            WriteLiteral("\r\n                                                                                        </td>\r\n                                                                                        <td style=\"border-right: none;\">\r\n");
                                            // A restricted amendment reads 'Not Allow'. Otherwise
                                            // the formatted charge is followed by the currency
                                            // text, where '#Currency#' is replaced and any
                                            // default-currency text is swapped for
                                            // RateSourceCurrency.
                                            if (Amendment.IsCancellationRestricted)
                                            {
                                                Write(Html.Raw("Not Allow"));
                                            }
                                            else
                                            {
                                                Write(ZendeFen.Classes.Helper.setMyCurrency(Amendment.Charge, false));
                                                Write(RateSourceCurrency != null ? TalviNex.Resources.GetResourceString("Common.AED").Replace("#Currency#", RateSourceCurrency).Replace(currency, RateSourceCurrency) : TalviNex.Resources.GetResourceString("Common.AED").Replace("#Currency#", currency));
                                            }
                                            WriteLiteral(@"                                                                                        </td>
                                                                                    </tr>
");
                                        }
                                        WriteLiteral("                                                                            </table>\r\n");
                                    }

                                    // For the same service type, a one-row table states whether a
                                    // passenger name change is allowed, based on
                                    // PassengerNameChange.
                                    if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.GTACode)
                                    {
                                        if (passname)
                                        {
                                            WriteLiteral(@"                                                                                <table class=""dialog-table"">
                                                                                    <tr>
                                                                                        <td colspan=""3"" style='padding-left: 5px; width: 110px; background-color: #495A68; color: White'>
                                                                                            <div>Passenger Name Change Allow</div>
                                                                                        </td>
                                                                                    </tr>
                                                                                </table>
");
                                        }
                                        else
                                        {
                                            WriteLiteral(@"                                                                                <table class=""dialog-table"">
                                                                                    <tr>
                                                                                        <td colspan=""3"" style='padding-left: 5px; width: 110px; background-color: #495A68; color: White'>
                                                                                            <div>Passenger Name Change Not Allow</div>
                                                                                        </td>
                                                                                    </tr>
                                                                                </table>
");
                                        }
                                    }
                                    WriteLiteral("                                                                    </div>\r\n                                                                </div>\r\n");
                                }
                                WriteLiteral("\r\n");

                                // Supplier-specific cancellation links. Each calls a toggle
                                // function with the id 'divCancellation-l-k', the number 1, and
                                // the text 'l-1,k-1', which JavaScript evaluates as subtraction.
                                // For example, l = 2 and k = 3 write
                                // toggleDiv('divCancellation-2-3',1,2-1,3-1), so the function
                                // receives 1 and 2. This link and the next stand in their own if
                                // statements.
                                if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.LOHCode)
                                {
                                    WriteLiteral("                                                                <a href=\"javascript:void(0);\"");
                                    BeginWriteAttribute("onclick", " onclick=\"", 52695, "\"", 52783, 10);
                                    WriteAttributeValue("", 52705, "return", 52705, 6, true);
                                    WriteAttributeValue(" ", 52711, "toggleDiv(\'divCancellation-", 52712, 28, true);
                                    WriteAttributeValue("", 52739, l, 52739, 6, false);
                                    WriteAttributeValue("", 52745, "-", 52745, 1, true);
                                    WriteAttributeValue("", 52746, k, 52746, 10, false);
                                    WriteAttributeValue("", 52756, "\',1,", 52756, 4, true);
                                    WriteAttributeValue("", 52760, l, 52760, 6, false);
                                    WriteAttributeValue("", 52766, "-1,", 52766, 3, true);
                                    WriteAttributeValue("", 52769, k, 52769, 10, false);
                                    WriteAttributeValue("", 52779, "-1);", 52779, 4, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                    WriteLiteral("</a>\r\n");
                                }
                                // Same link shape with toggleDiv_GTE. It is not part of the
                                // else-if chain below, so it is written whenever the service type
                                // matches.
                                if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.GTECode)
                                {
                                    WriteLiteral("                                                                <a href=\"javascript:void(0);\"");
                                    BeginWriteAttribute("onclick", " onclick=\"", 53182, "\"", 53274, 10);
                                    WriteAttributeValue("", 53192, "return", 53192, 6, true);
                                    WriteAttributeValue(" ", 53198, "toggleDiv_GTE(\'divCancellation-", 53199, 32, true);
                                    WriteAttributeValue("", 53230, l, 53230, 6, false);
                                    WriteAttributeValue("", 53236, "-", 53236, 1, true);
                                    WriteAttributeValue("", 53237, k, 53237, 10, false);
                                    WriteAttributeValue("", 53247, "\',1,", 53247, 4, true);
                                    WriteAttributeValue("", 53251, l, 53251, 6, false);
                                    WriteAttributeValue("", 53257, "-1,", 53257, 3, true);
                                    WriteAttributeValue("", 53260, k, 53260, 10, false);
                                    WriteAttributeValue("", 53270, "-1);", 53270, 4, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                    WriteLiteral("</a>\r\n");
                                }
                                // Start of an else-if chain: at most one of the following links is
                                // written per row, tested in this order.
                                if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.W2MCode)
                                {
                                    WriteLiteral("                                                                <a href=\"javascript:void(0);\"");
                                    BeginWriteAttribute("onclick", " onclick=\"", 53673, "\"", 53765, 10);
                                    WriteAttributeValue("", 53683, "return", 53683, 6, true);
                                    WriteAttributeValue(" ", 53689, "toggleDiv_W2M(\'divCancellation-", 53690, 32, true);
                                    WriteAttributeValue("", 53721, l, 53721, 6, false);
                                    WriteAttributeValue("", 53727, "-", 53727, 1, true);
                                    WriteAttributeValue("", 53728, k, 53728, 10, false);
                                    WriteAttributeValue("", 53738, "\',1,", 53738, 4, true);
                                    WriteAttributeValue("", 53742, l, 53742, 6, false);
                                    WriteAttributeValue("", 53748, "-1,", 53748, 3, true);
                                    WriteAttributeValue("", 53751, k, 53751, 10, false);
                                    WriteAttributeValue("", 53761, "-1);", 53761, 4, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                    WriteLiteral("</a>\r\n");
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.WTSCode)
                                {
                                    // This link is written without any test on the rule list. Its
                                    // service type is also one of those left out of the inline
                                    // dialog above.
                                    WriteLiteral("                                                                <a href=\"javascript:void(0);\"");
                                    BeginWriteAttribute("onclick", " onclick=\"", 54168, "\"", 54260, 10);
                                    WriteAttributeValue("", 54178, "return", 54178, 6, true);
                                    WriteAttributeValue(" ", 54184, "toggleDiv_WTS(\'divCancellation-", 54185, 32, true);
                                    WriteAttributeValue("", 54216, l, 54216, 6, false);
                                    WriteAttributeValue("", 54222, "-", 54222, 1, true);
                                    WriteAttributeValue("", 54223, k, 54223, 10, false);
                                    WriteAttributeValue("", 54233, "\',1,", 54233, 4, true);
                                    WriteAttributeValue("", 54237, l, 54237, 6, false);
                                    WriteAttributeValue("", 54243, "-1,", 54243, 3, true);
                                    WriteAttributeValue("", 54246, k, 54246, 10, false);
                                    WriteAttributeValue("", 54256, "-1);", 54256, 4, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                    WriteLiteral("</a>\r\n");
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData._24x7Code)
                                {
                                    // From this branch onward most links appear only when the
                                    // row's cancellation list is null. A supplier that sent rules
                                    // therefore gets the inline dialog instead of a link, and an
                                    // empty but non-null list gets neither.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 54832, "\"", 54925, 10);
                                        WriteAttributeValue("", 54842, "return", 54842, 6, true);
                                        WriteAttributeValue(" ", 54848, "toggleDiv_24x7(\'divCancellation-", 54849, 33, true);
                                        WriteAttributeValue("", 54881, l, 54881, 6, false);
                                        WriteAttributeValue("", 54887, "-", 54887, 1, true);
                                        WriteAttributeValue("", 54888, k, 54888, 10, false);
                                        WriteAttributeValue("", 54898, "\',1,", 54898, 4, true);
                                        WriteAttributeValue("", 54902, l, 54902, 6, false);
                                        WriteAttributeValue("", 54908, "-1,", 54908, 3, true);
                                        WriteAttributeValue("", 54911, k, 54911, 10, false);
                                        WriteAttributeValue("", 54921, "-1);", 54921, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.YalagoCode)
                                {
                                    // Same null-list rule, calling toggleDiv_yalago with the
                                    // standard arguments.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 55565, "\"", 55660, 10);
                                        WriteAttributeValue("", 55575, "return", 55575, 6, true);
                                        WriteAttributeValue(" ", 55581, "toggleDiv_yalago(\'divCancellation-", 55582, 35, true);
                                        WriteAttributeValue("", 55616, l, 55616, 6, false);
                                        WriteAttributeValue("", 55622, "-", 55622, 1, true);
                                        WriteAttributeValue("", 55623, k, 55623, 10, false);
                                        WriteAttributeValue("", 55633, "\',1,", 55633, 4, true);
                                        WriteAttributeValue("", 55637, l, 55637, 6, false);
                                        WriteAttributeValue("", 55643, "-1,", 55643, 3, true);
                                        WriteAttributeValue("", 55646, k, 55646, 10, false);
                                        WriteAttributeValue("", 55656, "-1);", 55656, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.ViaComCode)
                                {
                                    // This branch and a later one require both a null rule list
                                    // and empty TariffNotes. This link's caption is the
                                    // tariff-notes resource rather than the cancellation one.
                                    if (cancellation == null && string.IsNullOrEmpty(roomtypedetail.TariffNotes))
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 56348, "\"", 56443, 10);
                                        WriteAttributeValue("", 56358, "return", 56358, 6, true);
                                        WriteAttributeValue(" ", 56364, "toggleDiv_ViaCom(\'divCancellation-", 56365, 35, true);
                                        WriteAttributeValue("", 56399, l, 56399, 6, false);
                                        WriteAttributeValue("", 56405, "-", 56405, 1, true);
                                        WriteAttributeValue("", 56406, k, 56406, 10, false);
                                        WriteAttributeValue("", 56416, "\',1,", 56416, 4, true);
                                        WriteAttributeValue("", 56420, l, 56420, 6, false);
                                        WriteAttributeValue("", 56426, "-1,", 56426, 3, true);
                                        WriteAttributeValue("", 56429, k, 56429, 10, false);
                                        WriteAttributeValue("", 56439, "-1);", 56439, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.TariffNotes"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (objhoteldetails.Team_Version != "50" && Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.TeamAmerica)
                                {
                                    // Reached only when the search request's Team_Version is not
                                    // '50' and the service type matches. With version '50' the
                                    // test fails and the chain moves on to the later branches.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 57120, "\"", 57220, 10);
                                        WriteAttributeValue("", 57130, "return", 57130, 6, true);
                                        WriteAttributeValue(" ", 57136, "toggleDiv_TeamAmerica(\'divCancellation-", 57137, 40, true);
                                        WriteAttributeValue("", 57176, l, 57176, 6, false);
                                        WriteAttributeValue("", 57182, "-", 57182, 1, true);
                                        WriteAttributeValue("", 57183, k, 57183, 10, false);
                                        WriteAttributeValue("", 57193, "\',1,", 57193, 4, true);
                                        WriteAttributeValue("", 57197, l, 57197, 6, false);
                                        WriteAttributeValue("", 57203, "-1,", 57203, 3, true);
                                        WriteAttributeValue("", 57206, k, 57206, 10, false);
                                        WriteAttributeValue("", 57216, "-1);", 57216, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Restel)
                                {
                                    // Like the earlier branch, this one needs both a null rule
                                    // list and empty TariffNotes before the link is written.
                                    if (cancellation == null && string.IsNullOrEmpty(roomtypedetail.TariffNotes))
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 57904, "\"", 57999, 10);
                                        WriteAttributeValue("", 57914, "return", 57914, 6, true);
                                        WriteAttributeValue(" ", 57920, "toggleDiv_Restel(\'divCancellation-", 57921, 35, true);
                                        WriteAttributeValue("", 57955, l, 57955, 6, false);
                                        WriteAttributeValue("", 57961, "-", 57961, 1, true);
                                        WriteAttributeValue("", 57962, k, 57962, 10, false);
                                        WriteAttributeValue("", 57972, "\',1,", 57972, 4, true);
                                        WriteAttributeValue("", 57976, l, 57976, 6, false);
                                        WriteAttributeValue("", 57982, "-1,", 57982, 3, true);
                                        WriteAttributeValue("", 57985, k, 57985, 10, false);
                                        WriteAttributeValue("", 57995, "-1);", 57995, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.HooJooZat)
                                {
                                    // Null-list rule with toggleDiv_HooJooZat; only the function
                                    // name differs from the standard shape.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 59291, "\"", 59389, 10);
                                        WriteAttributeValue("", 59301, "return", 59301, 6, true);
                                        WriteAttributeValue(" ", 59307, "toggleDiv_HooJooZat(\'divCancellation-", 59308, 38, true);
                                        WriteAttributeValue("", 59345, l, 59345, 6, false);
                                        WriteAttributeValue("", 59351, "-", 59351, 1, true);
                                        WriteAttributeValue("", 59352, k, 59352, 10, false);
                                        WriteAttributeValue("", 59362, "\',1,", 59362, 4, true);
                                        WriteAttributeValue("", 59366, l, 59366, 6, false);
                                        WriteAttributeValue("", 59372, "-1,", 59372, 3, true);
                                        WriteAttributeValue("", 59375, k, 59375, 10, false);
                                        WriteAttributeValue("", 59385, "-1);", 59385, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.DWT)
                                {
                                    // Null-list rule with toggleDiv_DWT and the standard
                                    // arguments.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 60020, "\"", 60112, 10);
                                        WriteAttributeValue("", 60030, "return", 60030, 6, true);
                                        WriteAttributeValue(" ", 60036, "toggleDiv_DWT(\'divCancellation-", 60037, 32, true);
                                        WriteAttributeValue("", 60068, l, 60068, 6, false);
                                        WriteAttributeValue("", 60074, "-", 60074, 1, true);
                                        WriteAttributeValue("", 60075, k, 60075, 10, false);
                                        WriteAttributeValue("", 60085, "\',1,", 60085, 4, true);
                                        WriteAttributeValue("", 60089, l, 60089, 6, false);
                                        WriteAttributeValue("", 60095, "-1,", 60095, 3, true);
                                        WriteAttributeValue("", 60098, k, 60098, 10, false);
                                        WriteAttributeValue("", 60108, "-1);", 60108, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.OBVATOHotel)
                                {
                                    // Null-list rule with toggleDiv_OBVATOHotel and the standard
                                    // arguments.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 60748, "\"", 60845, 10);
                                        WriteAttributeValue("", 60758, "return", 60758, 6, true);
                                        WriteAttributeValue(" ", 60764, "toggleDiv_OBVATOHotel(\'divCancellation-", 60765, 37, true);
                                        WriteAttributeValue("", 60801, l, 60801, 6, false);
                                        WriteAttributeValue("", 60807, "-", 60807, 1, true);
                                        WriteAttributeValue("", 60808, k, 60808, 10, false);
                                        WriteAttributeValue("", 60818, "\',1,", 60818, 4, true);
                                        WriteAttributeValue("", 60822, l, 60822, 6, false);
                                        WriteAttributeValue("", 60828, "-1,", 60828, 3, true);
                                        WriteAttributeValue("", 60831, k, 60831, 10, false);
                                        WriteAttributeValue("", 60841, "-1);", 60841, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.IrixHotel)
                                {
                                    // Besides the standard arguments, this link passes the room
                                    // type's code, package token and purchase token, the rate's
                                    // ResponsePrice and the offer id. The code and ResponsePrice
                                    // are written without quotes, so they reach JavaScript as bare
                                    // expressions, while the tokens and offer id are quoted
                                    // strings.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 61482, "\"", 61748, 20);
                                        WriteAttributeValue("", 61492, "return", 61492, 6, true);
                                        WriteAttributeValue(" ", 61498, "toggleDiv_IrixHotel(\'divCancellation-", 61499, 38, true);
                                        WriteAttributeValue("", 61536, l, 61536, 6, false);
                                        WriteAttributeValue("", 61542, "-", 61542, 1, true);
                                        WriteAttributeValue("", 61543, k, 61543, 10, false);
                                        WriteAttributeValue("", 61553, "\',1,", 61553, 4, true);
                                        WriteAttributeValue("", 61557, l, 61557, 6, false);
                                        WriteAttributeValue("", 61563, "-1,", 61563, 3, true);
                                        WriteAttributeValue("", 61566, k, 61566, 10, false);
                                        WriteAttributeValue("", 61576, "-1,", 61576, 3, true);
                                        WriteAttributeValue("", 61579, Roomtype.IrixHotel_RoomTypeCode, 61579, 35, false);
                                        WriteAttributeValue("", 61614, ",\'", 61614, 2, true);
                                        WriteAttributeValue("", 61616, Roomtype.IrixHotel_packageToken, 61616, 35, false);
                                        WriteAttributeValue("", 61651, "\',\'", 61651, 3, true);
                                        WriteAttributeValue("", 61654, Roomtype.RoomPurchaseToken, 61654, 30, false);
                                        WriteAttributeValue("", 61684, "\',", 61684, 2, true);
                                        WriteAttributeValue("", 61686, roomtypedetail.ResponsePrice, 61686, 27, false);
                                        WriteAttributeValue("", 61713, ",\'", 61713, 2, true);
                                        WriteAttributeValue("", 61715, Roomtype.IrixHotel_offerId, 61715, 30, false);
                                        WriteAttributeValue("", 61745, "\');", 61745, 3, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.RezLive)
                                {
                                    if (cancellation == null)
                                    {
                                        // cancellationcode joins RoomId, RoomTypeCode and
                                        // RateBasisId with '*', for example '0*DBL*3', the same
                                        // form this service type's radio values use. It is passed
                                        // quoted as the last argument.
                                        string cancellationcode = RoomList.RoomId.ToString() + "*" + Roomtype.RoomTypeCode + "*" + roomtypedetail.RateBasisId.ToString();
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 62551, "\"", 62658, 12);
                                        WriteAttributeValue("", 62561, "return", 62561, 6, true);
                                        WriteAttributeValue(" ", 62567, "toggleDiv_RezLive(\'divCancellation-", 62568, 36, true);
                                        WriteAttributeValue("", 62603, l, 62603, 6, false);
                                        WriteAttributeValue("", 62609, "-", 62609, 1, true);
                                        WriteAttributeValue("", 62610, k, 62610, 10, false);
                                        WriteAttributeValue("", 62620, "\',1,", 62620, 4, true);
                                        WriteAttributeValue("", 62624, l, 62624, 6, false);
                                        WriteAttributeValue("", 62630, "-1,", 62630, 3, true);
                                        WriteAttributeValue("", 62633, k, 62633, 10, false);
                                        WriteAttributeValue("", 62643, "-1,\'", 62643, 4, true);
                                        WriteAttributeValue("", 62647, cancellationcode, 62647, 8, false);
                                        WriteAttributeValue("", 62655, "\');", 62655, 3, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.ITrip)
                                {
                                    // This branch writes its link without checking the rule list,
                                    // so it appears on every row of this service type.
                                    WriteLiteral("                                                                <a href=\"javascript:void(0);\"");
                                    BeginWriteAttribute("onclick", " onclick=\"", 63126, "\"", 63220, 10);
                                    WriteAttributeValue("", 63136, "return", 63136, 6, true);
                                    WriteAttributeValue(" ", 63142, "toggleDiv_ITrip(\'divCancellation-", 63143, 34, true);
                                    WriteAttributeValue("", 63176, l, 63176, 6, false);
                                    WriteAttributeValue("", 63182, "-", 63182, 1, true);
                                    WriteAttributeValue("", 63183, k, 63183, 10, false);
                                    WriteAttributeValue("", 63193, "\',1,", 63193, 4, true);
                                    WriteAttributeValue("", 63197, l, 63197, 6, false);
                                    WriteAttributeValue("", 63203, "-1,", 63203, 3, true);
                                    WriteAttributeValue("", 63206, k, 63206, 10, false);
                                    WriteAttributeValue("", 63216, "-1);", 63216, 4, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                    WriteLiteral("</a>\r\n");
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Hotelaat)
                                {
                                    // Passes the same kind of extra arguments as the earlier
                                    // token-passing branch, taken from this service type's own
                                    // room type code, package token and offer id fields.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 63789, "\"", 64051, 20);
                                        WriteAttributeValue("", 63799, "return", 63799, 6, true);
                                        WriteAttributeValue(" ", 63805, "toggleDiv_Hotelaat(\'divCancellation-", 63806, 37, true);
                                        WriteAttributeValue("", 63842, l, 63842, 6, false);
                                        WriteAttributeValue("", 63848, "-", 63848, 1, true);
                                        WriteAttributeValue("", 63849, k, 63849, 10, false);
                                        WriteAttributeValue("", 63859, "\',1,", 63859, 4, true);
                                        WriteAttributeValue("", 63863, l, 63863, 6, false);
                                        WriteAttributeValue("", 63869, "-1,", 63869, 3, true);
                                        WriteAttributeValue("", 63872, k, 63872, 10, false);
                                        WriteAttributeValue("", 63882, "-1,", 63882, 3, true);
                                        WriteAttributeValue("", 63885, Roomtype.Hotelaat_RoomTypeCode, 63885, 34, false);
                                        WriteAttributeValue("", 63919, ",\'", 63919, 2, true);
                                        WriteAttributeValue("", 63921, Roomtype.Hotelaat_packageToken, 63921, 34, false);
                                        WriteAttributeValue("", 63955, "\',\'", 63955, 3, true);
                                        WriteAttributeValue("", 63958, Roomtype.RoomPurchaseToken, 63958, 30, false);
                                        WriteAttributeValue("", 63988, "\',", 63988, 2, true);
                                        WriteAttributeValue("", 63990, roomtypedetail.ResponsePrice, 63990, 27, false);
                                        WriteAttributeValue("", 64017, ",\'", 64017, 2, true);
                                        WriteAttributeValue("", 64019, Roomtype.Hotelaat_offerId, 64019, 29, false);
                                        WriteAttributeValue("", 64048, "\');", 64048, 3, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Tripathon)
                                {
                                    // Null-list rule with toggleDivTripathon and only the standard
                                    // arguments.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 64688, "\"", 64785, 10);
                                        WriteAttributeValue("", 64698, "return", 64698, 6, true);
                                        WriteAttributeValue(" ", 64704, "toggleDivTripathon(\'divCancellation-", 64705, 37, true);
                                        WriteAttributeValue("", 64741, l, 64741, 6, false);
                                        WriteAttributeValue("", 64747, "-", 64747, 1, true);
                                        WriteAttributeValue("", 64748, k, 64748, 10, false);
                                        WriteAttributeValue("", 64758, "\',1,", 64758, 4, true);
                                        WriteAttributeValue("", 64762, l, 64762, 6, false);
                                        WriteAttributeValue("", 64768, "-1,", 64768, 3, true);
                                        WriteAttributeValue("", 64771, k, 64771, 10, false);
                                        WriteAttributeValue("", 64781, "-1);", 64781, 4, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.HotelRack)
                                {
                                    // Passes PackageID, RoomPurchaseToken and RoomTypeCode as
                                    // three quoted strings after the standard arguments.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 65422, "\"", 65605, 16);
                                        WriteAttributeValue("", 65432, "return", 65432, 6, true);
                                        WriteAttributeValue(" ", 65438, "toggleDivHotelRack(\'divCancellation-", 65439, 37, true);
                                        WriteAttributeValue("", 65475, l, 65475, 6, false);
                                        WriteAttributeValue("", 65481, "-", 65481, 1, true);
                                        WriteAttributeValue("", 65482, k, 65482, 10, false);
                                        WriteAttributeValue("", 65492, "\',1,", 65492, 4, true);
                                        WriteAttributeValue("", 65496, l, 65496, 6, false);
                                        WriteAttributeValue("", 65502, "-1,", 65502, 3, true);
                                        WriteAttributeValue("", 65505, k, 65505, 10, false);
                                        WriteAttributeValue("", 65515, "-1,\'", 65515, 4, true);
                                        WriteAttributeValue("", 65519, Roomtype.PackageID, 65519, 22, false);
                                        WriteAttributeValue("", 65541, "\',\'", 65541, 3, true);
                                        WriteAttributeValue("", 65544, Roomtype.RoomPurchaseToken, 65544, 30, false);
                                        WriteAttributeValue("", 65574, "\',\'", 65574, 3, true);
                                        WriteAttributeValue("", 65577, Roomtype.RoomTypeCode, 65577, 25, false);
                                        WriteAttributeValue("", 65602, "\');", 65602, 3, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Sbravetec)
                                {
                                    if (cancellation == null)
                                    {
                                        // sbraveteccode has the same '*'-joined form as
                                        // cancellationcode above and as this service type's radio
                                        // values.
                                        string sbraveteccode = RoomList.RoomId.ToString() + "*" + Roomtype.RoomTypeCode + "*" + roomtypedetail.RateBasisId.ToString();
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 66409, "\"", 66516, 12);
                                        WriteAttributeValue("", 66419, "return", 66419, 6, true);
                                        WriteAttributeValue(" ", 66425, "toggleDivSbravetec(\'divCancellation-", 66426, 36, true);
                                        WriteAttributeValue("", 66461, l, 66461, 6, false);
                                        WriteAttributeValue("", 66467, "-", 66467, 1, true);
                                        WriteAttributeValue("", 66468, k, 66468, 10, false);
                                        WriteAttributeValue("", 66478, "\',1,", 66478, 4, true);
                                        WriteAttributeValue("", 66482, l, 66482, 6, false);
                                        WriteAttributeValue("", 66488, "-1,", 66488, 3, true);
                                        WriteAttributeValue("", 66491, k, 66491, 10, false);
                                        WriteAttributeValue("", 66501, "-1,\'", 66501, 4, true);
                                        WriteAttributeValue("", 66505, sbraveteccode, 66505, 8, false);
                                        WriteAttributeValue("", 66513, "\');", 66513, 3, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Lemonde)
                                {
                                    // Passes only PackageID, quoted, after the standard arguments.
                                    if (cancellation == null)
                                    {
                                        WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                        BeginWriteAttribute("onclick", " onclick=\"", 67151, "\"", 67271, 12);
                                        WriteAttributeValue("", 67161, "return", 67161, 6, true);
                                        WriteAttributeValue(" ", 67167, "toggleDivLemonde(\'divCancellation-", 67168, 35, true);
                                        WriteAttributeValue("", 67202, l, 67202, 6, false);
                                        WriteAttributeValue("", 67208, "-", 67208, 1, true);
                                        WriteAttributeValue("", 67209, k, 67209, 10, false);
                                        WriteAttributeValue("", 67219, "\',1,", 67219, 4, true);
                                        WriteAttributeValue("", 67223, l, 67223, 6, false);
                                        WriteAttributeValue("", 67229, "-1,", 67229, 3, true);
                                        WriteAttributeValue("", 67232, k, 67232, 10, false);
                                        WriteAttributeValue("", 67242, "-1,\'", 67242, 4, true);
                                        WriteAttributeValue("", 67246, Roomtype.PackageID, 67246, 22, false);
                                        WriteAttributeValue("", 67268, "\');", 67268, 3, true);
                                        EndWriteAttribute();
                                        WriteLiteral(">");
                                        Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                        WriteLiteral("</a>\r\n");
                                    }
                                }
                                else if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Ibyta && cancellation == null)
                                {
                                    // Here the null-list test is part of the else-if condition
                                    // itself, so a non-null list ends the chain with no link, the
                                    // same outcome as the nested tests above.
                                    WriteLiteral("                                                                    <a href=\"javascript:void(0);\"");
                                    BeginWriteAttribute("onclick", " onclick=\"", 67904, "\"", 68083, 16);
                                    WriteAttributeValue("", 67914, "return", 67914, 6, true);
                                    WriteAttributeValue(" ", 67920, "toggleDivIbyta(\'divCancellation-", 67921, 33, true);
                                    WriteAttributeValue("", 67953, l, 67953, 6, false);
                                    WriteAttributeValue("", 67959, "-", 67959, 1, true);
                                    WriteAttributeValue("", 67960, k, 67960, 10, false);
                                    WriteAttributeValue("", 67970, "\',1,", 67970, 4, true);
                                    WriteAttributeValue("", 67974, l, 67974, 6, false);
                                    WriteAttributeValue("", 67980, "-1,", 67980, 3, true);
                                    WriteAttributeValue("", 67983, k, 67983, 10, false);
                                    WriteAttributeValue("", 67993, "-1,\'", 67993, 4, true);
                                    WriteAttributeValue("", 67997, Roomtype.PackageID, 67997, 22, false);
                                    WriteAttributeValue("", 68019, "\',\'", 68019, 3, true);
                                    WriteAttributeValue("", 68022, Roomtype.RoomPurchaseToken, 68022, 30, false);
                                    WriteAttributeValue("", 68052, "\',\'", 68052, 3, true);
                                    WriteAttributeValue("", 68055, Roomtype.RoomTypeCode, 68055, 25, false);
                                    WriteAttributeValue("", 68080, "\');", 68080, 3, true);
                                    EndWriteAttribute();
                                    WriteLiteral(">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.Cancellation"));
                                    WriteLiteral("</a>\r\n");
                                }
                                WriteLiteral("\r\n");

                                // Refund badge for eight service types: a green 'refundable' badge
                                // when Is_Refundable is set, otherwise a red non-refundable badge.
                                // All other service types get no badge.
                                if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.IrixHotel ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.RezLive ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Hotelaat ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Bondai ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Tripathon ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.HotelRack ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.TBOCode ||
                                    Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Ibyta)
                                {
                                    if (roomtypedetail.Is_Refundable)
                                    {
                                        WriteLiteral("                                                                    <div class=\"refundable_pil_wrap\">\r\n                                                                        <div class=\"Flight_refundable rounded-pill btn_pills badge\">\r\n                                                                            <span class=\"svg_wrap\">\r\n                                                                                <svg xmlns=\"http://www.w3.org/2000/svg\" data-name=\"Layer 1\" id=\"Layer_1\" viewBox=\"0 0 32 32\" width=\"12px\" height=\"12px\">\r\n                                                                                    <defs>\r\n                                                                                        <style>\r\n                                                                                            .cls-1 {\r\n                                                                                                fill: green;\r\n                                                                                            }</style>\r\n                                                                                    </defs>\r\n                                                                                    <title></title>\r\n                                                                                    <path class=\"cls-1\" d=\"M16,1A15,15,0,1,0,31,16,15,15,0,0,0,16,1Zm0,26A11,11,0,1,1,27,16,11,11,0,0,1,16,27Z\"></path>\r\n                                                                                    <path class=\"cls-1\" d=\"M19.59,11.59,15,16.17l-1.59-1.59a2,2,0,0,0-2.83,2.83l3,3a2,2,0,0,0,2.83,0l6-6a2,2,0,0,0-2.83-2.83Z\"></path>\r\n                                                                                </svg>\r\n                                                                            </span>\r\n                                                                            <span class=\"fw-bold\" style=\"color: #2d732d;\">");
                                        Write(TalviNex.Resources.GetResourceString("hotel.refundable", true, "B2C"));
                                        WriteLiteral(" &nbsp;</span>\r\n");
                                        // The free-cancellation deadline is added only when
                                        // DeadLineDate is not null, and it is written as it
                                        // stands.
                                        if (roomtypedetail.DeadLineDate != null)
                                        {
                                            WriteLiteral("                                                                                <span class=\"refund_txt\">");
                                            Write(TalviNex.Resources.GetResourceString("Hotel.FreeCancellationupto", true, "B2C"));
                                            WriteLiteral(" ");
                                            Write(roomtypedetail.DeadLineDate);
                                            WriteLiteral("</span>\r\n");
                                        }
                                        WriteLiteral("                                                                        </div>\r\n                                                                    </div>\r\n");
                                    }
                                    else
                                    {
                                        WriteLiteral("                                                                    <div class=\"refundable_pil_wrap\">\r\n                                                                        <div class=\"Flight_refundable rounded-pill btn_pills badge\">\r\n                                                                            <span class=\"svg_wrap\">\r\n                                                                                <svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" style=\"enable-background:new 0 0 24 24;fill: #d81919;\" version=\"1.1\" viewBox=\"0 0 24 24\" xml:space=\"preserve\" width=\"12px\" height=\"12px\">\r\n                                                                                <style type=\"text/css\">\r\n                                                                                    .st0 {\r\n                                                                                        opacity: 0.2;\r\n                                                                                        fill: none;\r\n                                                                                        stroke: #000000;\r\n                                                                                        stroke-width: 5.000000e-02;\r\n                                                                                        stroke-miterlimit: 10;\r\n                                                                                    }");
                                        WriteLiteral("</style>\r\n                                                                                <g id=\"_icons\"><path d=\"M8.3,15.7C8.5,15.9,8.7,16,9,16s0.5-0.1,0.7-0.3l2.3-2.3l2.3,2.3c0.2,0.2,0.5,0.3,0.7,0.3s0.5-0.1,0.7-0.3   c0.4-0.4,0.4-1,0-1.4L13.4,12l2.3-2.3c0.4-0.4,0.4-1,0-1.4s-1-0.4-1.4,0L12,10.6L9.7,8.3c-0.4-0.4-1-0.4-1.4,0s-0.4,1,0,1.4   l2.3,2.3l-2.3,2.3C7.9,14.7,7.9,15.3,8.3,15.7z\"></path><path d=\"M12,21c5,0,9-4,9-9s-4-9-9-9s-9,4-9,9S7,21,12,21z M12,5c3.9,0,7,3.1,7,7s-3.1,7-7,7s-7-3.1-7-7S8.1,5,12,5z\"></path></g>\r\n                                                                ");
                                        WriteLiteral("                                                                                                        </svg>\r\n                                                                            </span>\r\n                                                                            <span class=\"fw-bold\" style=\"color: #d81919;\">");
                                        Write(TalviNex.Resources.GetResourceString("hotel.non-refundable", true, "B2C"));
                                        WriteLiteral("</span>\r\n\r\n                                                                        </div>\r\n                                                                    </div>\r\n");
                                    }
                                }

                                // Tariff-notes dialog for any service type except LOHCode when
                                // TariffNotes is non-empty. The notes are written through
                                // Html.Raw, unencoded, followed by the shared policy text when
                                // that resource is non-empty.
                                var TariffNotes = roomtypedetail.TariffNotes;
                                if (!string.IsNullOrEmpty(TariffNotes) && Model.HotelDetail.ServiceType != TalviNex.OBVATOStaticData.LOHCode)
                                {
                                    WriteLiteral("                                                                <div class=\"dialog\" style=\"display:inline-block;\">\r\n");
                                    // A comma separator is written before the tariff link whenever
                                    // the rule list is not null, placing it between this link and
                                    // any cancellation link earlier in the cell.
                                    if (cancellation != null || (cancellation != null && cancellation.Count > 0))
                                    {
                                        Write(Html.Raw("&nbsp;,&nbsp;"));
                                    }
                                    WriteLiteral("                                                                    <a style=\"text-decoration: underline;\" href=\"javascript:void(0);\">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.TariffNotes"));
                                    WriteLiteral("</a>\r\n\r\n                                                                    <div class=\"dialog-content\" style=\"color: #333333!important;\">\r\n                                                                        <div class=\"dialog-show-title\">\r\n                                                                            ");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.TariffNotes", true, "B2B"));
                                    WriteLiteral("\r\n                                                                        </div>\r\n                                                                        ");
                                    Write(Html.Raw(TariffNotes));
                                    WriteLiteral("\r\n");
                                    if (!string.IsNullOrEmpty(policy))
                                    {
                                        WriteLiteral("                                                                            <br /> ");
                                        Write(policy);
                                        WriteLiteral(" <br />\r\n");
                                    }
                                    WriteLiteral("                                                                    </div>\r\n                                                                </div>\r\n");
                                }

                                // For one provider value, rates that are not refundable get a
                                // non-refundable label. A separator comes first when a rule list
                                // exists or tariff notes are present.
                                if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Expedia && !roomtypedetail.Is_Refundable)
                                {
                                    WriteLiteral("                                                                <div class=\"dialog\" style=\"display:inline-block;\">\r\n");
                                    if (cancellation != null || (cancellation != null && cancellation.Count > 0) ||
                                        !string.IsNullOrEmpty(TariffNotes))
                                    {
                                        Write(Html.Raw("&nbsp;,&nbsp;"));
                                    }
                                    WriteLiteral("                                                                    <a style=\"text-decoration: underline;\" href=\"javascript:void(0);\">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.NonRefundable", true, "All"));
                                    WriteLiteral("</a>\r\n                                                                </div>\r\n");
                                }
                                WriteLiteral("                                                        </div>\r\n                                                    </td>\r\n");
                                // Base and tax cells for the same two provider values as the
                                // header. Base is Base + MarkupFee + the hotel's AgencyFee, so 100
                                // + 5 + 2 shows as 107; the tax cell shows Tax on its own.
                                if (Model.HotelDetail.ServiceType == TalviNex.En_Provider.Expedia.ToString() ||
                                    Model.HotelDetail.ServiceType == TalviNex.En_Provider.MultireisenHotel.ToString())
                                {
                                    WriteLiteral("                                                        <td align=\"right\"");
                                    BeginWriteAttribute("style", " style=\"", 78488, "\"", 78520, 3);
                                    WriteAttributeValue("", 78496, "background-color:", 78496, 17, true);
                                    WriteAttributeValue("", 78513, roomtrbase, 78513, 6, false);
                                    WriteAttributeValue("", 78519, ";", 78519, 1, true);
                                    EndWriteAttribute();
                                    WriteLiteral(" class=\"roomcurrency_th\">\r\n                                                            <div class=\"thlabel\">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.BasePrice", true, "All"));
                                    WriteLiteral(" </div>\r\n                                                            <div class=\"roomlistlabel\">\r\n                                                                <div class=\"dialog\" style=\"display:inline-block;\">\r\n                                                                    <h5>\r\n                                                                        ");
                                    Write(ZendeFen.Classes.Helper.setMyCurrency(roomtypedetail.Base + (roomtypedetail.MarkupFee) + Model.HotelDetail.AgencyFee, false));
                                    WriteLiteral("\r\n                                                                    </h5>\r\n                                                                </div>\r\n                                                            </div>\r\n                                                        </td>\r\n");
                                    WriteLiteral("                                                        <td align=\"right\"");
                                    BeginWriteAttribute("style", " style=\"", 79519, "\"", 79551, 3);
                                    WriteAttributeValue("", 79527, "background-color:", 79527, 17, true);
                                    WriteAttributeValue("", 79544, roomtrbase, 79544, 6, false);
                                    WriteAttributeValue("", 79550, ";", 79550, 1, true);
                                    EndWriteAttribute();
                                    WriteLiteral(" class=\"roomcurrency_th\">\r\n                                                            <div class=\"thlabel\">");
                                    Write(TalviNex.Resources.GetResourceString("Hotel.TaxPrice", true, "All"));
                                    WriteLiteral(" </div>\r\n                                                            <div class=\"roomlistlabel\">\r\n                                                                <div class=\"dialog\" style=\"display:inline-block;\">\r\n                                                                    <h5>\r\n                                                                        ");
                                    Write(ZendeFen.Classes.Helper.setMyCurrency(roomtypedetail.Tax, false));
                                    WriteLiteral("\r\n                                                                    </h5>\r\n                                                                </div>\r\n");
                                    // Only the first of the two provider values adds an info icon
                                    // whose tooltip is the tax breakdown resource.
                                    if (Model.HotelDetail.ServiceType == TalviNex.En_Provider.Expedia.ToString())
                                    {
                                        WriteLiteral("                                                                    <h6 data-toggle=\"tooltip\" class=\"fa fa-info-circle\"");
                                        BeginWriteAttribute("title", " title=\"", 80608, "\"", 80687, 1);
                                        WriteAttributeValue("", 80616, TalviNex.Resources.GetResourceString("Expedia.TaxBreakdownDesc", true, "All"), 80616, 71, false);
                                        EndWriteAttribute();
                                        WriteLiteral("></h6>\r\n");
                                    }
                                    WriteLiteral("                                                            </div>\r\n                                                        </td>\r\n");
                                }
                                WriteLiteral("\r\n                                                    <td align=\"right\"");
                                BeginWriteAttribute("style", " style=\"", 81020, "\"", 81052, 3);
                                WriteAttributeValue("", 81028, "background-color:", 81028, 17, true);
                                WriteAttributeValue("", 81045, roomtrbase, 81045, 6, false);
                                WriteAttributeValue("", 81051, ";", 81051, 1, true);
                                EndWriteAttribute();
                                WriteLiteral(" class=\"roomcurrency_th\">\r\n                                                        <div class=\"thlabel\">");
                                // The cell label repeats the nights-and-currency template, again
                                // with the night count from the search request.
                                Write(RateSourceCurrency != null ? TalviNex.Resources.GetResourceString("Hotel.PriceFor#Nights#Night").Replace("#Nights#", objhoteldetails.Night.ToString()).Replace("#Currency#", RateSourceCurrency).Replace(currency, RateSourceCurrency) : TalviNex.Resources.GetResourceString("Hotel.PriceFor#Nights#Night").Replace("#Nights#", objhoteldetails.Night.ToString()).Replace("#Currency#", RateSourceCurrency));
                                WriteLiteral(" </div>\r\n                                                        <div class=\"roomlistlabel\">\r\n                                                            <div class=\"dialog\" style=\"display:inline-block;\">\r\n                                                                <h5>\r\n                                                                    ");
                                // The shown price adds the search request's GrossTotalTax to Price
                                // when service fees are not applied from the result page, and to
                                // NetPrice when they are. For example, GrossTotalTax 20 and Price
                                // 180 show 200. The radio's data-amount below uses the same sums
                                // through setMyCurrencyPayment.
                                Write(portalSetting.Hotel_Is_Apply_SF_From_ResultPage == false ?
                                      ZendeFen.Classes.Helper.setMyCurrency(objhoteldetails.GrossTotalTax + roomtypedetail.Price, false) :
                                      ZendeFen.Classes.Helper.setMyCurrency(objhoteldetails.GrossTotalTax + roomtypedetail.NetPrice, false)
                                      );
                                WriteLiteral("\r\n");
                                // A per-day price table appears only with a non-empty
                                // DayPrice_List: one row per entry with its Date, formatted
                                // DatePrice and currency text.
                                if (roomtypedetail.DayPrice_List != null && roomtypedetail.DayPrice_List.Count > 0)
                                {
                                    WriteLiteral("                                                                        <div class=\"dialog-content\" style=\"width: 195px;\">\r\n                                                                            <div class=\"dialog-show-title\">\r\n                                                                                ");
                                    // The per-day title template has '#Currency#' and any
                                    // default-currency text replaced by RateSourceCurrency, the
                                    // same substitution used in the price header.
                                    Write(RateSourceCurrency != null ? TalviNex.Resources.GetResourceString("Hotel.PerDayPricing", true, "B2B").Replace("#Currency#", RateSourceCurrency).Replace(currency, RateSourceCurrency) : TalviNex.Resources.GetResourceString("Hotel.PerDayPricing").Replace("#Currency#", currency));
                                    WriteLiteral("\r\n                                                                            </div>\r\n                                                                            <table class=\"dialog-table\">\r\n");
                                    foreach (var item in roomtypedetail.DayPrice_List)
                                    {
                                        WriteLiteral("                                                                                    <tr>\r\n                                                                                        <td>\r\n                                                                                            ");
                                        Write(item.Date);
                                        WriteLiteral("\r\n                                                                                        </td>\r\n                                                                                        <td style=\"border-right: none;\">\r\n                                                                                            ");
                                        Write(ZendeFen.Classes.Helper.setMyCurrency(item.DatePrice, false));
                                        WriteLiteral("\r\n                                                                                            ");
                                        Write(RateSourceCurrency != null ? TalviNex.Resources.GetResourceString("Common.AED", true, "B2B").Replace(currency, RateSourceCurrency).Replace("#Currency#", RateSourceCurrency) : TalviNex.Resources.GetResourceString("Common.AED").Replace("#Currency#", currency));
                                        WriteLiteral("\r\n\r\n                                                                                        </td>\r\n                                                                                    </tr>\r\n");
                                    }
                                    WriteLiteral("                                                                            </table>\r\n                                                                        </div>\r\n");
                                }
                                WriteLiteral("                                                                </h5>\r\n                                                            </div>\r\n                                                        </div>\r\n                                                    </td>\r\n\r\n                                                    <td class=\"selecttobook_th\" align=\"center\"");
                                BeginWriteAttribute("style", " style=\"", 85365, "\"", 85397, 3);
                                WriteAttributeValue("", 85373, "background-color:", 85373, 17, true);
                                WriteAttributeValue("", 85390, roomtrbase, 85390, 6, false);
                                WriteAttributeValue("", 85396, ";", 85396, 1, true);
                                EndWriteAttribute();
                                WriteLiteral(">\r\n                                                        <div class=\"thlabel\">");
                                Write(TalviNex.Resources.GetResourceString("Hotel.SelectToBook", true, "B2B"));
                                WriteLiteral(" </div>\r\n");
                                // roomqot identifies the rate as RoomId, RoomTypeCode and
                                // RateBasisId joined by '_', for example '0_DBL_3'. For the
                                // service types listed next it is rebuilt with '*', for example
                                // '0*DBL*3'. The click handlers read this value by position after
                                // splitting, so its separator must be the one the page's handler
                                // splits on.
                                string roomqot = RoomList.RoomId.ToString() + "_" + Roomtype.RoomTypeCode + "_" +
                                    roomtypedetail.RateBasisId.ToString();
                                if (Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.WTSCode ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.HotelBeds ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.TBOCode ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Booking ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Restel ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.DWT ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.MultireisenHotel ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.RezLive ||
                                 Model.HotelDetail.ServiceType == TalviNex.OBVATOStaticData.Sbravetec)
                                {
                                    roomqot = RoomList.RoomId.ToString() + "*" + Roomtype.RoomTypeCode + "*" + roomtypedetail.RateBasisId.ToString();
                                }

                                // data-preid and the two checkmark span ids use RoomCount, the
                                // row's position within this room, so their numbering restarts for
                                // each room.
                                WriteLiteral("                                                        <label class=\"radiony\">\r\n                                                            <input type=\"radio\" data-preid=\"RoomdetailId_");
                                Write(RoomCount);
                                WriteLiteral("\" data-id=\"optSelection_");
                                Write(RoomList.RoomId);
                                WriteLiteral("\" title=\"Select to Book\" data-amount=\"");
                                // data-amount is GrossTotalTax plus Price, or plus NetPrice when
                                // service fees are applied from the result page, formatted with
                                // setMyCurrencyPayment. The click handlers add these values with
                                // '+=' to build the selected total.
                                Write(portalSetting.Hotel_Is_Apply_SF_From_ResultPage == false ? ZendeFen.Classes.Helper.setMyCurrencyPayment(objhoteldetails.GrossTotalTax + roomtypedetail.Price, false) : ZendeFen.Classes.Helper.setMyCurrencyPayment(objhoteldetails.GrossTotalTax + roomtypedetail.NetPrice, false));
                                WriteLiteral("\" data-roomtype=\"");
                                Write(Roomtype.RoomTypeName);
                                WriteLiteral("\" data-room=\"");
                                // data-room holds the total number of rooms, the same on every
                                // radio; data-supplier and data-hotelcode hold the service type
                                // and the hotel code.
                                Write(Model.RoomList.Count);
                                WriteLiteral("\" data-supplier=\"");
                                Write(Model.HotelDetail.ServiceType);
                                WriteLiteral("\" data-hotelcode=\"");
                                Write(Model.HotelDetail.HotelCode);
                                WriteLiteral("\"");
                                // The name 'optSelection_{RoomId}' groups each room's radios, so
                                // the browser keeps one checked option per room. The ready
                                // handlers find all of these radios by the 'optSelection_' prefix.
                                BeginWriteAttribute("name", " name=\"", 87404, "\"", 87441, 2);
                                WriteAttributeValue("", 87411, "optSelection_", 87411, 13, true);
                                WriteAttributeValue("", 87424, RoomList.RoomId, 87424, 17, false);
                                EndWriteAttribute();
                                // The value is roomqot, which the click handlers split; the
                                // checkmark_active span carries the same value as an attribute.
                                BeginWriteAttribute("value", " value=\"", 87442, "\"", 87456, 1);
                                WriteAttributeValue("", 87450, roomqot, 87450, 6, false);
                                EndWriteAttribute();
                                WriteLiteral(" />\r\n                                                            <span class=\"checkmark\"");
                                BeginWriteAttribute("id", " id=\"", 87545, "\"", 87578, 2);
                                WriteAttributeValue("", 87550, "checkRoomdetail_", 87550, 16, true);
                                WriteAttributeValue("", 87566, RoomCount, 87566, 12, false);
                                EndWriteAttribute();
                                WriteLiteral(">");
                                Write(TalviNex.Resources.GetResourceString("Common.Select", true, "B2B"));
                                WriteLiteral("</span>\r\n                                                            <span class=\"checkmark_active\"");
                                BeginWriteAttribute("id", " id=\"", 87737, "\"", 87767, 2);
                                WriteAttributeValue("", 87742, "RoomdetailId_", 87742, 13, true);
                                WriteAttributeValue("", 87755, RoomCount, 87755, 12, false);
                                EndWriteAttribute();
                                BeginWriteAttribute("value", " value=\"", 87768, "\"", 87782, 1);
                                WriteAttributeValue("", 87776, roomqot, 87776, 6, false);
                                EndWriteAttribute();
                                WriteLiteral(">");
                                Write(TalviNex.Resources.GetResourceString("common.selected", true, "B2B"));
                                WriteLiteral(@"</span>
                                                        </label>
                                                    </td>
                                                </tr>
");
                                // For the first five rows (RoomCount 0 to 4) a script adds
                                // hotel_select_row0 to every element with class
                                // hotel_select_rowcnt. The inner ternary always yields 'cnt' here
                                // because the if already ensures RoomCount is below 5.
                                if (RoomCount < 5)
                                {
                                    WriteLiteral("                                                    <script type=\"text/javascript\">\r\n                                                        $(\".hotel_select_row");
                                    Write(RoomCount < 5 ? "cnt" : "");
                                    WriteLiteral("\").addClass(\"hotel_select_row0\");\r\n                                                    </script>\r\n");
                                }
                                // RoomCount advances once per rate row, after all of that row's
                                // ids and classes have used it.
                                RoomCount++;
                            }
                        }
                    }
                    // k returns to 0 at the end of each room, so the next room's rows number from
                    // 1 again while l keeps counting rooms.
                    k = 0;
                    WriteLiteral("                                </tbody>\r\n\r\n                            </table>\r\n                        </div>\r\n                        <div class=\"selectroomcollapse-row\">\r\n                            <a data-bs-toggle=\"collapse\"");
                    // The 'Click here for more Rooms' link toggles the collapse region
                    // selectroom_collapse_{RoomId} through Bootstrap's data-bs-toggle attribute.
                    BeginWriteAttribute("href", " href=\"", 89051, "\"", 89096, 2);
                    WriteAttributeValue("", 89058, "#selectroom_collapse_", 89058, 21, true);
                    WriteAttributeValue("", 89079, RoomList.RoomId, 89079, 17, false);
                    EndWriteAttribute();
                    WriteLiteral(" class=\"collapsed\"><i class=\'fa fa-angle-double-down\'></i> Click here for more Rooms</a>\r\n                        </div>\r\n                    </div>\r\n");
                }
            }
            // Closes the listing form, the SelectRoom block and dv-inner-room-listing, the
            // container whose content filterRooms replaces.
            WriteLiteral("        </div>\r\n    </div>\r\n</div>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are assigned by the view framework before ExecuteAsync
        /// runs. HttpContextAccessor provides the session reads at the top of the method.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Url resolves the in-policy and out-of-policy icon paths through Url.Content.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to Hotel_RoomDetail_Result, so the HiddenFor expressions bind to that
        /// model. Html.Raw writes the unencoded fragments: the rate-basis names, the tariff notes,
        /// and the separator and unit texts.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<TalviNex.Hotel.Hotel_RoomDetail_Result> Html { get; private set; }
    }
}
#pragma warning restore 1591
