/*
 * Builds the travel-policy message for a search from the corporate and sub-agency ids in the
 * session. When the matching B2C or B2B limit setting is on, it first reads the newest customer
 * search-limit record. If that record is not active, it calls the policy stored procedure and
 * stores parts of its first row in the session: counts, the availability list, VAT details and a
 * restricted supplier code. Exceptions are logged, and the message built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalviNex;
using STPSessionHelper;
using ZentaVik;

using MELTAFEN.Data;
using TalviNex.Model;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR
{
	public static partial class CommonFilterRuleBL
	{
		public static int GroupStId
		{
			get;
			set;
		}

		/// <summary>
		/// The result is the policy or limit message, with " msgDet" and further detail text
		/// appended when there is any.
		/// </summary>
		public static string GetPolicyRuleMsg(int UserId, int SearchId, string Service)
		{
			// Clearing the availability list first means no list from an earlier call is left
			// behind when this call stores none.
			HttpContextHelper.Current.Session.Remove(En_Session.Availability.ToString());
			string resultMessage = string.Empty;
			string containsMesasage = string.Empty;
			string CurrencyCode = string.Empty;
			try
			{
				STPEntities dbentityLORRADEX = new STPEntities();
				int CorportId = 0;
				if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
				{
					CorportId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
				}

				int SubAgencyId = 0;
				if (HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()) != null)
				{
					SubAgencyId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
				}

				// With a positive sub-agency id, the procedure is called with user id 0.
				if (SubAgencyId.ToString() != null && SubAgencyId > 0)
				{
					UserId = 0;
				}

				// A missing or empty setting counts as 0. Only the value 1 turns the limit check
				// on, and a non-numeric value throws into the catch.
				int Is_B2CLimitGoverned = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_CustomerSeachLimitExceeded_Active")) ? "0" : ObbeMex.Shared.Value("B2C_CustomerSeachLimitExceeded_Active"));
				int Is_B2BLimitGoverned = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_CustomerSeachLimitExceeded_Active")) ? "0" : ObbeMex.Shared.Value("B2B_CustomerSeachLimitExceeded_Active"));
				bool isActive = false;
				string ObjService = "";
				// Only the limit-table lookup uses "MnG" for "MeetGreet". The stored procedure
				// still receives the original Service.
				if (Service != "MeetGreet")
				{
					ObjService = Service;
				}
				else
				{
					ObjService = "MnG";
				}


				// Both ids at zero means a B2C session. Any non-zero id takes the B2B branch.
				if (CorportId == 0 && SubAgencyId == 0)//B2C
				{

					if (Is_B2CLimitGoverned == 1)
					{
						using (var context = new MELTAFEN.Data.STPEntities())
						{
							// Only the newest record by CreatedOn counts, so an older active
							// record is ignored once a newer inactive one exists.
							var objmsgdel = context.CustomerLimitExceeded.Where(c => c.CorporateId == CorportId && c.SubAgencyId == SubAgencyId && c.ServiceType == ObjService).OrderByDescending(c => c.CreatedOn).AsNoTracking().FirstOrDefault();
							if (objmsgdel != null)
							{
								isActive = objmsgdel.IsActive;
								containsMesasage = objmsgdel.Message + " msgDet";
								containsMesasage = containsMesasage + Resources.GetResourceString("Common.CustomerSeachLimitExceeded");
							}
						}
					}
				}
				else//B2B
				{
					if (Is_B2BLimitGoverned == 1)
					{
						using (var context = new MELTAFEN.Data.STPEntities())
						{
							var objmsgdel = context.CustomerLimitExceeded.Where(c => c.CorporateId == CorportId && c.SubAgencyId == SubAgencyId && c.ServiceType == ObjService).OrderByDescending(c => c.CreatedOn).AsNoTracking().FirstOrDefault();
							if (objmsgdel != null)
							{
								isActive = objmsgdel.IsActive;
								containsMesasage = objmsgdel.Message + " msgDet";
								containsMesasage = containsMesasage + Resources.GetResourceString("Common.CustomerSeachLimitExceeded");
							}
						}
					}
				}
				// An active limit record skips the policy procedure entirely, so VAT and supplier
				// session values from earlier calls stay as they were.
				if (isActive)
				{
					resultMessage = string.Empty;
					resultMessage = containsMesasage;
				}
				else
				{
					#region Fetch Currency from Session

					if (HttpContextHelper.Current.Session.GetString(En_Session.DefaultCurrencyCode.ToString()) != null)
					{
						CurrencyCode = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.DefaultCurrencyCode.ToString()));
					}
					#endregion

					// .Result blocks the calling thread until the procedure finishes.
					var dbResultSet1 = new RENLERIXContext().Procedures.usp_GetTravelPolicyCheckList_ByCorporateAsync(CorportId, SubAgencyId, UserId, SearchId, Service, CurrencyCode).Result.ToList();

					if (dbResultSet1.FirstOrDefault() != null)
					{

						HttpContextHelper.Current.Session.SetString(En_Session.ManipulatedCount.ToString(), dbResultSet1.FirstOrDefault().ManipulatedCount.ToString());
						HttpContextHelper.Current.Session.SetString(En_Session.UnManipulatedCount.ToString(), dbResultSet1.FirstOrDefault().UnManipulatedCount.ToString());
					}



					// The list is cached for later steps only when the first row carries a real
					// policy attribute.
					if (dbResultSet1.Select(p => p.Attribute).FirstOrDefault().ToString() != "No Policy" && dbResultSet1.Select(p => p.Attribute).FirstOrDefault().ToString() != "MessagingDetail")
					{
						STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.Availability.ToString(), dbResultSet1);
					}

					if (string.IsNullOrEmpty(dbResultSet1.Select(p => p.PolicyReturnMessage).FirstOrDefault()))
					{
						resultMessage = "";
					}
					else
					{
						resultMessage = dbResultSet1.Select(p => p.PolicyReturnMessage).FirstOrDefault();
					}

					// This uses the same " msgDet" separator as the limit message above.
					if (!string.IsNullOrEmpty(dbResultSet1.Select(p => p.MessagingDetail).FirstOrDefault()))
					{
						resultMessage = resultMessage + " msgDet" + dbResultSet1.Select(p => p.MessagingDetail).FirstOrDefault();
					}

					if (!string.IsNullOrEmpty(dbResultSet1.Select(p => p.VATDetail).FirstOrDefault()))
					{
						string[] strArr = new string[3];
						// VATDetail has the form "flag|code|rate". For example, "1|5|20.00" gives
						// IsVatActive true, VatCode 5 and VatRate 20.00. With fewer than three
						// parts, the code throws into the catch and the supplier step is skipped.
						strArr = dbResultSet1.Select(p => p.VATDetail).FirstOrDefault().Split('|');
						VATDetail objVatDetail = new VATDetail();
						objVatDetail.IsVatActive = strArr[0] == "1";
						objVatDetail.VatCode = Convert.ToInt32(strArr[1]);
						objVatDetail.VatRate = Convert.ToDecimal(strArr[2]);
						SessionHelper.SetObjectAsJson(En_Session.SetPolicyVATDetail.ToString(), objVatDetail);
					}

					//Supplier restriction check.
					if (!string.IsNullOrEmpty(dbResultSet1.Select(p => p.RestrictedSupplier).FirstOrDefault()))
					{
						string suppliercode = dbResultSet1.Select(p => p.RestrictedSupplier).FirstOrDefault();

						HttpContextHelper.Current.Session.SetString(En_Session.PolChkSuppCode.ToString(), suppliercode);

					}
					else
					{
						// The supplier code is removed so that a restriction from a previous
						// search does not carry over.
						HttpContextHelper.Current.Session.Remove(En_Session.PolChkSuppCode.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				// After logging, the method returns whatever resultMessage held when the exception
				// occurred, often an empty string.
				Log.Error("Error in CommonFilterRuleBL.GetPolicyRuleMsg ", ex);
			}
			return resultMessage;
		}
	}
}
