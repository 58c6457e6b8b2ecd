/*
 * Three actions apply an agent's gross tax fee to the flight data kept in session and then render
 * a partial view, and two more actions list airlines with a price range and sort the results. Each
 * gross tax action reads its objects from session as JSON and converts the fee with the session
 * exchange rate. It records the fee on each result and, for in-house agents, recomputes
 * per-passenger prices and the net total. Changed objects take effect only after they are written
 * back with SetObjectAsJson. The entered text is also kept under session keys for the views.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.WebService;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using ZendeFen.Classes;


namespace ZendeFen.Areas.Flight.Controllers
{
	public partial class HomeController : BaseController
	{
		/// <summary>
		/// Applies the gross tax to both the result list and the selected result, then renders the
		/// travellers price partial with a null model. The card list is set after the try, so it is
		/// filled even when the fee step fails.
		/// </summary>
		public ActionResult AddGrossTaxOnTravellers(decimal GrossFee, string Opration, string txtdata)
		{
			List<TalviNex.SabreWebservices.AirResult> AirResult = SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(En_Session.FlightResult.ToString());
			TalviNex.SabreWebservices.AirResult ResultModel = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.ResultModel.ToString());
			MELTAFEN.Models.UserGroup UserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.LoginUserGroup.ToString());
			try
			{
				// With no exrate entry in session the rate is 1, and the fee stays unconverted
				// anyway because each conversion re-checks the same entry. Text that
				// Convert.ToDecimal cannot parse throws, which ends the try and lands in the catch
				// below.
				decimal currentexrate = HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null
						? Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString())) : 1;
				if (AirResult != null)
				{
					foreach (TalviNex.SabreWebservices.AirResult data in AirResult)
					{
						// tfee stays equal to the raw fee unless the operation is "+" or "-", the
						// fee is positive, and an exchange rate is stored.
						decimal tfee = GrossFee;
						decimal NetPriceSum = 0;
						decimal totalBaggageAmtsum = 0;
						// These four extras are added to the result's net price once per result,
						// not once per passenger.
						if (data.TotalBaggageAmt != 0)
						{
							totalBaggageAmtsum = data.TotalBaggageAmt;
						}
						decimal totalBaggageAmtCSum = 0;
						if (data.TotalCabinBaggageAmt != 0)
						{
							totalBaggageAmtCSum = data.TotalCabinBaggageAmt;
						}
						decimal ANVCPricesum = 0;
						if (data.ANVCPrice != 0)
						{
							ANVCPricesum = data.ANVCPrice;
						}
						decimal SeatsPricesum = 0;
						if (data.SeatsPrice != 0)
						{
							SeatsPricesum = data.SeatsPrice;
						}
						// The fee is divided by the rate, so with GrossFee 75 and exrate 3.75 the
						// stored fee is 20.
						if (Opration == "+" || Opration == "-")
						{
							if (GrossFee > 0)
							{
								if (HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null)
								{
									tfee = GrossFee / currentexrate;
								}
							}
						}
						// For in-house agents GrossTaxFee is reset to 0 further down, because
						// there the fee is folded into each passenger's net price instead.
						data.GrossTaxOpration = Opration;
						data.GrossTaxFee = tfee;
						if (UserGroup != null && UserGroup.InhouseAgent)
						{
							// Only ADT, CHD and INF rows are repriced and summed. Rows of any
							// other type keep their old prices and are left out of the result's
							// net price.
							foreach (PriceInfo item in data.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CHD.ToString() || c.PaxType == En_PaxType.INF.ToString()))
							{
								// Every price is rebuilt from the Orginal* fields, so calling this
								// again with a new fee replaces the earlier fee instead of
								// stacking on it. Example: gross fee 10, bank charge 2, markup 5,
								// discount 3 give a service fee of 14. With equiv price 100 and
								// tax 30 the total is 144, and with tfee 20 and PaxQty 2 the net
								// price is (144 + 20) * 2 = 328.
								item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
								item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
								item.ServiceFee = item.OrginalServiceFee;
								item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
								item.NetPrice = (item.TotalPrice + tfee) * item.PaxQty;
								item.SubAgentFee = tfee;
								NetPriceSum += item.NetPrice;
							}
							// The baggage, cabin baggage, seat and ANVC amounts are added after
							// the passenger sum, so with the example above and 40 of baggage the
							// result's net price is 368.
							NetPriceSum = NetPriceSum + totalBaggageAmtsum + totalBaggageAmtCSum + SeatsPricesum + ANVCPricesum;
							data.NetPrice = NetPriceSum;
							data.GrossTaxFee = 0;
						}
					}
					// The whole list is saved once, after every result has been updated.
					SessionHelper.SetObjectAsJson(En_Session.FlightResult.ToString(), AirResult);
				}
				// The selected result is handled on its own with the same steps, so it matches the
				// list only if both were in session.
				if (ResultModel != null)
				{
					decimal tfee = GrossFee;
					decimal NetPriceSum = 0;
					decimal totalBaggageAmtsum = 0;
					if (ResultModel.TotalBaggageAmt != 0)
					{
						totalBaggageAmtsum = ResultModel.TotalBaggageAmt;
					}
					decimal totalBaggageAmtCSum = 0;
					if (ResultModel.TotalCabinBaggageAmt != 0)
					{
						totalBaggageAmtCSum = ResultModel.TotalCabinBaggageAmt;
					}
					decimal ANVCPricesum = 0;
					if (ResultModel.ANVCPrice != 0)
					{
						ANVCPricesum = ResultModel.ANVCPrice;
					}
					decimal SeatsPricesum = 0;
					if (ResultModel.SeatsPrice != 0)
					{
						SeatsPricesum = ResultModel.SeatsPrice;
					}
					if (Opration == "+" || Opration == "-")
					{
						if (GrossFee > 0)
						{
							if (HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null)
							{
								tfee = GrossFee / currentexrate;
							}
						}
					}
					ResultModel.GrossTaxOpration = Opration;
					ResultModel.GrossTaxFee = tfee;
					if (UserGroup != null && UserGroup.InhouseAgent)
					{
						foreach (PriceInfo item in ResultModel.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CHD.ToString() || c.PaxType == En_PaxType.INF.ToString()))
						{
							item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
							item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
							item.ServiceFee = item.OrginalServiceFee;
							item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
							item.NetPrice = (item.TotalPrice + tfee) * item.PaxQty;
							item.SubAgentFee = tfee;
							NetPriceSum += item.NetPrice;
						}
						NetPriceSum = NetPriceSum + totalBaggageAmtsum + totalBaggageAmtCSum + SeatsPricesum + ANVCPricesum;
						ResultModel.NetPrice = NetPriceSum;
						ResultModel.GrossTaxFee = 0;
					}

					SessionHelper.SetObjectAsJson(En_Session.ResultModel.ToString(), ResultModel);
				}
				// "amount" is written only for in-house agents, while "grosstaxamount" is written
				// for every user. Empty input stores "" so that a value from an earlier call does
				// not remain.
				if (UserGroup != null && UserGroup.InhouseAgent)
				{
					if (!string.IsNullOrEmpty(txtdata))
					{
						HttpContext.Session.SetString("amount", txtdata);
					}
					else
					{
						HttpContext.Session.SetString("amount", "");
					}
				}
				if (!string.IsNullOrEmpty(txtdata))
				{
					HttpContext.Session.SetString("grosstaxamount", txtdata);
				}
				else
				{
					HttpContext.Session.SetString("grosstaxamount", "");
				}
			}
			catch (Exception ex)
			{
				// The error is logged and the partial still renders. Anything saved to session
				// before the failure stays, so the list can be updated while the selected result
				// is not.
				Log.Error($"Error in AddAgentFee2 AgentFee: {GrossFee} Opration: {Opration} and txtdata: {txtdata}", ex);
			}
			ViewBag.CardMasterList = CommonBL.GetCardDetails();
			return RenderPartialView("Travellers", "_TravellersPriseinfo", null);
		}
		/// <summary>
		/// Runs the same fee calculation as AddGrossTaxOnTravellers but renders the review partial,
		/// passing the selected result as its model.
		/// </summary>
		public ActionResult AddGrossTaxOnReview(decimal GrossFee, string Opration, string txtdata)
		{
			List<TalviNex.SabreWebservices.AirResult> AirResult = SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(En_Session.FlightResult.ToString());
			TalviNex.SabreWebservices.AirResult ResultModel = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.ResultModel.ToString());
			MELTAFEN.Models.UserGroup UserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.LoginUserGroup.ToString());
			try
			{
				decimal currentexrate = HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null
						? Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString())) : 1;
				if (AirResult != null)
				{
					foreach (TalviNex.SabreWebservices.AirResult data in AirResult)
					{
						decimal tfee = GrossFee;
						decimal NetPriceSum = 0;
						decimal totalBaggageAmtsum = 0;
						if (data.TotalBaggageAmt != 0)
						{
							totalBaggageAmtsum = data.TotalBaggageAmt;
						}
						decimal totalBaggageAmtCSum = 0;
						if (data.TotalCabinBaggageAmt != 0)
						{
							totalBaggageAmtCSum = data.TotalCabinBaggageAmt;
						}
						decimal ANVCPricesum = 0;
						if (data.ANVCPrice != 0)
						{
							ANVCPricesum = data.ANVCPrice;
						}
						decimal SeatsPricesum = 0;
						if (data.SeatsPrice != 0)
						{
							SeatsPricesum = data.SeatsPrice;
						}
						if (Opration == "+" || Opration == "-")
						{
							if (GrossFee > 0)
							{
								if (HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null)
								{
									tfee = GrossFee / currentexrate;
								}
							}
						}
						data.GrossTaxOpration = Opration;
						data.GrossTaxFee = tfee;
						if (UserGroup != null && UserGroup.InhouseAgent)
						{
							foreach (PriceInfo item in data.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CHD.ToString() || c.PaxType == En_PaxType.INF.ToString()))
							{
								item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
								item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
								item.ServiceFee = item.OrginalServiceFee;
								item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
								item.NetPrice = (item.TotalPrice + tfee) * item.PaxQty;
								item.SubAgentFee = tfee;
								NetPriceSum += item.NetPrice;
							}
							NetPriceSum = NetPriceSum + totalBaggageAmtsum + totalBaggageAmtCSum + SeatsPricesum + ANVCPricesum;
							data.NetPrice = NetPriceSum;
							data.GrossTaxFee = 0;
						}
					}
					SessionHelper.SetObjectAsJson(En_Session.FlightResult.ToString(), AirResult);
				}
				if (ResultModel != null)
				{
					decimal tfee = GrossFee;
					decimal NetPriceSum = 0;
					decimal totalBaggageAmtsum = 0;
					if (ResultModel.TotalBaggageAmt != 0)
					{
						totalBaggageAmtsum = ResultModel.TotalBaggageAmt;
					}
					decimal totalBaggageAmtCSum = 0;
					if (ResultModel.TotalCabinBaggageAmt != 0)
					{
						totalBaggageAmtCSum = ResultModel.TotalCabinBaggageAmt;
					}
					decimal ANVCPricesum = 0;
					if (ResultModel.ANVCPrice != 0)
					{
						ANVCPricesum = ResultModel.ANVCPrice;
					}
					decimal SeatsPricesum = 0;
					if (ResultModel.SeatsPrice != 0)
					{
						SeatsPricesum = ResultModel.SeatsPrice;
					}
					if (Opration == "+" || Opration == "-")
					{
						if (GrossFee > 0)
						{
							if (HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null)
							{
								tfee = GrossFee / currentexrate;
							}
						}
					}
					ResultModel.GrossTaxOpration = Opration;
					ResultModel.GrossTaxFee = tfee;
					if (UserGroup != null && UserGroup.InhouseAgent)
					{
						foreach (PriceInfo item in ResultModel.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CHD.ToString() || c.PaxType == En_PaxType.INF.ToString()))
						{
							item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
							item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
							item.ServiceFee = item.OrginalServiceFee;
							item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
							item.NetPrice = (item.TotalPrice + tfee) * item.PaxQty;
							item.SubAgentFee = tfee;
							NetPriceSum += item.NetPrice;
						}
						NetPriceSum = NetPriceSum + totalBaggageAmtsum + totalBaggageAmtCSum + SeatsPricesum + ANVCPricesum;
						ResultModel.NetPrice = NetPriceSum;
						ResultModel.GrossTaxFee = 0;
					}

					SessionHelper.SetObjectAsJson(En_Session.ResultModel.ToString(), ResultModel);
				}
				if (UserGroup != null && UserGroup.InhouseAgent)
				{
					if (!string.IsNullOrEmpty(txtdata))
					{
						HttpContext.Session.SetString("amount", txtdata);
					}
					else
					{
						HttpContext.Session.SetString("amount", "");
					}
				}
				if (!string.IsNullOrEmpty(txtdata))
				{
					HttpContext.Session.SetString("grosstaxamount", txtdata);
				}
				else
				{
					HttpContext.Session.SetString("grosstaxamount", "");
				}
			}
			catch (Exception ex)
			{
				Log.Error($"Error in AddAgentFee2 AgentFee: {GrossFee} Opration: {Opration} and txtdata: {txtdata}", ex);
			}
			// The model is the in-memory object changed above, or null when no selected result was
			// in session.
			return RenderPartialView("Reviews", "_AddAgentFee", ResultModel);
		}
		/// <summary>
		/// Applies the gross tax to the PNR price quotes as well as to the selected result, then
		/// renders the price quote list partial with a null model.
		/// </summary>
		public ActionResult AddGrossTaxOnRnT(decimal GrossFee, string Opration, string txtdata)
		{
			List<TalviNex.SabreWebservices.AirResult> AirResult = SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(En_Session.FlightResult.ToString());
			TalviNex.SabreWebservices.AirResult ResultModel = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(En_Session.ResultModel.ToString());
			MELTAFEN.Models.UserGroup UserGroup = SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(En_Session.LoginUserGroup.ToString());
			// The PNR info is read before the try, together with the other session objects.
			PNR_info PnrModel = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
			try
			{
				decimal currentexrate = HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null
						? Convert.ToDecimal(HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString())) : 1;
				// The PNR quotes are repriced only for in-house agents. For other users this block
				// only saves the PNR back unchanged.
				if (PnrModel != null)
				{
					decimal tfee = GrossFee;
					decimal NetPriceSum = 0;

					if (Opration == "+" || Opration == "-")
					{
						if (GrossFee > 0)
						{
							if (HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null)
								{
								tfee = GrossFee / currentexrate;
							}
						}
					}

					if (UserGroup != null && UserGroup.InhouseAgent)
					{
						// The quote rows use their own fields: Total is fare plus tax plus service
						// fee, and NetTotal is (Total + tfee) * PaxQty. With fare 100, tax 30,
						// service fee 14, tfee 20 and PaxQty 1, NetTotal is 164.
						foreach (PQ item in PnrModel.PQ_List.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CHD.ToString() || c.PaxType == En_PaxType.INF.ToString()))
						{
							item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
							item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
							item.ServiceFee = item.OrginalServiceFee;
							item.Total = item.Fare + item.Tax + item.ServiceFee;
							item.NetTotal = (item.Total + tfee) * item.PaxQty;
							item.SubAgentFee = tfee;
							NetPriceSum += item.NetTotal;
						}
						if (ResultModel != null)
						{
							ResultModel.NetPrice = NetPriceSum;
							ResultModel.GrossTaxFee = 0;
						}
					}
					SessionHelper.SetObjectAsJson(En_Session.PNR_Info.ToString(), PnrModel);
				}
				// The selected result is repriced here with the same steps as the other two
				// actions, including the baggage, seat and ANVC extras.
				if (ResultModel != null)
				{
					decimal tfee = GrossFee;
					decimal NetPriceSum = 0;
					decimal totalBaggageAmtsum = 0;
					if (ResultModel.TotalBaggageAmt != 0)
					{
						totalBaggageAmtsum = ResultModel.TotalBaggageAmt;
					}
					decimal totalBaggageAmtCSum = 0;
					if (ResultModel.TotalCabinBaggageAmt != 0)
					{
						totalBaggageAmtCSum = ResultModel.TotalCabinBaggageAmt;
					}
					decimal ANVCPricesum = 0;
					if (ResultModel.ANVCPrice != 0)
					{
						ANVCPricesum = ResultModel.ANVCPrice;
					}
					decimal SeatsPricesum = 0;
					if (ResultModel.SeatsPrice != 0)
					{
						SeatsPricesum = ResultModel.SeatsPrice;
					}
					if (Opration == "+" || Opration == "-")
					{
						if (GrossFee > 0)
						{
							if (HttpContextHelper.Current.Session.GetString(En_Session.exrate.ToString()) != null)
								{
								tfee = GrossFee / currentexrate;
							}
						}
					}
					ResultModel.GrossTaxOpration = Opration;
					ResultModel.GrossTaxFee = tfee;
					if (UserGroup != null && UserGroup.InhouseAgent)
					{
						foreach (PriceInfo item in ResultModel.PriceInfo.Where(c => c.PaxType == En_PaxType.ADT.ToString() || c.PaxType == En_PaxType.CHD.ToString() || c.PaxType == En_PaxType.INF.ToString()))
						{
							item.GrossServiceFee = item.OrginalGrossServiceFee + item.OfflinePaxBankCharge;
							item.OrginalServiceFee = item.OrginalGrossServiceFee + item.MarkupFee + item.OfflinePaxBankCharge - item.AutoDiscount;
							item.ServiceFee = item.OrginalServiceFee;
							item.TotalPrice = item.EquivPrice + item.TaxFee + item.ServiceFee;
							item.NetPrice = (item.TotalPrice + tfee) * item.PaxQty;
							item.SubAgentFee = tfee;
							NetPriceSum += item.NetPrice;
						}
						NetPriceSum = NetPriceSum + totalBaggageAmtsum + totalBaggageAmtCSum + SeatsPricesum + ANVCPricesum;
						ResultModel.NetPrice = NetPriceSum;
						ResultModel.GrossTaxFee = 0;
					}

					SessionHelper.SetObjectAsJson(En_Session.ResultModel.ToString(), ResultModel);
				}
				// The session keys are set in the same way as in the other two gross tax actions.
				if (UserGroup != null && UserGroup.InhouseAgent)
				{
					if (!string.IsNullOrEmpty(txtdata))
					{
						HttpContext.Session.SetString("amount", txtdata);
					}
					else
					{
						HttpContext.Session.SetString("amount", "");
					}
				}
				if (!string.IsNullOrEmpty(txtdata))
				{
					HttpContext.Session.SetString("grosstaxamount", txtdata);
				}
				else
				{
					HttpContext.Session.SetString("grosstaxamount", "");
				}
			}
			catch (Exception ex)
			{
				Log.Error($"Error in AddAgentFee2 AgentFee: {GrossFee} Opration: {Opration} and txtdata: {txtdata}", ex);
			}
			// The partial takes a null model, so the repriced quotes reach it only through the
			// session entries saved above.
			return RenderPartialView("PartialTicketing", "_LoadPQList", null);
		}

		/// <summary>
		/// Renders the airline list for the current results, along with the lowest and highest net
		/// price for a price filter.
		/// </summary>
		public ActionResult loadAirlines()
		{
			// A missing result list becomes an empty list, so the calls below never receive null.
			List<AirResult> AirResultList = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.FlightResult.ToString()) ?? new List<AirResult>();
			// DefaultIfEmpty makes both bounds 0 when there are no results, instead of Min and Max
			// throwing. Net prices of 250, 180 and 310 give a minimum of 180 and a maximum of 310.
			decimal minprice = AirResultList.Select(i => i.NetPrice).DefaultIfEmpty().Min();
			decimal maxprice = AirResultList.Select(i => i.NetPrice).DefaultIfEmpty().Max();

			ViewBag.MinPrice = minprice;
			ViewBag.MaxPrice = maxprice;
			return RenderPartialView("Result", "_ResultAirlineslisting", AirlinesBL.FetchAirlinesFromSearchResult(AirResultList));
		}
		/// <summary>
		/// Gets the results in the requested order from AirSearchBL.FetchSortingResult and renders
		/// them.
		/// </summary>
		public ActionResult Sorting(string SortOrder, string SortColum)
		{
			List<AirResult> AirResultSession = new List<AirResult>();
			AirResultSession = AirSearchBL.FetchSortingResult(SortOrder, SortColum);
			// Paging restarts at page 1 with empty filter arguments, so each sort shows the first
			// page of the newly ordered results.
			FlightResult_View_Model Model = AirSearchBL.ResultPaging(AirResultSession, 1, "", "");
			return RenderPartialView("Result", "_Results", Model);
		}
	}
}
