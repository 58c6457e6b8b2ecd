/*
 * Recomputes service fees and totals for the non-child, non-infant rows of a priced air result and
 * its PNR quotes, both read from session, then writes both back. The PNR quote rows are
 * recalculated first and the result's price rows second. Afterwards, each quote row whose PQNo
 * matches a price row's TP_PriceInfoKEY is overwritten with that price row's figures, so for
 * matched rows the price-row values win. Along the way the stored flight search is narrowed to the
 * first segment's airline and arrival city. The result and PNR info must already be stored under
 * their session keys.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Identity;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Authorization;
using ZendeFen.Classes;
using TalviNex;
using ZentaVik;
using Microsoft.Extensions.Logging;
using TalviNex.SabreWebservices;
using Air = TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using MELTAFEN;
using VALDEDOR;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Recalculates the pricing of the stored result and PNR quotes
        /// </summary>
        /// <param name="NRAmount"></param>
        public void GetCalculateNetRemitAmount(decimal NRAmount, string PQ = "")
        {
            // Both objects are deserialized from JSON session entries, so the changes below only
            // persist through the writes at the end of the method.
            AirResult sessiondata = SessionHelper.GetObjectFromJson<AirResult>(En_Session.Sub_A_NRResult.ToString());
            Air.PNR_info PnrResult = SessionHelper.GetObjectFromJson<Air.PNR_info>(En_Session.Sub_A_NRPNR_info.ToString());
            try
            {
                // Rows whose PaxType is CHD or INF are left as they are in this pass.
                foreach (var itemm in PnrResult.PQ_List.Where(x => x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.INF.ToString()))
                {
                    // For the quote matching PQ, Total leaves out VATAmount, while the other
                    // quotes add it.
                    if (itemm.PQNo == PQ)
                    {
                        // Every figure is derived from the Orginal fields rather than the current
                        // ones, so calling the method again with the same inputs gives the same
                        // results instead of piling up bank charges.
                        itemm.GrossServiceFee = itemm.OrginalGrossServiceFee + itemm.OfflinePaxBankCharge;
                        // Example: base 100, markup 20, bank charge 5, agency 10, auto discount 15
                        // and manual discount 5 give 115, while GrossServiceFee becomes 105.
                        itemm.OrginalServiceFee = itemm.OrginalGrossServiceFee + itemm.MarkupFee + itemm.OfflinePaxBankCharge + itemm.AgencyFee - itemm.AutoDiscount - itemm.ManualDiscount;
                        itemm.ServiceFee = itemm.OrginalServiceFee;
                        itemm.Total = itemm.Fare + itemm.ServiceFee + itemm.Tax;
                        // With Fare 1000, ServiceFee 115, Tax 200 and PaxQty 2, Total is 1315 and
                        // NetTotal is 2630.
                        itemm.NetTotal = itemm.Total * itemm.PaxQty;
                    }
                    else
                    {
                        itemm.GrossServiceFee = itemm.OrginalGrossServiceFee + itemm.OfflinePaxBankCharge;
                        itemm.OrginalServiceFee = itemm.OrginalGrossServiceFee + itemm.MarkupFee + itemm.OfflinePaxBankCharge + itemm.AgencyFee - itemm.AutoDiscount - itemm.ManualDiscount;
                        itemm.ServiceFee = itemm.OrginalServiceFee;
                        // With VATAmount 30, Total is 1345 and NetTotal for two passengers is
                        // 2690.
                        itemm.Total = itemm.Fare + itemm.ServiceFee + itemm.Tax + itemm.VATAmount;
                        itemm.NetTotal = itemm.Total * itemm.PaxQty;
                    }
                }

                // Price rows use the same fee formula, but both branches add VATAmount to
                // TotalPrice.
                foreach (var item in sessiondata.PriceInfo.Where(x => x.PaxType != En_PaxType.CHD.ToString() && x.PaxType != En_PaxType.INF.ToString()))
                {
                    if (item.TP_PriceInfoKEY == PQ)
                    {
                        item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                        item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                        item.ServiceFee = item.OrginalServiceFee;
                        item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee + item.VATAmount;
                        item.NetPrice = item.TotalPrice * item.PaxQty;
                    }
                    else
                    {
                        item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
                        item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge + item.AgencyFee - item.AutoDiscount - item.ManualDiscount;
                        item.ServiceFee = item.OrginalServiceFee;
                        item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee + item.VATAmount;
                        item.NetPrice = item.TotalPrice * item.PaxQty;
                    }
                }

                var lstProp_Air = new List<AirResult>();

                lstProp_Air.Add(sessiondata);

                if (lstProp_Air.Count > 0)
                {
                    // The search update needs the priced result to have price rows.
                    if (lstProp_Air[0].PriceInfo != null)
                    {
                        AirSearch _AirSearch = new AirSearch();
                        // If no search is stored, a fresh AirSearch is filled in and saved
                        // instead.
                        if (SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Sub_A_FltSearch.ToString()) != null)
                        {
                            _AirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.Sub_A_FltSearch.ToString());
                        }

                        if (sessiondata.AirResultFromTo.Count() > 0)
                        {
                            // Only the first segment's airline and arrival city are kept, and any
                            // earlier FareLocations list is replaced.
                            _AirSearch.IncludeAirlines = sessiondata.AirResultFromTo[0].AirlineCode;
                            FareLocation fareLocations = new FareLocation();
                            _AirSearch.FareLocations = new List<FareLocation>();
                            fareLocations.ArrivalLocation = sessiondata.AirResultFromTo[0].ArrivalCityCode;
                            _AirSearch.FareLocations.Add(fareLocations);

                            SessionHelper.SetObjectAsJson(En_Session.Sub_A_FltSearch.ToString(), _AirSearch);
                        }
                    }
                }

                if (PnrResult != null)
                {
                    // This copy covers every quote row, including CHD and INF, whenever a price
                    // row has the same key.
                    foreach (var item in PnrResult.PQ_List)
                    {
                        foreach (var data in sessiondata.PriceInfo)
                        {
                            if (item.PQNo.ToString() == data.TP_PriceInfoKEY.ToString())
                            {
                                // These assignments overwrite the quote totals computed above for
                                // matched rows, so the VAT-exclusive Total of the PQ row gives way
                                // to the price row's VAT-inclusive TotalPrice.
                                item.Fare = data.EquivPrice;
                                item.ServiceFee = data.ServiceFee;
                                item.SubAgentFee = data.SubAgentFee;
                                item.Tax = data.TaxFee;
                                item.Total = data.TotalPrice;
                                item.NetTotal = data.NetPrice;
                                item.GrossServiceFee = data.GrossServiceFee;
                                item.MarkupFee = data.MarkupFee;
                                item.AutoDiscount = data.AutoDiscount;
                                item.ManualDiscount = data.ManualDiscount;
                                item.AgencyFee = data.AgencyFee;
                            }
                        }
                    }
                }
                // The updated result and PNR info are written back under the keys they were read
                // from.
                SessionHelper.SetObjectAsJson(En_Session.Sub_A_NRResult.ToString(), sessiondata);
                SessionHelper.SetObjectAsJson(En_Session.Sub_A_NRPNR_info.ToString(), PnrResult);
            }
            catch (Exception ex)
            {
                // The thrown exception carries only the formatted message built from ex, without
                // ex attached as its inner exception.
                throw new Exception(ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Controller, MethodBase.GetCurrentMethod(), ex, ""), true));
            }
        }
    }
}
