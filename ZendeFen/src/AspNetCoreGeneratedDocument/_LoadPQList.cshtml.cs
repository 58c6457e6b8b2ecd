/*
 * Renders the price quotes saved in the session's PNR info as an HTML table, one row per quote,
 * with columns that depend on the supplier, the user's group type, the VAT module setting and two
 * shared configuration flags. ExecuteAsync first reads the PNR info, user group and air result
 * from the session and looks up the booking to get a currency rate. It then derives a set of flags
 * once, writes the header row, and writes each quote row by testing the same flags so that the
 * cells line up with the header. A per-carrier commission list built before the table supplies
 * fallback rates for rows. Quote-and-PCC pairs collected while the rows are written go into a
 * hidden field after the table closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using VALDEDOR.Air;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using ZendeFen.Classes;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Flight_Views_Home_PartialTicketing_LORRADEX__LoadPQList), "mvc.1.0.view", "/Areas/Flight/Views/Home/PartialTicketing/LORRADEX/_LoadPQList.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    /// <summary>
    /// Razor page for the quote list partial view; the model type is object, and all data comes
    /// from the session and business-layer lookups rather than from a model.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadata("Identifier", "/Areas/Flight/Views/Home/PartialTicketing/LORRADEX/_LoadPQList.cshtml")]
    internal sealed class Areas_Flight_Views_Home_PartialTicketing_LORRADEX__LoadPQList : RazorPage<object>
    {
        /// <summary>
        /// Used only to read the session value "amount" into the ServiceFeeAmount hidden field.
        /// </summary>
        [RazorInject]
        public IHttpContextAccessor HttpContextAccessor { get; private set; }

        /// <summary>
        /// Supplies Hidden for the two hidden inputs and Raw for the supplier-dependent column
        /// labels.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<object> Html { get; private set; }

        /// <summary>
        /// Writes a style attribute that joins a fixed style with an optional row highlight. The
        /// fixed part goes out through WriteLiteral, unencoded, and the highlight through Write,
        /// which HTML-encodes it. Both "" and null write no attribute. "text-align: center;" with
        /// null writes style="text-align: center;". "" with "background-color:#EAEAA4;" writes only
        /// the highlight.
        /// </summary>
        private void WriteStyle(string style, string rowStyle)
        {
            if (string.IsNullOrEmpty(style) && rowStyle == null)
                return;

            WriteLiteral(" style=\"" + style);
            Write(rowStyle);
            WriteLiteral("\"");
        }

        /// <summary>
        /// Each block below writes header or row markup in the same order, so a condition on a
        /// header cell must be matched by the same condition on its row cell.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            // The PNR info's PQ_List drives both the commission list and the table rows.
            PNR_info pnrInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
            // Filled with "PQNo_PCC" entries only while deal code cells are written, then joined
            // into the PQPCC hidden field at the end.
            List<string> pqPccList = new List<string>();
            // Each entry is "carrier,rate", for example "XX,5". One entry is added per quote, so a
            // carrier shared by several quotes appears more than once, and the lookup later takes
            // the first entry.
            List<string> commissionList = new List<string>();

            if (pnrInfo.PQ_List != null)
            {
                foreach (PQ pq in pnrInfo.PQ_List)
                {
                    // Math.Round with no digits argument rounds to a whole number using banker's
                    // rounding: 4.6 becomes 5, 2.5 becomes 2 and 3.5 becomes 4. Because the result
                    // is whole, its string has no decimal separator, and splitting the entry on a
                    // comma later yields exactly carrier and rate.
                    decimal commission = Math.Round(AirlinesBL.Fetch_Commision(pq.ValidatingCarrier, false));
                    commissionList.Add(pq.ValidatingCarrier + "," + commission.ToString());
                }
            }

            // The user group decides whether commission may be shown. The air result supplies the
            // supplier name and the booking id.
            UserGroup userGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            string supplier = airResult.Supplier;
            BookMaster bookMaster = BookingBL.Get_PNR_BY_bookingId(airResult.NewBookingId);

            // Used only to scale each row's VAT amount. The default rate applies when no booking
            // is found or its Rate is zero or negative.
            decimal currencyRate;
            if (bookMaster == null)
                currencyRate = OBVATOStaticData.DefaultCurrencyRate;
            else
                currencyRate = bookMaster.Rate > 0 ? Convert.ToDecimal(bookMaster.Rate) : OBVATOStaticData.DefaultCurrencyRate;

            // True for Sabre, Amadeus, TravelPort and AmadeusNDC. Galileo is not in this list,
            // although it does count for the commission column below.
            bool isGdsSupplier = false;
            // A null VATModule counts as disabled.
            bool isVatEnabled = PortalSettingsBL.PortalSettings_User("").VATModule.GetValueOrDefault();

            if (supplier == En_Provider.Sabre.ToString() || supplier == En_Provider.Amadeus.ToString() || supplier == En_Provider.TravelPort.ToString() || supplier == En_Provider.AmadeusNDC.ToString())
                isGdsSupplier = true;

            // A missing or empty setting becomes 0. Only the value 1 hides the deal code column,
            // and a non-numeric value makes Convert.ToInt32 throw.
            int hideDealCode = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_IsHideDealcode")) ? "0" : ObbeMex.Shared.Value("B2B_IsHideDealcode").ToString());
            // Parsed the same way. The reissue button appears only when this is 1 and the supplier
            // is TravelPort.
            int reissuePriceButton = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPort_ReissuePricebtn")) ? "0" : ObbeMex.Shared.Value("TravelPort_ReissuePricebtn"));

            // Allows a commission column only when the group type is none of the five listed and
            // the supplier is TravelPort, Amadeus, Sabre or Galileo. The header below still needs
            // a positive rate before the column is written.
            bool showCommissionColumn = userGroup.GroupType != "CRT" && userGroup.GroupType != "CRC" && userGroup.GroupType != "SAC" && userGroup.GroupType != "SAA" && userGroup.GroupType != "B2C"
                && (airResult.Supplier == En_Provider.TravelPort.ToString() || airResult.Supplier == En_Provider.Amadeus.ToString() || airResult.Supplier == En_Provider.Sabre.ToString() || airResult.Supplier == En_Provider.Galileo.ToString());

            // Writes the session "amount" into a hidden ServiceFeeAmount input, with no value when
            // the key is absent.
            Write(Html.Hidden("ServiceFeeAmount", HttpContextAccessor.HttpContext.Session.GetString("amount")));
            WriteLiteral("\r\n<div id=\"LoadPQList\">\r\n    <table class=\"table table-bordered table-dark table-light m-b-0\" cellspacing=\"0\" cellpadding=\"0\">\r\n        <tbody>\r\n            <tr>\r\n");

            // The first header label is TST for Amadeus, FF / T for TravelPort and " PQ / T" for
            // Sabre and AmadeusNDC. The row cell repeats the same choice.
            if (isGdsSupplier)
            {
                WriteLiteral("                    <th style=\"text-align: center;\">\r\n");
                if (supplier == En_Provider.Amadeus.ToString())
                    Write(Html.Raw("TST"));
                else if (supplier == En_Provider.TravelPort.ToString())
                    Write(Html.Raw("FF / T"));
                else
                    Write(Html.Raw(" PQ / T"));
                WriteLiteral("                    </th>\r\n");
            }

            WriteLiteral("                <th style=\"text-align: center;\">\r\n                    VC\r\n                </th>\r\n");

            // The segment number and class columns exist only for the GDS suppliers, matching the
            // row cells written under the same flag.
            if (isGdsSupplier)
            {
                WriteLiteral("                    <th style=\"text-align: left!important;\">\r\n                        Segment No(s)\r\n                    </th>\r\n                    <th style=\"text-align: center;\">\r\n                        ");
                Write(Resources.GetResourceString("Flight.Class"));
                WriteLiteral("\r\n                    </th>\r\n");
            }

            // The type, count, fare, tax and service fee columns are written for every supplier.
            WriteLiteral("                <th style=\"text-align: center;\">\r\n                    ");
            Write(Resources.GetResourceString("Common.Type"));
            WriteLiteral("\r\n                </th>\r\n                <th style=\"text-align: center;\">\r\n                    ");
            Write(Resources.GetResourceString("Common.Count"));
            WriteLiteral("\r\n                </th>\r\n                <th style=\"text-align: right!important;\">\r\n                    ");
            Write(Resources.GetResourceString("Common.Fare"));
            WriteLiteral("\r\n                </th>\r\n                <th style=\"text-align: right!important;\">\r\n                    ");
            Write(Resources.GetResourceString("Common.Tax"));
            WriteLiteral("\r\n                </th>\r\n                <th style=\"text-align: right!important;\">\r\n                    ");
            Write(Resources.GetResourceString("Common.ServiceFee"));
            WriteLiteral("\r\n                </th>\r\n\r\n");

            bool showCommissionHeader = false;
            if (showCommissionColumn && airResult.PriceInfo != null)
            {
                // The row cells test each quote's own IsCommissionAdded and Commission for the
                // value shown, but write a cell whenever this header is written.
                List<PriceInfo> commissionPrices = airResult.PriceInfo.Where(p => p.IsCommissionAdded).ToList();
                // For Sabre, the header needs at least one commission-added quote with a positive
                // Commission. For example, two commission-added quotes with Commission 0 give a
                // count of 2 but Any is false, so no header is written. Because this branch
                // matched, the overall percentage is not checked in that case.
                if (airResult.Supplier == En_Provider.Sabre.ToString() && commissionPrices.Count() > 0)
                {
                    if (commissionPrices.Any(p => p.Commission > 0))
                    {
                        showCommissionHeader = true;
                        WriteLiteral("                                <th style=\"text-align: right!important;\">\r\n                                    ");
                        Write(Resources.GetResourceString("Common.CommissionRate"));
                        WriteLiteral("\r\n                                </th>\r\n");
                    }
                }
                else if (airResult.Commission_Percentage > 0)
                {
                    showCommissionHeader = true;
                    WriteLiteral("                                <th style=\"text-align: right!important;\">\r\n                                    ");
                    Write(Resources.GetResourceString("Common.CommissionRate"));
                    WriteLiteral("\r\n                                </th>\r\n");
                }
            }

            WriteLiteral("\r\n                <th style=\"text-align: right!important;\">\r\n                    ");
            Write(Resources.GetResourceString("Common.Discount"));
            WriteLiteral("\r\n                </th>\r\n");

            // VAT adds two columns, rate and amount, and each row writes both under the same flag.
            if (isVatEnabled)
            {
                WriteLiteral("                    <th style=\"text-align: right!important;\">\r\n                        ");
                Write(Resources.GetResourceString("Common.VATRate"));
                WriteLiteral("\r\n                    </th>\r\n                    <th style=\"text-align: right!important;\">\r\n                        ");
                Write(Resources.GetResourceString("Common.VATAmount"));
                WriteLiteral("\r\n                    </th>\r\n");
            }

            WriteLiteral("                <th style=\"text-align: right!important;\">\r\n                    ");
            Write(Resources.GetResourceString("Flight.TotalAirFare"));
            WriteLiteral("\r\n                </th>\r\n");

            // The PCC column is labelled OID for Amadeus. The deal code column follows it unless
            // hideDealCode is 1.
            if (isGdsSupplier)
            {
                WriteLiteral("                    <th style=\"text-align: center!important;\">\r\n");
                if (supplier == En_Provider.Amadeus.ToString())
                    Write(Html.Raw("OID"));
                else
                    Write(Html.Raw("PCC"));
                WriteLiteral("\r\n                    </th>\r\n");

                if (hideDealCode != 1)
                {
                    WriteLiteral("                        <th style=\"text-align: left!important;\">\r\n                            ");
                    Write(Resources.GetResourceString("Flight.DealCode"));
                    WriteLiteral("\r\n                        </th>\r\n");
                }
            }

            // Only Amadeus and AmadeusNDC get the Action column holding the delete link.
            if (supplier == En_Provider.Amadeus.ToString() || supplier == En_Provider.AmadeusNDC.ToString())
            {
                WriteLiteral("                    <th style=\"text-align: left!important;\">\r\n                        Action\r\n                    </th>\r\n");
            }

            WriteLiteral("            </tr>\r\n");

            // Rows follow PQ_List order. A null list leaves the table with only its header row.
            if (pnrInfo.PQ_List != null)
            {
                foreach (PQ objpriceinfo in pnrInfo.PQ_List)
                {
                    // A quote whose itinerary changed has every cell highlighted through
                    // WriteStyle. Otherwise rowStyle is null, and cells keep only their alignment.
                    string rowStyle = objpriceinfo.IsItineraryChanged ? "background-color:#EAEAA4;" : null;
                    WriteLiteral("                <tr>\r\n");

                    if (isGdsSupplier)
                    {
                        // Each cell repeats its column label in a thlabel div before the value.
                        WriteLiteral("                        <td");
                        WriteStyle("text-align: center;", rowStyle);
                        WriteLiteral(" width=\"80\">\r\n                            <div class=\"thlabel\">\r\n                                <label>\r\n");
                        if (supplier == En_Provider.Amadeus.ToString())
                            Write(Html.Raw("TST"));
                        else if (supplier == En_Provider.TravelPort.ToString())
                            Write(Html.Raw("FF / T"));
                        else
                            Write(Html.Raw(" PQ / T"));
                        WriteLiteral("                                </label>\r\n                            </div>\r\n                            ");
                        Write(objpriceinfo.PQNo);
                        WriteLiteral("\r\n\r\n");

                        // Only Sabre and TravelPort show the ticketing remark. It goes into an
                        // encoded data-original-title attribute on an info icon, with an empty
                        // title.
                        if (airResult.Supplier == En_Provider.Sabre.ToString() || airResult.Supplier == En_Provider.TravelPort.ToString())
                        {
                            if (!string.IsNullOrEmpty(objpriceinfo.TicketingRemark))
                            {
                                WriteLiteral("                                <label data-bs-toggle=\"tooltip\" title=\"\" data-original-title=\"");
                                Write(objpriceinfo.TicketingRemark);
                                WriteLiteral("\"><i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i></label>\r\n");
                            }
                        }
                        WriteLiteral("                        </td>\r\n");
                    }

                    WriteLiteral("                    <td");
                    WriteStyle("text-align: center;", rowStyle);
                    // Element ids are PQNo plus a suffix. For example, PQNo 1 gives 1_VC, 1_VCOMM,
                    // 1_CCBF, 1_PaxCount, 1_TotalAirFare and 1_BaseFare, so the ids are unique
                    // only while PQNo values differ.
                    WriteLiteral(" width=\"50\">\r\n                        <div class=\"thlabel\"><label> VC</label></div>\r\n                        <span id=\"");
                    Write(objpriceinfo.PQNo);
                    WriteLiteral("_VC\">");
                    Write(objpriceinfo.ValidatingCarrier);
                    WriteLiteral(" </span>\r\n");

                    decimal carrierCommission;
                    // A quote with commission added uses its own Commission, rounded to a whole
                    // number. Otherwise the rate comes from the first commissionList entry for the
                    // same carrier. For example, "XX,5" gives 5 for carrier XX. With no matching
                    // entry, FirstOrDefault gives null, and Convert.ToDecimal turns that into 0.
                    if (objpriceinfo.IsCommissionAdded)
                    {
                        carrierCommission = Math.Round(objpriceinfo.Commission);
                    }
                    else
                    {
                        carrierCommission = Convert.ToDecimal(commissionList
                            .Where(c => c.Split(',')[0] == objpriceinfo.ValidatingCarrier)
                            .Select(c => c.Split(',')[1])
                            .FirstOrDefault());
                    }

                    WriteLiteral("                        <input type=\"hidden\" id=\"");
                    Write(objpriceinfo.PQNo);
                    WriteLiteral("_VCOMM\" value=\"");
                    Write(carrierCommission);
                    WriteLiteral("\" />\r\n                        <input type=\"hidden\" id=\"");
                    Write(objpriceinfo.PQNo);
                    WriteLiteral("_CCBF\" value=\"");
                    // Joins quote number, carrier and base fare with underscores. For example,
                    // PQNo 2, carrier XX and fare 150 give "2_XX_150".
                    Write(objpriceinfo.PQNo + "_" + objpriceinfo.ValidatingCarrier + "_" + objpriceinfo.Fare.ToString());
                    WriteLiteral("\" />\r\n                    </td>\r\n");

                    if (isGdsSupplier)
                    {
                        WriteLiteral("                        <td width=\"100\"");
                        WriteStyle("", rowStyle);
                        WriteLiteral(">\r\n                            <div class=\"thlabel\"><label> Segment No(s)</label></div>\r\n                            ");
                        Write(objpriceinfo.SegmentNo);
                        WriteLiteral("\r\n                        </td>\r\n                        <td width=\"100\"");
                        WriteStyle("text-align: center;", rowStyle);
                        WriteLiteral(">\r\n                            <div class=\"thlabel\"><label>  ");
                        Write(Resources.GetResourceString("Flight.Class"));
                        WriteLiteral("</label></div>\r\n");
                        // The class cell is left empty for Amadeus, though its label is still
                        // written.
                        if (supplier != En_Provider.Amadeus.ToString())
                            Write(objpriceinfo.Segment_Class);
                        WriteLiteral("                        </td>\r\n");
                    }

                    WriteLiteral("                    <td width=\"100\"");
                    WriteStyle("text-align: center;", rowStyle);
                    WriteLiteral(">\r\n                        <div class=\"thlabel\"><label>  ");
                    Write(Resources.GetResourceString("Common.Type"));
                    WriteLiteral("</label></div>\r\n                        ");
                    Write(objpriceinfo.PaxType);
                    WriteLiteral("\r\n                    </td>\r\n                    <td");
                    WriteStyle("text-align: center;", rowStyle);
                    WriteLiteral(" width=\"50\">\r\n                        <div class=\"thlabel\"><label>");
                    Write(Resources.GetResourceString("Common.Count"));
                    WriteLiteral("</label></div>\r\n                        <span id=\"");
                    Write(objpriceinfo.PQNo);
                    WriteLiteral("_PaxCount\">");
                    Write(objpriceinfo.PaxQty);
                    WriteLiteral("</span>\r\n                    </td>\r\n                    <td width=\"100\"");
                    WriteStyle("text-align: right;", rowStyle);
                    WriteLiteral(">\r\n                        <div class=\"thlabel\"><label> ");
                    Write(Resources.GetResourceString("Common.Fare"));
                    WriteLiteral("</label></div>\r\n                        ");
                    // The Fare column shows base fare plus markup and agency fee, for example 100
                    // + 10 + 5 = 115. The hidden BaseFare input keeps the raw Fare.
                    Write(Helper.setMyCurrency(objpriceinfo.Fare + objpriceinfo.MarkupFee + objpriceinfo.AgencyFee, false));
                    WriteLiteral("\r\n                    </td>\r\n                    <td width=\"100\"");
                    WriteStyle("text-align: right;", rowStyle);
                    WriteLiteral(">\r\n                        <div class=\"thlabel\"><label> ");
                    Write(Resources.GetResourceString("Common.Tax"));
                    WriteLiteral("</label></div>\r\n                        ");
                    Write(Helper.setMyCurrency(objpriceinfo.Tax, false));
                    WriteLiteral("\r\n                    </td>\r\n                    <td width=\"100\"");
                    WriteStyle("text-align: right;", rowStyle);
                    WriteLiteral(">\r\n                        <div class=\"thlabel\"><label> ");
                    Write(Resources.GetResourceString("Common.ServiceFee"));
                    WriteLiteral("</label></div>\r\n                        ");
                    Write(Helper.setMyCurrency(objpriceinfo.GrossServiceFee, false));
                    WriteLiteral("\r\n                    </td>\r\n\r\n");

                    if (showCommissionHeader)
                    {
                        // Written whenever the header is. A Sabre quote with commission added
                        // shows its own rate only when it is positive. Otherwise the cell shows
                        // the overall percentage when that is positive; else the cell is empty.
                        if (airResult.Supplier == En_Provider.Sabre.ToString() && objpriceinfo.IsCommissionAdded)
                        {
                            if (objpriceinfo.Commission > 0)
                            {
                                WriteLiteral("                                <td width=\"100\"");
                                WriteStyle("text-align: right!important;", rowStyle);
                                WriteLiteral(">\r\n                                    <div class=\"thlabel\"><label> ");
                                Write(Resources.GetResourceString("Common.CommissionRate"));
                                WriteLiteral("</label></div>\r\n                                    ");
                                Write(Helper.DisplayVATPercentage(objpriceinfo.Commission));
                                WriteLiteral("\r\n                                </td>\r\n");
                            }
                            else
                            {
                                WriteLiteral("                                <td width=\"100\"");
                                WriteStyle("text-align: right!important;", rowStyle);
                                WriteLiteral("></td>\r\n");
                            }
                        }
                        else if (airResult.Commission_Percentage > 0)
                        {
                            WriteLiteral("                                <td width=\"100\"");
                            WriteStyle("text-align: right!important;", rowStyle);
                            WriteLiteral(">\r\n                                    <div class=\"thlabel\"><label> ");
                            Write(Resources.GetResourceString("Common.CommissionRate"));
                            WriteLiteral("</label></div>\r\n                                    ");
                            Write(Helper.DisplayVATPercentage(airResult.Commission_Percentage));
                            WriteLiteral("\r\n                                </td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("                                <td width=\"100\"");
                            WriteStyle("text-align: right!important;", rowStyle);
                            WriteLiteral("></td>\r\n");
                        }
                    }

                    WriteLiteral("\r\n                    <td width=\"100\"");
                    WriteStyle("text-align: right;", rowStyle);
                    WriteLiteral(">\r\n                        <div class=\"thlabel\"><label>");
                    Write(Resources.GetResourceString("Common.Discount"));
                    WriteLiteral("</label></div>\r\n                        ");
                    // The Discount column shows automatic and manual discounts added together, for
                    // example 20 + 5 = 25.
                    Write(Helper.setMyCurrency(objpriceinfo.AutoDiscount + objpriceinfo.ManualDiscount, false));
                    WriteLiteral("\r\n                    </td>\r\n");

                    if (isVatEnabled)
                    {
                        WriteLiteral("                        <td width=\"100\"");
                        WriteStyle("text-align: right;", rowStyle);
                        WriteLiteral(">\r\n                            <div class=\"thlabel\"><label>");
                        Write(Resources.GetResourceString("Common.VATRate"));
                        WriteLiteral("</label></div>\r\n                            ");
                        Write(Helper.DisplayVATPercentage(objpriceinfo.VATRate));
                        WriteLiteral("\r\n\r\n                        </td>\r\n                        <td width=\"100\"");
                        WriteStyle("text-align: right;", rowStyle);
                        WriteLiteral(">\r\n                            <div class=\"thlabel\"><label> ");
                        Write(Resources.GetResourceString("Common.VATAmount"));
                        WriteLiteral("</label></div>\r\n                            ");
                        // This is the only amount scaled by currencyRate. For example, a VATAmount
                        // of 10 at rate 3.5 passes 35 to setMyCurrency.
                        Write(Helper.setMyCurrency(Convert.ToDecimal(objpriceinfo.VATAmount) * currencyRate, false));
                        WriteLiteral("\r\n                        </td>\r\n");
                    }

                    WriteLiteral("                    <td");
                    WriteStyle("text-align: right;", rowStyle);
                    WriteLiteral(" width=\"100\">\r\n                        <div class=\"thlabel\"><label>");
                    Write(Resources.GetResourceString("Flight.TotalAirFare"));
                    WriteLiteral("</label></div>\r\n                        <span>");
                    // The net total is written twice: visibly through setMyCurrency, and in a
                    // hidden span through setMyCurrencyPayment under the PQNo_TotalAirFare id.
                    Write(Helper.setMyCurrency(objpriceinfo.NetTotal, false));
                    WriteLiteral("</span>\r\n                        <span id=\"");
                    Write(objpriceinfo.PQNo);
                    WriteLiteral("_TotalAirFare\" style=\"display:none;\">");
                    Write(Helper.setMyCurrencyPayment(objpriceinfo.NetTotal, false));
                    WriteLiteral("</span>\r\n                        <input type=\"hidden\" id=\"");
                    Write(objpriceinfo.PQNo);
                    WriteLiteral("_BaseFare\" value=\"");
                    Write(objpriceinfo.Fare);
                    WriteLiteral("\" />\r\n                    </td>\r\n");

                    if (isGdsSupplier)
                    {
                        WriteLiteral("                        <td");
                        WriteStyle("text-align: center;", rowStyle);
                        WriteLiteral(" width=\"100\">\r\n                            <div class=\"thlabel\">\r\n                                <label>\r\n");
                        if (supplier == En_Provider.Amadeus.ToString())
                            Write(Html.Raw("OID"));
                        else
                            Write(Html.Raw("PCC"));
                        WriteLiteral("                                </label>\r\n                            </div>\r\n                            ");
                        // Shows the quote's PCC, under an OID label for Amadeus.
                        Write(objpriceinfo.PCC);
                        WriteLiteral("\r\n                        </td>\r\n");

                        if (hideDealCode != 1)
                        {
                            WriteLiteral("                            <td");
                            WriteStyle("text-align: left;", rowStyle);
                            WriteLiteral(" width=\"100\">\r\n                                <div class=\"thlabel\"><label> ");
                            Write(Resources.GetResourceString("Flight.DealCode"));
                            WriteLiteral("</label></div>\r\n                                ");
                            Write(objpriceinfo.DealCode);
                            WriteLiteral("\r\n");
                            // This is added only when the deal code cell is written. With
                            // hideDealCode set to 1, or a non-GDS supplier, the PQPCC field ends
                            // up empty.
                            pqPccList.Add(objpriceinfo.PQNo + "_" + objpriceinfo.PCC);
                            WriteLiteral("\r\n                            </td>\r\n");
                        }
                    }

                    if (supplier == En_Provider.Amadeus.ToString() || supplier == En_Provider.AmadeusNDC.ToString())
                    {
                        WriteLiteral("                        <td");
                        WriteStyle("text-align: right;", rowStyle);
                        // The delete link passes the row's PQNo, as a quoted string, to the
                        // client-side DeleteTST function.
                        WriteLiteral(" width=\"100\">\r\n                            <div class=\"thlabel\"><label> Action</label></div>\r\n                            <b><a class='ttip_t' title=\"Delete TST\" onclick=\"DeleteTST('");
                        Write(objpriceinfo.PQNo);
                        WriteLiteral("')\"><img alt=\"\" src=\"/Content/Site/LORRADEX/images/delete-icon.png\"></a></b>\r\n                        </td>\r\n");
                    }

                    WriteLiteral("                </tr>\r\n");
                }
            }

            WriteLiteral("        </tbody>\r\n    </table>\r\n\r\n");

            // The reissue pricing button is written after the table, outside the rows, and calls
            // the client-side FindReissue function.
            if (supplier == En_Provider.TravelPort.ToString() && reissuePriceButton == 1)
            {
                WriteLiteral("            <input name=\"\" value=\"Fetch Reissue Pricing\" class=\"btn-red\" type=\"button\" onclick=\"FindReissue()\" />\r\n");
            }

            WriteLiteral("\r\n    ");
            // Joins the collected pairs with commas. For example, pairs "1_ABC" and "2_DEF" give
            // "1_ABC,2_DEF", and an empty list gives an empty value.
            Write(Html.Hidden("PQPCC", string.Join(",", pqPccList)));
            WriteLiteral("\r\n</div>\r\n");
        }
    }
}
