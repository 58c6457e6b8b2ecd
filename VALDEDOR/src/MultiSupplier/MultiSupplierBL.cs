/*
 * Static data-access helpers for the multi-supplier master table and its credential rows. Each
 * method opens its own short-lived STPEntities context and disposes it before returning, so calls
 * share no state and any returned entities are detached. Reads mostly filter on IsActive, and
 * where `?? false` is used a null flag counts as inactive. Writes go either through tracked
 * entities and SaveChanges or through SQL text passed to ExecuteStoreCommand. Creating a supplier
 * through SaveOrUpdateMultiSupplier saves first so the generated id exists, then
 * SaveSupplierCredentials copies matching config keys into the credential table under that id;
 * deletion removes those credential rows together with the master row.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Linq;
using System;
using TalviNex;
using Microsoft.AspNetCore.Mvc;
using System.Data;
using System.Data.SqlClient;
using System.Runtime;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.MultiSupplier
{
    // Repository to handle database operations for MultiSupplierMaster
    public class MultiSupplierBL
    {
        /// <summary>
        /// Returns every row whose IsActive is exactly true, loaded without change tracking; rows
        /// whose flag is false or null are left out.
        /// </summary>
        public static List<MultiSupplierMaster> fetchlstmultisupplier()
        {
            using (var 
                context = new STPEntities())
            {
                if (context.MultiSupplierMaster.AsNoTracking().Where(p => p.IsActive == true) != null)
                {
                    return context.MultiSupplierMaster.AsNoTracking().Where(p => p.IsActive == true).ToList();
                }
                return null;
            }
        }
        public static void deletemultisupplierbydata()
        {
            using (var context = new STPEntities())
            {
                // Removes PricebyDate rows whose DeptDate is before today. The current local date
                // is formatted as a year-month-day literal with no time part, so rows dated today
                // are kept and only earlier days go.
                string query = "DELETE FROM PricebyDate WHERE DeptDate < '" + DateTime.Now.ToString("yyyy-MM-dd") + "' ";
                context.ExecuteStoreCommand(query);
                context.SaveChanges();
            }

        }
        /// <summary>
        /// Builds the paging payload for a grid. The whole table is loaded into memory with ToList,
        /// then the in-memory query and the grid settings go to GridCommonSettings, which returns
        /// the rows for the requested page and reports a count through its out parameter.
        /// </summary>
        public static JsonResult FetchMultiSupplierMaster(GridSettings grid)
        {
            using (STPEntities
                context = new STPEntities())
            {

                int PageCount;
                var List = context.MultiSupplierMaster.ToList().AsQueryable().GridCommonSettings(grid, out PageCount).ToArray();



                var JsonData = new
                {
                    total = (int)Math.Ceiling((double)PageCount / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = PageCount,
                    rows = (from MultiSupplier in List
                            select new
                            {
                                id = MultiSupplier.id,
                                OriginalSupplier = MultiSupplier.OriginalSupplier,
                                DisplaySupplierName = MultiSupplier.DisplaySupplierName,
                                BackOfficeId = MultiSupplier.BackOfficeId,
                                BackofficeType = MultiSupplier.BackofficeType,
                                IsActive = MultiSupplier.IsActive,
                            }).ToArray()
                };
                return new JsonResult(JsonData);
            }
        }
        /// <summary>
        /// Returns the row with the given id, or null when none exists.
        /// </summary>
        public static MultiSupplierMaster GetMultiSupplierById(int id)
        {
            using (var 
                context = new STPEntities())
            {
                return context.MultiSupplierMaster.FirstOrDefault(m => m.id == id);
            }
        }

        /// <summary>
        /// Same lookup as GetMultiSupplierById, written as Where followed by FirstOrDefault; null
        /// when no row matches.
        /// </summary>
        public static MultiSupplierMaster fetchmultisupplierid(int ID)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.MultiSupplierMaster.Where(p => p.id == ID).FirstOrDefault();
            }
        }

        public static void DeleteMultiSupplierMaster(int id)
        {
            using (var 
                context = new STPEntities())
            {
                // Credential rows carrying this supplier id are queued for removal first. They are
                // removed even when the master row itself is not found.
                var credentials = context.MultiSupplierCredentialMaster.Where(c => c.MultiSupplierId == id).ToList();
                if (credentials.Any())
                {
                    context.MultiSupplierCredentialMaster.RemoveRange(credentials);
                }

                // A missing id is not an error: only the credential removals, if any, are saved.
                var multiSupplier = context.MultiSupplierMaster.FirstOrDefault(x => x.id == id);
                if (multiSupplier != null)
                {
                    context.MultiSupplierMaster.Remove(multiSupplier);
                }

                // One SaveChanges commits the credential removals and the master removal together.
                context.SaveChanges();
            }
        }

        public static void ChangeMultiSupplierActivation(bool Status, int ID)
        {
            using (var 
                context = new STPEntities())
            {
                // Status picks the literal written into IsActive: true writes 1, false writes 0.
                // The id is appended as its integer text, so ID 7 ends the statement with "where
                // ID = 7".
                if (Status)
                {
                    string sql = "Update MultiSupplierMaster Set IsActive = 1 where ID = " + ID.ToString() + "";
                    // The update is sent as SQL text through ExecuteStoreCommand, not through a
                    // tracked entity.
                    context.ExecuteStoreCommand(sql);
                }
                else
                {
                    string sql = "Update MultiSupplierMaster Set IsActive = 0 where ID = " + ID.ToString() + " ";
                    context.ExecuteStoreCommand(sql);

                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Copies the five editable fields from the passed object onto the stored row with the same
        /// id and saves; the id itself is never changed. Returns "Success", or a not-found message
        /// when no row has that id, in which case nothing is written.
        /// </summary>
        public static string UpdateMultiSupplier(MultiSupplierMaster multiSupplier)
        {
            using (var 
                context = new STPEntities())
            {
                var existingMultiSupplier = context.MultiSupplierMaster.FirstOrDefault(x => x.id == multiSupplier.id);

                if (existingMultiSupplier != null)
                {
                    context.MultiSupplierMaster.Attach(existingMultiSupplier);
                    existingMultiSupplier.OriginalSupplier = multiSupplier.OriginalSupplier;
                    existingMultiSupplier.DisplaySupplierName = multiSupplier.DisplaySupplierName;
                    existingMultiSupplier.BackOfficeId = multiSupplier.BackOfficeId;
                    existingMultiSupplier.BackofficeType = multiSupplier.BackofficeType;
                    // IsActive is copied as is, so a null on the input stores null, whereas
                    // InsertMultiSupplier turns null into false.
                    existingMultiSupplier.IsActive = multiSupplier.IsActive;
                    context.SaveChanges();
                    return "Success";
                }
                else
                {
                    return "MultiSupplier record not found";
                }
            }
        }

        /// <summary>
        /// Adds a new row built from the five editable fields. Any id on the input is ignored so
        /// the database assigns one, and a null IsActive becomes false. Unlike
        /// SaveOrUpdateMultiSupplier, it creates no credential rows and does not return the new id.
        /// </summary>
        public static string InsertMultiSupplier(MultiSupplierMaster multiSupplier)
        {
            using (var 
                context = new STPEntities())
            {
                var newMultiSupplier = new MultiSupplierMaster
                {
                    OriginalSupplier = multiSupplier.OriginalSupplier,
                    DisplaySupplierName = multiSupplier.DisplaySupplierName,
                    BackOfficeId = multiSupplier.BackOfficeId,
                    BackofficeType = multiSupplier.BackofficeType,
                    IsActive = multiSupplier.IsActive ?? false
                };

                context.MultiSupplierMaster.Add(newMultiSupplier);
                context.SaveChanges();
                return "Success";
            }
        }

        /// <summary>
        /// Seeds the credential table for one supplier from vw_Config. The supplier's trimmed
        /// OriginalSupplier name is compared, ignoring case, against a fixed set of names, and the
        /// matching branch lists the config keys whose KeyName and Description are copied.
        /// </summary>
        public static void SaveSupplierCredentials(int multiSupplierId)
        {

            using (var 
                context = new STPEntities())
            {

                MultiSupplierMaster dr = context.MultiSupplierMaster.FirstOrDefault(x => x.id == multiSupplierId);
                // Unknown id: nothing is read from vw_Config and nothing is written.
                if (dr == null)
                    return;
                // Trimming lets stored names with surrounding spaces still match; a null
                // OriginalSupplier would throw here.
                string OriginalSupplier = dr.OriginalSupplier.Trim();

                // Stays null when no branch matches, which leaves the final SaveChanges with
                // nothing to insert.
                List<object> myList = null;
                //Travelport
                if (string.Equals(OriginalSupplier, "TravelPort", StringComparison.OrdinalIgnoreCase))
                {
                    List<string> TPConfigs = new List<string>();
                    TPConfigs.Add("TravelPort_UserName");
                    TPConfigs.Add("TravelPort_Password");
                    TPConfigs.Add("TravelPort_BranchCode");
                    TPConfigs.Add("TravelPort_Air_PseudoCityCode");
                    TPConfigs.Add("TravelPort_Currency");
                    TPConfigs.Add("TravelPort_CityCode");
                    TPConfigs.Add("TravelPort_AutoPreferairline");
                    TPConfigs.Add("TravelPort_RULA");
                    // Each branch fetches only KeyName and Description for the keys in its list.
                    // Keys missing from vw_Config are simply absent, so the credential set can be
                    // smaller than the list.
                    myList = context.vw_Config.Where(c => TPConfigs.Contains(c.KeyName))
                                   .Select(c => new { c.KeyName, c.Description })
                                   .ToList<object>();
                }

                // The branches are separate if statements rather than else-if, so if more than one
                // name matched, the later branch's result would replace the earlier one.
                if (string.Equals(OriginalSupplier, "Indigo", StringComparison.OrdinalIgnoreCase))
                {
                    List<string> IndigoConfigs = new List<string>();
                    IndigoConfigs.Add("Indigo_AccountNumber");
                    IndigoConfigs.Add("Indigo_AgentName");
                    IndigoConfigs.Add("Indigo_CurrencyCode");
                    IndigoConfigs.Add("Indigo_DomainCode");
                    IndigoConfigs.Add("Indigo_Password");
                    IndigoConfigs.Add("Indigo_Retail_FareType");
                    IndigoConfigs.Add("Indigo_Retail_ProductClass");
                    IndigoConfigs.Add("Indigo_StateCode");
                    IndigoConfigs.Add("Indigo_URL");
                    IndigoConfigs.Add("Indigo_Version");
                    IndigoConfigs.Add("Indigo_VersionMessage");
                    IndigoConfigs.Add("Indigo_IsBSPPaymentIsActive");
                    myList = context.vw_Config.Where(c => IndigoConfigs.Contains(c.KeyName))
                                  .Select(c => new { c.KeyName, c.Description })
                                  .ToList<object>();
                }

                //SalamAir
                if (string.Equals(OriginalSupplier, "SalamAir", StringComparison.OrdinalIgnoreCase))
                {
                    List<string> SalamAirConfigs = new List<string>();
                    SalamAirConfigs.Add("SalamAir_Friendly_Baggage");
                    SalamAirConfigs.Add("SalamAir_FriendlyPlus_Baggage");
                    SalamAirConfigs.Add("SalamAir_Currency");
                    SalamAirConfigs.Add("SalamAir_FriendlyValue_Baggage");
                    SalamAirConfigs.Add("SalamAir_FulfillmentURL");
                    SalamAirConfigs.Add("SalamAir_LogonID");
                    SalamAirConfigs.Add("SalamAir_Password");
                    SalamAirConfigs.Add("SalamAir_Password");
                    SalamAirConfigs.Add("SalamAir_ReservationURL");
                    SalamAirConfigs.Add("SalamAir_SecurityURL");
                    SalamAirConfigs.Add("SalamAir_TA_Password");
                    SalamAirConfigs.Add("SalamAir_TA_Username");
                    SalamAirConfigs.Add("SalamAir_TravelAgentURL");
                    SalamAirConfigs.Add("SalamAir_URL");
                    SalamAirConfigs.Add("SalamAir_PricingURL");
                    myList = context.vw_Config.Where(c => SalamAirConfigs.Contains(c.KeyName))
                                  .Select(c => new { c.KeyName, c.Description })
                                  .ToList<object>();
                }
                //KPlus
                if (string.Equals(OriginalSupplier, "Kplus", StringComparison.OrdinalIgnoreCase))
                {
                    List<string> KplusConfigs = new List<string>();
                    KplusConfigs.Add("Kplus_NotificationEmail");
                    KplusConfigs.Add("Kplus_CityCode");
                    KplusConfigs.Add("Kplus_LoginURL");
                    KplusConfigs.Add("Kplus_CurrencyCode");
                    KplusConfigs.Add("Kplus_ChannelPassword");
                    KplusConfigs.Add("Kplus_ChannelCode");
                    myList = context.vw_Config.Where(c => KplusConfigs.Contains(c.KeyName))
                                  .Select(c => new { c.KeyName, c.Description })
                                  .ToList<object>();
                }


                // Here the name to match comes from the En_Provider member's ToString, which gives
                // the member name, rather than from a string literal.
                if (string.Equals(OriginalSupplier, En_Provider.AA.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    List<string> AAAirConfigs = new List<string>();
                    AAAirConfigs.Add("AA_OneAPI_UserName");
                    AAAirConfigs.Add("AA_OneAPI_Password");
                    AAAirConfigs.Add("AA_OneAPI_AgentCode");
                    AAAirConfigs.Add("AA_OneAPI_CurrencyCode");
                    AAAirConfigs.Add("AA_UserID");
                    AAAirConfigs.Add("AA_Password");
                    AAAirConfigs.Add("AA_AgentCode");
                    AAAirConfigs.Add("AA_CurrencyCode");
                    AAAirConfigs.Add("AA_CompanyNameCode");
                    AAAirConfigs.Add("AA_OneAPI_Station");
                    AAAirConfigs.Add("AA_OneAPI_Country");
                    AAAirConfigs.Add("AA_OneAPI_UserNameHeader");
                    AAAirConfigs.Add("AA_OneAPI_AgentCodeHeader");
                    myList = context.vw_Config.Where(c => AAAirConfigs.Contains(c.KeyName))
                                  .Select(c => new { c.KeyName, c.Description })
                                  .ToList<object>();
                }

                //FZ
                if (string.Equals(OriginalSupplier, En_Provider.FZAir.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    List<string> FZAirConfigs = new List<string>();
                    FZAirConfigs.Add("Fz_V3_Client_Id");
                    FZAirConfigs.Add("Fz_V3_Client_Secret");
                    FZAirConfigs.Add("Fz_V3_Username");
                    FZAirConfigs.Add("Fz_V3_Password");
                    FZAirConfigs.Add("Fz_V3_Currancy");
                    FZAirConfigs.Add("Fz_V3_IATA");
                    FZAirConfigs.Add("Fz_V3_CountryCode");
                    FZAirConfigs.Add("Fz_V3_CorporationID");
                    FZAirConfigs.Add("Fz_V3_BSPSetting");
                    myList = context.vw_Config.Where(c => FZAirConfigs.Contains(c.KeyName))
                                   .Select(c => new { c.KeyName, c.Description })
                                   .ToList<object>();
                }

                //BookingAgora
                if (string.Equals(OriginalSupplier, "Bookingagora", StringComparison.OrdinalIgnoreCase))
                {
                    List<string> BookingagoraConfigs = new List<string>();
                    BookingagoraConfigs.Add("Bookingagora_NotificationEmail");
                    BookingagoraConfigs.Add("Bookingagora_CityCode");
                    BookingagoraConfigs.Add("Bookingagora_LoginURL");
                    BookingagoraConfigs.Add("Bookingagora_CurrencyCode");
                    BookingagoraConfigs.Add("Bookingagora_ChannelPassword");
                    BookingagoraConfigs.Add("Bookingagora_ChannelCode");
                    myList = context.vw_Config.Where(c => BookingagoraConfigs.Contains(c.KeyName))
                                  .Select(c => new { c.KeyName, c.Description })
                                  .ToList<object>();
                }

                //Amadeus
                if (string.Equals(OriginalSupplier, En_Provider.Amadeus.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    List<string> AmadeusConfigs = new List<string>();
                    AmadeusConfigs.Add("Amadeus_WSAP");
                    AmadeusConfigs.Add("Amadeus_WBSUserID");
                    AmadeusConfigs.Add("Amadeus_WBSPassword");
                    AmadeusConfigs.Add("Amadeus_PseudoCityCode");
                    AmadeusConfigs.Add("Amadeus_MarketIataCode");
                    AmadeusConfigs.Add("Amadeus_AgentDutyCode");
                    myList = context.vw_Config.Where(c => AmadeusConfigs.Contains(c.KeyName))
                                  .Select(c => new { c.KeyName, c.Description })
                                  .ToList<object>();
                }
                // Each selected config row becomes one credential row tagged with multiSupplierId.
                // The items are anonymous objects held as object, so their two properties are read
                // through dynamic.
                if (myList != null)
                {
                    foreach (var item in myList)
                    {
                        MultiSupplierCredentialMaster objSuppCred = new MultiSupplierCredentialMaster()
                        {
                            MultiSupplierId = multiSupplierId,
                            KeyName = ((dynamic)item).KeyName,
                            Description = ((dynamic)item).Description
                        };
                        context.MultiSupplierCredentialMaster.Add(objSuppCred);
                    }
                }
                // Existing credential rows for this id are not cleared first, so calling this
                // twice for one supplier adds a second set.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Saves a supplier and returns its id. An id of zero or less means insert; anything
        /// greater means update of the row with that id.
        /// </summary>
        public static int SaveOrUpdateMultiSupplier(MultiSupplierMaster model)
        {
            using (var 
                context = new STPEntities())
            {
                bool isNew = model.id <=0;
                if (!isNew) // Update
                {
                    // Fetch the original entity
                    var originalEntity = context.MultiSupplierMaster.FirstOrDefault(x => x.id == model.id);
                    // If the id is not found, nothing is changed, yet the method still returns the
                    // passed id.
                    if (originalEntity != null)
                    {
                        context.MultiSupplierMaster.Attach(originalEntity);
                        originalEntity.OriginalSupplier = model.OriginalSupplier;
                        originalEntity.DisplaySupplierName = model.DisplaySupplierName;
                        originalEntity.IsActive = model.IsActive;
                        originalEntity.BackOfficeId=model.BackOfficeId;
                        originalEntity.BackofficeType = model.BackofficeType;
                    }
                }
                else // Add
                {
                    // The passed object itself is added, so after SaveChanges Entity Framework
                    // writes the database-generated key back into model.id.
                    context.MultiSupplierMaster.Add(model);
                }

                // Saving must come before SaveSupplierCredentials. That method opens its own
                // context and looks the supplier up by id, and before this save the new row has
                // neither an id nor a place in the table.
                context.SaveChanges();

                if (isNew) // if add then save in credentail table too
                    SaveSupplierCredentials(model.id);

                return model.id;
            }
        }
        /// <summary>
        /// Returns only active rows, as fetchlstmultisupplier does, but loaded with tracking; the
        /// context is disposed on return, so callers get detached entities either way.
        /// </summary>
        public static List<MultiSupplierMaster> FetchAllList()
        {
            using (var 
                context = new STPEntities())
            {
                return context.MultiSupplierMaster.Where(x => x.IsActive == true).ToList();
            }
        }

        /// <summary>
        /// Looks up active suppliers whose id, compared as text, appears in the given list; for
        /// example ["3","7"] returns rows 3 and 7 if both are active. A null IsActive counts as
        /// inactive. Any exception, including one from a null list, yields an empty list instead of
        /// propagating.
        /// </summary>
        public static List<MultiSupplierMaster> MultiSupplierMastersString(List<string> MultiSupplierId)
        {
            try
            {
                using (STPEntities dc=new STPEntities())
                {
                    List<MultiSupplierMaster> multisuppliers = dc.MultiSupplierMaster.Where(m => MultiSupplierId.Contains(m.id.ToString()) && (m.IsActive ?? false)).ToList();

                    return multisuppliers;
                }

            }
            catch
            {
                return new List<MultiSupplierMaster>();
            }
        }

        /// <summary>
        /// Returns every row whose IsActive is true; null counts as inactive. A failure also
        /// returns an empty list, so callers cannot tell an error from having no active suppliers.
        /// </summary>
        public static List<MultiSupplierMaster> ActivatedMultiSupplierMasters()
        {
            try
            {
                using (STPEntities dc = new STPEntities())
                {
                    List<MultiSupplierMaster> multisuppliers = dc.MultiSupplierMaster.Where(m => (m.IsActive ?? false)).ToList();

                    return multisuppliers;
                }

            }
            catch
            {
                return new List<MultiSupplierMaster>();
            }
        }
        /// <summary>
        /// Turns a comma-separated id string into a comma-joined string of display names, with
        /// inactive rows included.
        /// </summary>
        public static string MultiSupplierMastersString(string SupplierIds)
        {
            try
            {
                // Every # is stripped before splitting: "#3#,#7#" becomes "3,7" and then
                // ["3","7"]. Pieces are not trimmed, so "3, 7" gives " 7", which matches no id.
                List<string> MultiSupplierId = SupplierIds.Replace("#","").Split(',').ToList();
                List<string> myList = new List<string>();
                using (STPEntities dc = new STPEntities())
                {
                    // Ids with no matching row are skipped, and the names follow the order the
                    // query returns rows, not necessarily the order of the input ids.
                    myList = dc.MultiSupplierMaster.Where(m => MultiSupplierId.Contains(m.id.ToString())).Select(s => s.DisplaySupplierName).ToList();
                }
               return String.Join(',', myList);
            }
            catch
            {
                // A null input or a query failure returns an empty string.
                return "";
            }
        }

        /// <summary>
        /// Returns active rows whose OriginalSupplier equals the given name, matched with == and
        /// without the trimming SaveSupplierCredentials applies. A null IsActive counts as
        /// inactive, and any failure gives an empty list.
        /// </summary>
        public static List<MultiSupplierMaster> ActivatedMultiSupplierMastersFromSupplier(string SuppplierName)
        {
            try
            {
                using (STPEntities dc = new STPEntities())
                {
                    List<MultiSupplierMaster> multisuppliers = dc.MultiSupplierMaster.Where(m => m.OriginalSupplier == SuppplierName  && (m.IsActive ?? false)).ToList();

                    return multisuppliers;
                }

            }
            catch
            {
                return new List<MultiSupplierMaster>();
            }
        }
    }
}
