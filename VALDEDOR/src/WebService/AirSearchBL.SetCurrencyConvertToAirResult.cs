/*
 * Converts the prices of a list of flight search results, in place, using a conversion rate picked
 * by each result's supplier. Most suppliers go through one branch that multiplies every price
 * field by the rate for that price's currency from CurrencyMasterBL. TravelFusion and BilletBank
 * instead use a rate fetched from a web service, which is multiplied for TravelFusion and divided
 * for BilletBank. Along the way the rate used is saved in the HTTP session for some suppliers, so
 * that later steps can reuse it. For Indigo, the ticket base fares of an optional PNR are also
 * scaled. Configuration values come from Shared.Value and the session flag comes from
 * HttpContextHelper, so a current HTTP session must exist when this runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Microsoft.AspNetCore.Http;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using TalviNex;
using VALDEDOR.WebService;
using MELTAFEN;
using STPSessionHelper;
using ObbeMex;

namespace VALDEDOR.WebService
{
   public static partial class AirSearchBL
    {
       /// <summary>
       /// Each AirResult and its PriceInfo entries are changed directly, so the caller's list holds
       /// the converted amounts afterwards. PNR_Info may be null, and it is only read for
       /// Indigo_Webservices results.
       /// </summary>
       public static void SetCurrencyConvertToAirResult(List<AirResult> objAirResult, PNR_info PNR_Info = null)
       {
           // The GALILEO supplier is converted only when this setting is exactly "1". When the
           // setting is missing or empty it becomes "0", which leaves GALILEO results untouched.
           string Amadeus_multicurrency = string.IsNullOrEmpty(Shared.Value("Amadeus_multicurrency")) ? "0" : Shared.Value("Amadeus_multicurrency");
           try
           {
               // Convert.ToBoolean returns false when the session key is absent, because the
               // string is then null. Text other than "true" or "false" throws a FormatException,
               // and the catch below rethrows it.
               bool BackOffice_IQD_SupplierHasIsOffline = Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.BackOffice_IQD_Supplier_IsOffline.ToString()));
               string BackOffice_IQD_Supplier = string.IsNullOrEmpty(Shared.Value("BackOffice_IQD_Supplier")) ? "" : Shared.Value("BackOffice_IQD_Supplier");

               // An empty setting splits into a single empty string, so the intersection below is
               // empty and no supplier is excluded.
               var lstBackOffice_IQD_Supplier = (from String lS in BackOffice_IQD_Supplier.Split(',') select lS).ToList();
               // Matching is exact and case-sensitive, and entries are not trimmed. For example,
               // the setting "SRAR, GLIL" matches only SRAR, because the second entry is " GLIL"
               // with a leading space.
               var intersect = lstBackOffice_IQD_Supplier.Intersect(new[] { En_Provider.GLIL.ToString(), En_Provider.SRAR.ToString(), En_Provider.EXPEDIA.ToString(), En_Provider.WORLDBOX.ToString() });
               bool CheckBackOffice_IQD_SupplierProvider = false;

               // Both conditions must hold. When they do, GLIL and EXPEDIA results fail the big
               // supplier test below and match neither else-if, so their prices stay as the
               // supplier sent them.
               if (BackOffice_IQD_SupplierHasIsOffline && intersect.Any())
               {
                   CheckBackOffice_IQD_SupplierProvider = true;
               }
               // Holds the web-service rate for the TravelFusion and BilletBank branches. It
               // persists across loop iterations, so the rate is fetched once and reused for later
               // results of that supplier.
               decimal apcon = 0;
               // Separate from apcon, so that BilletBank fetches its rate once even when the
               // fetched value is 0.
               bool billetBankRateFetched = false;
               for (int i = 0; i < objAirResult.Count; i++)
               {
                   bool checkFZsupplier = false;
                   // Re-read for every result. Only "1" puts FlyDubai results into the conversion
                   // branch.
                   string Fz_IsV3 = string.IsNullOrEmpty(Shared.Value("Fz_IsV3")) ? "0" : Shared.Value("Fz_IsV3");
                   if (objAirResult[i].Supplier == En_Provider.FlyDubai.ToString() && Fz_IsV3 == "1")
                   {
                       checkFZsupplier = true;
                   }
                   // Because && binds tighter than ||, the multicurrency setting gates only
                   // GALILEO. Every other supplier listed is matched by name alone, apart from
                   // GLIL and EXPEDIA, which also depend on the IQD back-office check.
                   if (objAirResult[i].Supplier == En_Provider.GALILEO.ToString() && Amadeus_multicurrency ==
                       "1" ||
                       objAirResult[i].Supplier == En_Provider.Travport.ToString() ||
                       objAirResult[i].Supplier == En_Provider.IranSrm.ToString() ||
                       objAirResult[i].Supplier == En_Provider.Indigo_Webservices.ToString() ||
                       objAirResult[i].Supplier == En_Provider.UAPI_PassAnger.ToString() ||
                       objAirResult[i].Supplier == En_Provider.UAPI_Others.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ISALINE.ToString() ||
                       objAirResult[i].Supplier == En_Provider.Amadeus.ToString() ||
                       objAirResult[i].Supplier == En_Provider.SUNFLY.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JPA.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JPA_NET_FARE.ToString() ||
                       objAirResult[i].Supplier == En_Provider.iPassenger.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JDKJPTLU.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JDKGLG.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JDKSRVC.ToString() ||
                       objAirResult[i].Supplier == En_Provider.Skydream.ToString() ||
                       objAirResult[i].Supplier == En_Provider.NDC_SALAM.ToString() ||
                       objAirResult[i].Supplier == En_Provider.SabreHitit.ToString() ||
                       objAirResult[i].Supplier == En_Provider.SabreREST.ToString() ||
                       objAirResult[i].Supplier == En_Provider.NetSmartOne.ToString() ||
                       checkFZsupplier ||
                       objAirResult[i].Supplier == En_Provider.Sabre_Web.ToString() ||
                       objAirResult[i].Supplier == En_Provider.MAGIC_SALAM.ToString() ||
                       objAirResult[i].Supplier == En_Provider.NIKI.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JADAKOU.ToString() ||
                       objAirResult[i].Supplier == En_Provider.VAMASR.ToString() ||
                       objAirResult[i].Supplier == En_Provider.LY_NDC.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJVOYAGE.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJNDC.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJVOYAGET.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJVOYAGEIR.ToString() ||
                       objAirResult[i].Supplier == En_Provider.JDKNDC.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJALBORZ.ToString() ||
                       objAirResult[i].Supplier == En_Provider.SRAR.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJOROOMIEH.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJDANAYAN.ToString() ||
                       objAirResult[i].Supplier == En_Provider.BRAVEVO_NDC.ToString() ||
                       (objAirResult[i].Supplier == En_Provider.GLIL.ToString() && !CheckBackOffice_IQD_SupplierProvider) ||
                       objAirResult[i].Supplier == En_Provider.RWAMD.ToString() ||
                       objAirResult[i].Supplier == En_Provider.NEWOSOUL.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ARS_Interactive.ToString() ||
                       objAirResult[i].Supplier == En_Provider.NEARBY.ToString() ||
                       objAirResult[i].Supplier == En_Provider.AMDSF.ToString() ||
                       objAirResult[i].Supplier == En_Provider.DERBYVPNET.ToString() ||
                       objAirResult[i].Supplier == En_Provider.AMADEUS_JA.ToString() ||
                       objAirResult[i].Supplier == En_Provider.GDSINTERACTIVE.ToString() ||
                       objAirResult[i].Supplier == En_Provider.GDSFARE.ToString() ||
                       objAirResult[i].Supplier == En_Provider.Sabre_V1.ToString() ||
                       objAirResult[i].Supplier == En_Provider.PRAGMA.ToString() ||
                       objAirResult[i].Supplier == En_Provider.WorldSpan.ToString() ||
                       objAirResult[i].Supplier == En_Provider.RWAMD.ToString() ||
                       objAirResult[i].Supplier == En_Provider.Farelogix.ToString() ||
                       objAirResult[i].Supplier == En_Provider.EMIRATSNDC.ToString() ||
                       objAirResult[i].Supplier == En_Provider.DONYATOURVOYAGE.ToString() ||
                       objAirResult[i].Supplier == En_Provider.RWAMD.ToString() ||
                       objAirResult[i].Supplier == En_Provider.MADAERN.ToString() ||
                       objAirResult[i].Supplier == En_Provider.STAMINA.ToString() ||
                       objAirResult[i].Supplier == En_Provider.UVPNET.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ARSNEW.ToString() ||
                        (!CheckBackOffice_IQD_SupplierProvider && objAirResult[i].Supplier == En_Provider.EXPEDIA.ToString()) ||
                       objAirResult[i].Supplier == En_Provider.SMARTFLY.ToString() ||
                       objAirResult[i].Supplier == En_Provider.PIA.ToString() ||
                       objAirResult[i].Supplier == En_Provider.GALILEO_WEBAPI.ToString() ||
                       objAirResult[i].Supplier == En_Provider.BalkanSkySrm.ToString() ||
                       objAirResult[i].Supplier == En_Provider.BalkanSkySrmHitit.ToString() ||
                       objAirResult[i].Supplier == En_Provider.ORDERGJBAZAR.ToString() ||
                       objAirResult[i].Supplier == En_Provider.WORLDBOX.ToString() ||
                       objAirResult[i].Supplier == En_Provider.TravelFusion.ToString() ||
                       objAirResult[i].Supplier == En_Provider.NIKIDOMESTIC.ToString() ||
                       objAirResult[i].Supplier == En_Provider.VamaDomestic.ToString() ||
                       objAirResult[i].Supplier == En_Provider.WorldBoxC_nooB.ToString() ||
                       objAirResult[i].Supplier == En_Provider.SabreORDERGJGH.ToString())
                   {
                       // Starts at 1, so a result with no PriceInfo entries, or none carrying a
                       // currency, keeps its top-level prices unchanged.
                       decimal mult = 1;
                       for (int j = 0; j < objAirResult[i].PriceInfo.Count(); j++)
                       {


                           // An entry with an empty currency keeps its original amounts, and mult
                           // keeps the rate of the previous entry.
                           if (!string.IsNullOrEmpty(objAirResult[i].PriceInfo[j].Currency))
                           {
                               // CurrencyRate is overwritten for each entry, so it ends up holding
                               // the rate of the last entry that has a currency.
                               mult = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(objAirResult[i].PriceInfo[j].Currency);
                               objAirResult[i].CurrencyRate = mult;
                               objAirResult[i].PriceInfo[j].TaxFee = objAirResult[i].PriceInfo[j].TaxFee * mult;
                               objAirResult[i].PriceInfo[j].YQ = objAirResult[i].PriceInfo[j].YQ * mult;
                               objAirResult[i].PriceInfo[j].K7 = objAirResult[i].PriceInfo[j].K7 * mult;
                               objAirResult[i].PriceInfo[j].ServiceFee = objAirResult[i].PriceInfo[j].ServiceFee * mult;
                               objAirResult[i].PriceInfo[j].NetPrice = objAirResult[i].PriceInfo[j].NetPrice * mult;
                               objAirResult[i].PriceInfo[j].TotalPrice = objAirResult[i].PriceInfo[j].TotalPrice * mult;
                               objAirResult[i].PriceInfo[j].EquivPrice = objAirResult[i].PriceInfo[j].EquivPrice * mult;
                           }
                       }
                       // The top-level totals use the final value of mult. For example, if the
                       // first entry is in one currency at rate 2 and the last is in another at
                       // rate 0.5, a NetPrice of 200 becomes 100.
                       objAirResult[i].NetPrice = objAirResult[i].NetPrice * mult;
                       objAirResult[i].AvgPrice = objAirResult[i].AvgPrice * mult;
                       objAirResult[i].EquivPrice = objAirResult[i].EquivPrice * mult;

                       if (objAirResult[i].Supplier == En_Provider.UAPI_PassAnger.ToString())
                       {
                           // add session value for BA Currency Conversion Factor From Search Result
                           HttpContextHelper.Current.Session.SetString(En_Session.BA_Currency_Convert_Factor.ToString(), mult.ToString());
                           // Penalties are rewritten only when a real conversion happened and
                           // refund rules exist. With a factor of 1, the supplier's RefundRules
                           // text is kept as it was.
                           if (mult != 1)
                           {
                               if (!string.IsNullOrEmpty(objAirResult[i].RefundRules))
                               {
                                   if (!string.IsNullOrEmpty(objAirResult[i].CancelPenaltyAmount))
                                   {
                                       // The amount string is parsed, scaled and rounded to two
                                       // decimals. For example, "100" with a factor of 0.333 gives
                                       // 33.300, which rounds to "33.30". Non-numeric text throws
                                       // and is rethrown by the catch.
                                       objAirResult[i].CancelPenaltyAmount =
                                           Convert.ToString(decimal.Round(
                                               Convert.ToDecimal(objAirResult[i].CancelPenaltyAmount) * mult, 2));
                                   }
                                   if (!string.IsNullOrEmpty(objAirResult[i].ChangePenaltyAmount))
                                   {
                                       objAirResult[i].ChangePenaltyAmount =
                                           Convert.ToString(decimal.Round(
                                               Convert.ToDecimal(objAirResult[i].ChangePenaltyAmount) * mult, 2));
                                   }

                                   string CancelPenalty = string.Empty;
                                   string ChangePenalty = string.Empty;
                                   // The converted amounts are labelled with the default currency
                                   // because they have just been multiplied into it.
                                   string DefaultCurrency = Shared.Value("Currency_Default");
                                   
                                   //cancel
                                   if (!string.IsNullOrEmpty(objAirResult[i].CancelPenaltyAmount))
                                   {
                                       // A fixed amount takes precedence over a percentage. The
                                       // percentage text is used only when no amount is present.
                                       CancelPenalty = "CancelPenalty - " + objAirResult[i].CancelPenaltyPA + " " + objAirResult[i].CancelPenaltyAmount.ToString() + " " + DefaultCurrency;                                      
                                   }
                                   else if(!string.IsNullOrEmpty(objAirResult[i].CancelPenaltyPR))
                                   {
                                       CancelPenalty = "CancelPenalty - " + objAirResult[i].CancelPenaltyPA + " " + objAirResult[i].CancelPenaltyPR.ToString() + "%";
                                   }

                                   //change
                                   if (!string.IsNullOrEmpty(objAirResult[i].ChangePenaltyAmount))
                                   {
                                       // The leading comma separator is part of this string, so
                                       // when there is no cancel penalty the output starts with "
                                       // , ChangePenalty".
                                       ChangePenalty = " , ChangePenalty - " + objAirResult[i].ChangePenaltyPA + " " + objAirResult[i].ChangePenaltyAmount.ToString() + " " + DefaultCurrency;
                                   }
                                   else if (!string.IsNullOrEmpty(objAirResult[i].ChangePenaltyPR))
                                   {
                                       ChangePenalty = " , ChangePenalty - " + objAirResult[i].ChangePenaltyPA + " " + objAirResult[i].ChangePenaltyPR.ToString() + "%";
                                   }

                                   // This replaces the whole previous RefundRules text. For
                                   // example, it can produce "[ CancelPenalty - X 33.30 <default
                                   // currency> , ChangePenalty - Y 10% ] (T&c Apply)", where X and
                                   // Y are the PA values.
                                   objAirResult[i].RefundRules = "[ " + CancelPenalty + ChangePenalty + " ] (T&c Apply)";

                               }
                           }
                       }
                       if (objAirResult[i].Supplier == En_Provider.Amadeus.ToString())
                       {
                           // The factor is stored as JSON under its own key rather than as a plain
                           // string. The last Amadeus result in the list determines the stored
                           // value.
                           SessionHelper.SetObjectAsJson(En_Session.Amadeus_CurrencyConversion_Factor.ToString(), mult);
                       }
                       if (objAirResult[i].Supplier == En_Provider.iPassenger.ToString()
                           || objAirResult[i].Supplier == En_Provider.JDKJPTLU.ToString()
                           || objAirResult[i].Supplier == En_Provider.JDKGLG.ToString()
                           || objAirResult[i].Supplier == En_Provider.JDKSRVC.ToString()
                           || objAirResult[i].Supplier == En_Provider.JDKNDC.ToString())
                       {
                           // All five suppliers write to the same key, so the factor of whichever
                           // of them comes last in the list overwrites the others.
                           HttpContextHelper.Current.Session.SetString(En_Session.iPassenger_CurrConvertFactor.ToString(), mult.ToString());
                       }

                       // Ticket base fares in the PNR are scaled by the factor of this Indigo
                       // result. Null fares are skipped.
                       if (objAirResult[i].Supplier == En_Provider.Indigo_Webservices.ToString() && PNR_Info != null &&
                           PNR_Info.Ticket_List != null && PNR_Info.Ticket_List.Count() > 0)
                       {
                           for (int m = 0; m < PNR_Info.Ticket_List.Count(); m++)
                           {
                               if (PNR_Info.Ticket_List[m].BaseFare != null)
                               {
                                   PNR_Info.Ticket_List[m].BaseFare = PNR_Info.Ticket_List[m].BaseFare * mult;
                               }
                           }
                       }
                   }
                   else if (objAirResult[i].Supplier == En_Provider.TravelFusion.ToString())
                   {
                       // The rate is fetched only while apcon is still 0. It is taken from the
                       // currency of this result's first PriceInfo entry, and an empty PriceInfo
                       // list throws at the index.
                       if (apcon == 0)
                       {
                           apcon = 1;
                           apcon = Convert.ToDecimal(CurrencyMasterBL.FetchConversionRateFromWebServices(objAirResult[i].PriceInfo[0].Currency, objAirResult[i].Supplier));
                       }

                       for (int j = 0; j < objAirResult[i].PriceInfo.Count(); j++)
                       {
                           // Entries without a currency keep their amounts, but the top-level
                           // totals below are still scaled by apcon.
                           if (!string.IsNullOrEmpty(objAirResult[i].PriceInfo[j].Currency))
                           {
                               objAirResult[i].CurrencyRate = apcon;
                               objAirResult[i].PriceInfo[j].TaxFee = objAirResult[i].PriceInfo[j].TaxFee * apcon;
                               objAirResult[i].PriceInfo[j].YQ = objAirResult[i].PriceInfo[j].YQ * apcon;
                               objAirResult[i].PriceInfo[j].K7 = objAirResult[i].PriceInfo[j].K7 * apcon;
                               objAirResult[i].PriceInfo[j].ServiceFee = objAirResult[i].PriceInfo[j].ServiceFee * apcon;
                               objAirResult[i].PriceInfo[j].NetPrice = objAirResult[i].PriceInfo[j].NetPrice * apcon;
                               objAirResult[i].PriceInfo[j].TotalPrice = objAirResult[i].PriceInfo[j].TotalPrice * apcon;
                               objAirResult[i].PriceInfo[j].EquivPrice = objAirResult[i].PriceInfo[j].EquivPrice * apcon;
                           }
                       }
                       objAirResult[i].NetPrice = objAirResult[i].NetPrice * apcon;
                       objAirResult[i].AvgPrice = objAirResult[i].AvgPrice * apcon;
                       objAirResult[i].EquivPrice = objAirResult[i].EquivPrice * apcon;

                       if (objAirResult[i].Supplier == En_Provider.TravelFusion.ToString())
                       {
                           // The web-service rate is recorded separately from CurrencyRate, so
                           // later steps can find the TravelFusion rate even when CurrencyRate has
                           // not been set.
                           objAirResult[i].AJ_CurrancyRate = apcon;
                       }

                   }
                   else if (objAirResult[i].Supplier == En_Provider.BilletBank.ToString())
                   {
                       // The rate is taken from the first BilletBank result's first PriceInfo
                       // currency and applied to every later BilletBank result, whatever their own
                       // currency.
                       if (!billetBankRateFetched)
                       {
                           billetBankRateFetched = true;
                           apcon = Convert.ToDecimal(CurrencyMasterBL.FetchConversionRateFromWebServices(objAirResult[i].PriceInfo[0].Currency, objAirResult[i].Supplier));
                       }

                       // Here the rate is divided, not multiplied. For example, with apcon 4 a
                       // TotalPrice of 400 becomes 100. The zero check prevents a
                       // DivideByZeroException.
                       if (apcon != 0)
                       {
                           for (int j = 0; j < objAirResult[i].PriceInfo.Count(); j++)
                           {
                               if (!string.IsNullOrEmpty(objAirResult[i].PriceInfo[j].Currency))
                               {
                                   objAirResult[i].CurrencyRate = apcon;
                                   objAirResult[i].PriceInfo[j].TaxFee = objAirResult[i].PriceInfo[j].TaxFee / apcon;
                                   objAirResult[i].PriceInfo[j].YQ = objAirResult[i].PriceInfo[j].YQ / apcon;
                                   objAirResult[i].PriceInfo[j].K7 = objAirResult[i].PriceInfo[j].K7 / apcon;
                                   objAirResult[i].PriceInfo[j].ServiceFee = objAirResult[i].PriceInfo[j].ServiceFee / apcon;
                                   objAirResult[i].PriceInfo[j].NetPrice = objAirResult[i].PriceInfo[j].NetPrice / apcon;
                                   objAirResult[i].PriceInfo[j].TotalPrice = objAirResult[i].PriceInfo[j].TotalPrice / apcon;
                                   objAirResult[i].PriceInfo[j].EquivPrice = objAirResult[i].PriceInfo[j].EquivPrice / apcon;
                               }
                           }
                           objAirResult[i].NetPrice = objAirResult[i].NetPrice / apcon;
                           objAirResult[i].AvgPrice = objAirResult[i].AvgPrice / apcon;
                           objAirResult[i].EquivPrice = objAirResult[i].EquivPrice / apcon;
                           if (objAirResult[i].Supplier == En_Provider.BilletBank.ToString())
                           {
                               // Records the divisor that was used, so the conversion can be
                               // matched or reversed later.
                               objAirResult[i].BilletBank_CurrancyRate = apcon;
                           }
                       }

                       else
                       {
                           // When the web-service rate is 0, each entry is multiplied by its
                           // base-currency rate instead, as in the main branch. Only the PriceInfo
                           // entries and CurrencyRate change here; NetPrice, AvgPrice and
                           // EquivPrice keep their values.
                           decimal ddc = decimal.One;
                           for (int j = 0; j < objAirResult[i].PriceInfo.Count(); j++)
                           {
                               if (!string.IsNullOrEmpty(objAirResult[i].PriceInfo[j].Currency))
                               {
                                   ddc = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(objAirResult[i].PriceInfo[j].Currency);
                                   objAirResult[i].CurrencyRate = ddc;
                                   objAirResult[i].PriceInfo[j].TaxFee = objAirResult[i].PriceInfo[j].TaxFee * ddc;
                                   objAirResult[i].PriceInfo[j].YQ = objAirResult[i].PriceInfo[j].YQ * ddc;
                                   objAirResult[i].PriceInfo[j].K7 = objAirResult[i].PriceInfo[j].K7 * ddc;
                                   objAirResult[i].PriceInfo[j].ServiceFee = objAirResult[i].PriceInfo[j].ServiceFee * ddc;
                                   objAirResult[i].PriceInfo[j].NetPrice = objAirResult[i].PriceInfo[j].NetPrice * ddc;
                                   objAirResult[i].PriceInfo[j].TotalPrice = objAirResult[i].PriceInfo[j].TotalPrice * ddc;
                                   objAirResult[i].PriceInfo[j].EquivPrice = objAirResult[i].PriceInfo[j].EquivPrice * ddc;
                               }
                           }
                       }

                   }
               }

           }
           catch (Exception ex)
           {
               // Rethrowing with a bare throw keeps the original stack trace. Any results already
               // converted before the failure stay modified, because the changes are made in
               // place.
               throw;
           }
       }

    }
}
