/*
 * Works out the amount sent to a payment gateway, records the gateway fee on the booking objects
 * held in the session, and can later take that fee back off. GetPGCalculatedAmt reads per-gateway
 * settings from ObbeMex.Shared. It then chooses a fixed test amount, a per-item sum over the
 * session trip basket, or the single passed amount, adds a percentage fee where portal settings
 * allow, and scales Migs amounts by a multiplier. RemovePGServiceFee subtracts the fee stored
 * under the same session keys. The two share state only through SessionHelper JSON entries, so
 * removal finds a fee only after calculation has written one.
 */
using System;
using MELTAFEN.Models;
using STPSessionHelper;
using TalviNex;

namespace VALDEDOR.Payment
{
	/// <summary>
	/// Has no fields; all the state the two methods share lives in the session entries read and
	/// written through SessionHelper.
	/// </summary>
	public class PGPaymentCalculation
	{
		/// <summary>
		/// Returns the figure handed to the gateway named by PG, which is matched against the
		/// gateway enum names as strings; PgServiceFee is a percentage and is divided by 100 below.
		/// The booking-side total with fee is kept separately in totalAmt or decTotalAmt and stored
		/// in session. The returned value and the stored PG_Amount can therefore differ by the Migs
		/// multiplier or a test amount. Any exception, such as a non-numeric setting rejected by
		/// Convert.ToInt32, is logged and yields 0.
		/// </summary>
		public static decimal GetPGCalculatedAmt(string PG, decimal amount, decimal PgServiceFee = 0,
			TalviNex.En_STP_Module stp_module = TalviNex.En_STP_Module.ALL)
		{
			decimal totalAmt = 0;
			decimal dblPG_ServiceFee = 0;
			try
			{
				totalAmt = amount;
				string mulAmt = "";
				var isTest = 0;
				// Stays 0 for gateways that never set it; it is only used in the Migs-only
				// multiplications, so that zero never reaches the result.
				int multiplyBy = 0;
				// Each gateway branch turns its IsTest setting into 0 or 1: a missing value counts
				// as 0, and any positive number is folded to 1 so the test-mode check below can
				// compare against exactly 1.
				if (TalviNex.En_PaymentGateWay.Migs.ToString() == PG)
				{
					mulAmt = ObbeMex.Shared.Value("Migs_AmountMultiplyBy");
					isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Migs_IsTest")) ? "0" : ObbeMex.Shared.Value("Migs_IsTest"));

					if (string.IsNullOrEmpty(mulAmt))
					{
						// With no Migs_AmountMultiplyBy setting the multiplier is 100, so a
						// gateway figure of 12.34 becomes 1234 at the end.
						mulAmt = "100";
					}
					multiplyBy = Convert.ToInt32(mulAmt);
					if (isTest > 0)
					{
						isTest = 1;
					}
				}
				else if (TalviNex.En_PaymentGateWay.CCAvenue.ToString() == PG)
				{
					mulAmt = ObbeMex.Shared.Value("CCAvenue_IsTest");
					isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("CCAvenue_IsTest")) ? "0" : ObbeMex.Shared.Value("CCAvenue_IsTest"));
					if (string.IsNullOrEmpty(mulAmt))
					{
						mulAmt = "100";
					}
					multiplyBy = Convert.ToInt32(mulAmt);
					if (isTest > 0)
					{
						isTest = 1;
					}
				}
				else if (TalviNex.En_PaymentGateWay.Telr.ToString() == PG)
				{
					isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Telr_IsTest")) ? "0" : ObbeMex.Shared.Value("Telr_IsTest"));
					if (isTest > 0)
					{
						isTest = 1;
					}
				}
				else if (TalviNex.En_PaymentGateWay.Tabby.ToString() == PG)
				{
					isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Telr_IsTest")) ? "0" : ObbeMex.Shared.Value("Telr_IsTest"));
					if (isTest > 0)
					{
						isTest = 1;
					}
				}
				else if (TalviNex.En_PaymentGateWay.PayFort.ToString() == PG)
				{
					isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Payfort_IsTest")) ? "0" : ObbeMex.Shared.Value("Payfort_IsTest"));
					if (isTest > 0)
					{
						isTest = 1;
					}
				}
				else if (TalviNex.En_PaymentGateWay.Magnati.ToString() == PG)
				{
					mulAmt = ObbeMex.Shared.Value("Magnati_IsTest");
					isTest = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Magnati_IsTest")) ? "0" : ObbeMex.Shared.Value("Magnati_IsTest"));
					if (string.IsNullOrEmpty(mulAmt))
					{
						mulAmt = "100";
					}
					multiplyBy = Convert.ToInt32(mulAmt);
					if (isTest > 0)
					{
						isTest = 1;
					}
				}
				{
					string.IsNullOrEmpty(ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString());
				}
				decimal dblPgServiceFee = 0;
				dblPgServiceFee = PgServiceFee;

				// When this setting is 1, a test gateway is still charged the real calculated
				// amount instead of the fixed test amount.
				var paymentGatewayTestIsPassCorrectAmount = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("PaymentGateway_TestIsPassCorrectAmount")) ? "0" : ObbeMex.Shared.Value("PaymentGateway_TestIsPassCorrectAmount"));
				// Read once up front; its IsTripBasket flag decides between the per-item loop and
				// the single-amount path.
				TalviNex.TripBasket.TripBasket TB = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.TripBasket.TripBasket>(TalviNex.En_Session.TripBasket.ToString());
				// In test mode the result is a fixed amount with no fee, no multiplier and no
				// session writes. For Migs it is 10 when DefaultCurrency is BHD and 100 otherwise;
				// for every other gateway it is 1.
				if (isTest == 1 && paymentGatewayTestIsPassCorrectAmount != 1)
				{
					if (TalviNex.En_PaymentGateWay.Migs.ToString() == PG)
					{
						totalAmt = (ObbeMex.Shared.Value("DefaultCurrency").ToString() == "BHD" ? 10 : 100);
					}
					else
					{
						totalAmt = 1;
					}
					amount = totalAmt;
				}
				else
				{
					if (TB != null && TB.IsTripBasket)
					{
						// The basket path ignores the passed amount and rebuilds it as the sum of
						// each item's gateway figure.
						amount = 0;
						totalAmt = 0;
						decimal decTotalAmt = 0;
						decimal decMulAmt = 0;
						// For each item, decTotalAmt is the booking-side figure stored in session
						// and decMulAmt is the figure added to the gateway total. Both start at
						// the item's NetPrice and are reset on each pass.
						foreach (var item in TB.ListTripBasketService)
						{
							decTotalAmt = 0;
							decMulAmt = 0;
							decTotalAmt = item.NetPrice;
							decMulAmt = item.NetPrice;
							// For flights the gateway figure comes from the session AirResult. It
							// is the NetPrice when Is_UCCF_Supported is false. Otherwise it is the
							// ServiceFee, when that fee is positive and the filed PNR info is
							// absent or not marked Is_Migs_Success_UCCF_Failed. In the remaining
							// cases the item's NetPrice stays.
							if (item.ServiceType == TalviNex.En_STP_Module.Flight.ToString())
							{
								var _Result = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.AirResult.ToString());

								if (!_Result.Is_UCCF_Supported)
								{
									decMulAmt = _Result.NetPrice;
								}
								else
								{
									if (_Result.ServiceFee > 0)
									{
										if (_Result.Air_PNR_FiledInfo == null || !_Result.Air_PNR_FiledInfo.Is_Migs_Success_UCCF_Failed)
										{
											decMulAmt = _Result.ServiceFee;
										}
									}

								}

							}
							// From here the booking figure follows the chosen gateway figure, so a
							// flight on the ServiceFee path stores only that fee as its base.
							decTotalAmt = decMulAmt;

							// This static flag is separate from the configured isTest. For Migs it
							// swaps only the gateway figure for 10 or 100, while decTotalAmt keeps
							// the real value that is stored in session.
							if (TalviNex.SabreStaticData.SABRE_LOGINDETAILS.Migs_IsTest != false)
							{
								if (PG == TalviNex.En_PaymentGateWay.Migs.ToString())
								{
									decMulAmt = (ObbeMex.Shared.Value("DefaultCurrency").ToString() == "BHD" ? 10 : 100);
								} 
							}



							#region Add PG Service Charge

							// The fee is added to an item only when the Air fee flag is on and the
							// current module resolves to Flight, whatever the item's own type. It
							// is computed separately on both figures. Example: a booking figure of
							// 200 with fee 2.5 gives 5, so decTotalAmt becomes 205; a gateway
							// figure of 100 becomes 102.5.
							if (dblPgServiceFee > 0 && VALDEDOR.PortalSettingsBL.PortalSettings_User("").Air_Is_PaymentFee_Apply)
							{
								if (VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Flight)
								{

									dblPG_ServiceFee = (decTotalAmt * dblPgServiceFee) / 100;
									dblPG_ServiceFee = Convert.ToDecimal(dblPG_ServiceFee);

									decTotalAmt = decTotalAmt + dblPG_ServiceFee;
									decimal pgServiceFee = (decMulAmt * dblPgServiceFee) / 100;
									pgServiceFee = Convert.ToDecimal(pgServiceFee);
									decMulAmt = decMulAmt + pgServiceFee;
								}
							}

							// Multiplied per item and after the fee, so the summed amount is
							// already in the Migs unit.
							if (TalviNex.En_PaymentGateWay.Migs.ToString() == PG)
							{
								decMulAmt = decMulAmt * multiplyBy;
							}

							#endregion

							// Each item writes the fee and its booking total into its own module's
							// session object and also puts the updated object on the in-memory
							// basket. Items of any other type change no session entry.
							if (item.ServiceType == TalviNex.En_STP_Module.Flight.ToString())
							{
								TalviNex.SabreWebservices.AirResult _Result = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.AirResult.ToString());
								_Result.PG_ServiceFee = dblPG_ServiceFee;
								_Result.NetPrice = _Result.NetPrice + dblPG_ServiceFee;
								_Result.PG_Amount = decTotalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.AirResult.ToString(), _Result);

								TB.TB_AirResult = _Result;
							}

							if (item.ServiceType == TalviNex.En_STP_Module.Insurance.ToString())
							{
								TalviNex.Insurance.Ins_Search_RQ _searchRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(TalviNex.En_Session.InsSearchRQ.ToString());
								_searchRQ.SelectedProduct.PG_ServiceFee = dblPG_ServiceFee;
								_searchRQ.SelectedProduct.NetPrice = _searchRQ.SelectedProduct.NetPrice + dblPG_ServiceFee;
								_searchRQ.SelectedProduct.PG_Amount = decTotalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.InsSearchRQ.ToString(), _searchRQ);

								TB.TB_Ins_Search_RQ = _searchRQ;
							}

							if (item.ServiceType == TalviNex.En_STP_Module.MeetGreet.ToString())
							{
								TalviNex.MeetGreet.MeetGreet_Search_RQ _searchRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(TalviNex.En_Session.ObjectMeetGreet_Search_RQ.ToString());
								_searchRQ.Selected_PG_ServiceFee = dblPG_ServiceFee;
								_searchRQ.Selected_NetTotal = _searchRQ.Selected_NetTotal + dblPG_ServiceFee;
								_searchRQ.PG_Amount = decTotalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.ObjectMeetGreet_Search_RQ.ToString(), _searchRQ);

								TB.TB_MeetGreet_Search_RQ = _searchRQ;
							}

							if (item.ServiceType == TalviNex.En_STP_Module.Hotel.ToString())
							{
								TalviNex.Hotel.Hotel_Search_RQ _searchRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(TalviNex.En_Session.hotelSearch.ToString());
								_searchRQ.Selected_PG_ServiceFee = dblPG_ServiceFee;
								_searchRQ.Selected_TotalAmount = _searchRQ.Selected_TotalAmount + dblPG_ServiceFee;
								_searchRQ.PG_Amount = decTotalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.hotelSearch.ToString(), _searchRQ);

								TB.TB_Hotel_Search_RQ = _searchRQ;
							}


							// Reset so that a fee computed for one item is not written into the
							// next item's session object when that item gets no fee.
							dblPG_ServiceFee = 0;

							// Only the gateway figure is summed; the booking totals are kept only
							// in the session objects.
							amount = amount + decMulAmt;
						}
					}
					else
					{
						// On the single-amount path the static Migs test flag likewise replaces
						// only amount, leaving totalAmt at the real value for the session write.
						if (TalviNex.SabreStaticData.SABRE_LOGINDETAILS.Migs_IsTest != false)
						{
							if (PG == TalviNex.En_PaymentGateWay.Migs.ToString())
							{
								amount = (ObbeMex.Shared.Value("DefaultCurrency").ToString() == "BHD" ? 10 : 100);
							}
						}
						#region Add PG Service Charge

						// Fee handling needs a positive percentage. Each module then has its own
						// portal flag, checked against the module that GetCurrentModule returns
						// for stp_module.
						if (dblPgServiceFee > 0)
						{
							MELTAFEN.Models.vw_PortalSettings _PortalSetting = VALDEDOR.PortalSettingsBL.PortalSettings_User("");
							if ((_PortalSetting.Air_Is_PaymentFee_Apply && VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Flight)
								|| (_PortalSetting.Hotel_Is_PaymentFee_Apply && VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Hotel)
								|| (_PortalSetting.Ins_Is_PaymentFee_Apply && VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Insurance)
								|| (_PortalSetting.MNG_Is_PaymentFee_Apply && VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.MeetGreet)
							   )
							{

								// Example: totalAmt 50.5 with fee 2 gives 1.01, so totalAmt
								// becomes 51.51. amount gets its own 2 percent, and for Migs the
								// multiplier of 100 later turns 51.51 into 5151.
								dblPG_ServiceFee = (totalAmt * dblPgServiceFee) / 100;
								dblPG_ServiceFee = Convert.ToDecimal(dblPG_ServiceFee);

								totalAmt = totalAmt + dblPG_ServiceFee;
								decimal pgAmount = (amount * dblPgServiceFee) / 100;
								pgAmount = Convert.ToDecimal(pgAmount);

								amount = amount + pgAmount;
							}

							// These writes run whenever a positive percentage was passed, even if
							// the portal flag for the module is off. In that case PG_ServiceFee is
							// stored as 0 and PG_Amount as the unchanged total.
							if (VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Flight)
							{
								TalviNex.SabreWebservices.AirResult _Result = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.AirResult.ToString());
								_Result.PG_ServiceFee = dblPG_ServiceFee;
								_Result.NetPrice = _Result.NetPrice + dblPG_ServiceFee;
								_Result.PG_Amount = totalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.AirResult.ToString(), _Result);
							}

							if (VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Insurance)
							{
								TalviNex.Insurance.Ins_Search_RQ _searchRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(TalviNex.En_Session.InsSearchRQ.ToString());
								_searchRQ.SelectedProduct.PG_ServiceFee = dblPG_ServiceFee;
								_searchRQ.SelectedProduct.NetPrice = _searchRQ.SelectedProduct.NetPrice + dblPG_ServiceFee;
								_searchRQ.SelectedProduct.PG_Amount = totalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.InsSearchRQ.ToString(), _searchRQ);
							}

							if (VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.Hotel)
							{
								TalviNex.Hotel.Hotel_Search_RQ _searchRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(TalviNex.En_Session.hotelSearch.ToString());
								_searchRQ.Selected_PG_ServiceFee = dblPG_ServiceFee;
								_searchRQ.Selected_NetTotal = _searchRQ.Selected_NetTotal + dblPG_ServiceFee;
								_searchRQ.PG_Amount = totalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.hotelSearch.ToString(), _searchRQ);
							}

							if (VALDEDOR.CommonBL.GetCurrentModule(stp_module) == TalviNex.En_STP_Module.MeetGreet)
							{
								TalviNex.MeetGreet.MeetGreet_Search_RQ _searchRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(TalviNex.En_Session.ObjectMeetGreet_Search_RQ.ToString());
								_searchRQ.Selected_PG_ServiceFee = dblPG_ServiceFee;
								_searchRQ.Selected_NetTotal = _searchRQ.Selected_NetTotal + dblPG_ServiceFee;
								_searchRQ.PG_Amount = totalAmt;
								STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.ObjectMeetGreet_Search_RQ.ToString(), _searchRQ);
							}

						}

						// The Migs multiplier is applied after the fee block, so any fee is scaled too.
						if (TalviNex.En_PaymentGateWay.Migs.ToString() == PG)
						{
							amount = amount * multiplyBy;
						}

						#endregion

					}
				}
				// Returns the gateway-side figure, not totalAmt; on the trip basket path this is
				// the sum over all items.
				return amount;
			}
			catch (Exception ex)
			{
				// Any failure while reading settings or reading and writing session objects ends
				// here, and callers get 0.
				ZentaVik.Log.Error("Error in GetPGCalcute PG " + PG + " amount " + amount, ex);
				return 0;
			}
		}

		/// <summary>
		/// A declined payment's fee taken back off the module's booking, where GetPGCalculatedAmt
		/// put it (flight AirResult, insurance InsSearchRQ, hotel hotelSearch, meet and greet
		/// ObjectMeetGreet_Search_RQ, visa Visa_Search_RQ), when the portal applies a payment fee.
		/// The fee is then 0, so the booking carries it once at most.
		/// </summary>
		public static void RemovePGServiceFee(TalviNex.En_STP_Module stp_module)
		{
			try
			{
				// Fee removal is gated by the portal settings. If none of the four module flags is
				// on, nothing is changed, including for Visa, which has no flag of its own in this
				// check.
				vw_PortalSettings PortalSettings = PortalSettingsBL.PortalSettings_User("");
				if (PortalSettings.Air_Is_PaymentFee_Apply || PortalSettings.Hotel_Is_PaymentFee_Apply || PortalSettings.Ins_Is_PaymentFee_Apply || PortalSettings.MNG_Is_PaymentFee_Apply)
				{
					if(CommonBL.GetCurrentModule(stp_module) == En_STP_Module.Flight)
					{
						En_Session SessionName = En_Session.AirResult;
						TalviNex.SabreWebservices.AirResult AirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(SessionName.ToString());
						// For flights, PG_Amount is reset to the reduced NetPrice, so NetPrice 205
						// with fee 5 gives 200 for both. The other modules instead subtract the
						// fee from their stored PG_Amount.
						AirResult.NetPrice = AirResult.NetPrice- AirResult.PG_ServiceFee;
						AirResult.PG_Amount = AirResult.NetPrice;
						AirResult.PG_ServiceFee = 0;
						SessionName = En_Session.AirResult;
						SessionHelper.SetObjectAsJson(SessionName.ToString(), AirResult);

					}
					if (CommonBL.GetCurrentModule(stp_module) == En_STP_Module.Insurance)
					{
						En_Session SessionName = En_Session.InsSearchRQ;
						TalviNex.Insurance.Ins_Search_RQ Ins_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(SessionName.ToString());
						Ins_Search_RQ.SelectedProduct.NetPrice = Ins_Search_RQ.SelectedProduct.NetPrice - Ins_Search_RQ.SelectedProduct.PG_ServiceFee;
						Ins_Search_RQ.SelectedProduct.PG_Amount = Ins_Search_RQ.SelectedProduct.PG_Amount- Ins_Search_RQ.SelectedProduct.PG_ServiceFee;
						Ins_Search_RQ.SelectedProduct.PG_ServiceFee = 0;
						SessionName = En_Session.InsSearchRQ;
						SessionHelper.SetObjectAsJson(SessionName.ToString(), Ins_Search_RQ);
					}
					if (CommonBL.GetCurrentModule(stp_module) == En_STP_Module.Hotel)
					{
						En_Session SessionName = En_Session.hotelSearch;
						TalviNex.Hotel.Hotel_Search_RQ Hotel_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(SessionName.ToString());
						Hotel_Search_RQ.Selected_NetTotal = Hotel_Search_RQ.Selected_NetTotal - Hotel_Search_RQ.Selected_PG_ServiceFee;
						Hotel_Search_RQ.PG_Amount = Hotel_Search_RQ.PG_Amount- Hotel_Search_RQ.Selected_PG_ServiceFee;
						Hotel_Search_RQ.Selected_PG_ServiceFee = 0;
						SessionName = En_Session.hotelSearch;
						SessionHelper.SetObjectAsJson(SessionName.ToString(), Hotel_Search_RQ);
					}
					if (CommonBL.GetCurrentModule(stp_module) == En_STP_Module.MeetGreet)
					{
						En_Session SessionName = En_Session.ObjectMeetGreet_Search_RQ;
						TalviNex.MeetGreet.MeetGreet_Search_RQ MeetGreet_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.MeetGreet.MeetGreet_Search_RQ>(SessionName.ToString());
						MeetGreet_Search_RQ.Selected_NetTotal = MeetGreet_Search_RQ.Selected_NetTotal - MeetGreet_Search_RQ.Selected_PG_ServiceFee;
						MeetGreet_Search_RQ.PG_Amount = MeetGreet_Search_RQ.PG_Amount - MeetGreet_Search_RQ.Selected_PG_ServiceFee;
						MeetGreet_Search_RQ.Selected_PG_ServiceFee = 0;
						SessionName = En_Session.ObjectMeetGreet_Search_RQ;
						SessionHelper.SetObjectAsJson(SessionName.ToString(), MeetGreet_Search_RQ);
					}
					if (CommonBL.GetCurrentModule(stp_module) == En_STP_Module.Visa)
					{
						En_Session SessionName = En_Session.Visa_Search_RQ;
						TalviNex.Visa.Visa_Search_RQ Visa_Search_RQ = SessionHelper.GetObjectFromJson<TalviNex.Visa.Visa_Search_RQ>(SessionName.ToString());
						Visa_Search_RQ.NetPrice = Visa_Search_RQ.NetPrice - Visa_Search_RQ.Selected_PG_ServiceFee;
						Visa_Search_RQ.PG_Amount = Visa_Search_RQ.PG_Amount - Visa_Search_RQ.Selected_PG_ServiceFee;
						Visa_Search_RQ.Selected_PG_ServiceFee = 0;
						SessionName = En_Session.Visa_Search_RQ;
						SessionHelper.SetObjectAsJson(SessionName.ToString(), Visa_Search_RQ);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so the caller is not told whether the fee was
				// removed.
				ZentaVik.Log.Error("Error in RemovePGServiceFee " + stp_module, ex);
			}
		}
	}
}
