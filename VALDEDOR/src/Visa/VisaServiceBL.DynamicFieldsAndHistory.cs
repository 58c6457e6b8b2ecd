/*
 * Resolves per-field visa form settings for the countries of the current search: the matching
 * field row, its attachment caption, its sample attachment and its B2B or B2C default value. It
 * also records passenger visa status changes, copying the status into BookpaxDetails columns
 * before adding a history row, and reads back the newest history row. Field rows come either from
 * the database through STPEntities or from the cached OBVATOStaticData.ST_VisaDynamicFieldMasters
 * list. Several methods read the Visa_Search_RQ held in session, so a search must already be
 * stored there. The history, robot-assignment and VisaDynamicCountry helpers log failures and
 * return an empty, null or message value, while the field-setting lookups let exceptions reach the
 * caller, FetchSampleAttachmentByFieldName after logging them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Returns the active database row for FieldName that passes the destination and residence
        /// filters. Every path returns a non-null object, and an empty VisaDynamicFieldMaster
        /// stands for no match, so callers test its properties rather than null.
        /// </summary>
        public static VisaDynamicFieldMaster FetchVisaDynamicFieldMasterDatabyFieldName(string CountryofResidence, string DestinationCountry, string FieldName)
        {
            // Mode flag from the Visa_FilterDynamicFieldbyNationality setting. A missing or empty
            // value counts as 0, and a non-numeric value makes Convert.ToInt32 throw a
            // FormatException.
            int FetchVisaDynamicFieldbyNationality = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_FilterDynamicFieldbyNationality")) ? "0" : Shared.Value("Visa_FilterDynamicFieldbyNationality").ToString());
            using (STPEntities DB = new STPEntities())
            {
                List<VisaDynamicFieldMaster> VisaDynamicFieldMasters = new List<VisaDynamicFieldMaster>();
                // Starts as an empty object so that an empty FieldName still yields a non-null
                // result.
                VisaDynamicFieldMaster FieldMaster = new VisaDynamicFieldMaster();
                if (!string.IsNullOrEmpty(FieldName))
                {
                    // All active rows for the field are loaded with ToList, so the destination
                    // filter below runs as in-memory string code, not SQL.
                    VisaDynamicFieldMasters = DB.VisaDynamicFieldMaster.Where(x => x.FieldName == FieldName && x.IsActive == true).ToList();
                    // With several rows, the first whose DestinationCountry is null or contains
                    // the requested destination is kept. With one row, that row is taken as is and
                    // checked by the filters afterwards. If several rows exist and none fits,
                    // FieldMaster becomes null and an empty object is returned.
                    if (VisaDynamicFieldMasters.Count > 1)
                    {
                        // Matching is by substring, so a stored DestinationCountry of "AE,OM"
                        // accepts both "AE" and "OM". The DestinationCountry argument must be
                        // non-null whenever a row carries a destination value, because
                        // string.Contains throws on a null argument.
                        FieldMaster = VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && (x.DestinationCountry == null || x.DestinationCountry.Contains(DestinationCountry)) && x.IsActive == true).FirstOrDefault();
                    }
                    else
                    {
                        FieldMaster = VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && x.IsActive == true).FirstOrDefault();
                    }

                }
                // Mode 1 accepts only rows with no CountryofResidence, so rows limited to
                // particular residence countries never come back from this method. Mode 0 also
                // accepts rows whose CountryofResidence contains the caller's residence country.
                if (FetchVisaDynamicFieldbyNationality == 1)
                {
                    if (FieldMaster != null)
                    {
                        if ((FieldMaster.DestinationCountry == null || Convert.ToString(FieldMaster.DestinationCountry).Contains(DestinationCountry)) && string.IsNullOrEmpty(FieldMaster.CountryofResidence))
                        {
                            return FieldMaster;
                        }
                        return new VisaDynamicFieldMaster();
                    }
                    return new VisaDynamicFieldMaster();
                }
                else
                {
                    if (FieldMaster != null)
                    {
                        // Example in mode 0: a row with DestinationCountry null and
                        // CountryofResidence "IN,PK" is returned for residence "PK", but an empty
                        // object comes back for residence "AE".
                        if ((FieldMaster.DestinationCountry == null || Convert.ToString(FieldMaster.DestinationCountry).Contains(DestinationCountry)) && (string.IsNullOrEmpty(FieldMaster.CountryofResidence) || Convert.ToString(FieldMaster.CountryofResidence).Contains(CountryofResidence)))
                        {
                            return FieldMaster;
                        }
                        return new VisaDynamicFieldMaster();
                    }
                    return new VisaDynamicFieldMaster();
                }
            }
        }

        /// <summary>
        /// Uses the same selection as the database lookup but searches the cached static list. In
        /// mode 1 it keeps residence-limited rows when they contain the session nationality,
        /// instead of rejecting them.
        /// </summary>
        public static VisaDynamicFieldMaster FetchStaticVisaDynamicFieldMasterDatabyCountry(string CountryofResidence, string DestinationCountry, string FieldName)
        {
            // Precondition: a Visa_Search_RQ must already be in session, because
            // CountryOfNationality is read from it directly.
            Visa_Search_RQ SearchRQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
            int FetchVisaDynamicFieldbyNationality = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_FilterDynamicFieldbyNationality")) ? "0" : Shared.Value("Visa_FilterDynamicFieldbyNationality").ToString());
            string NationalityCountry = SearchRQ.CountryOfNationality;
            List<VisaDynamicFieldMaster> VisaDynamicFieldMasters = new List<VisaDynamicFieldMaster>();
            VisaDynamicFieldMaster FieldMaster = new VisaDynamicFieldMaster();
            // An empty FieldName, or a null or empty cache, skips the search and leaves
            // FieldMaster as a fresh empty object, which then goes through the filters below.
            if (!string.IsNullOrEmpty(FieldName) && OBVATOStaticData.ST_VisaDynamicFieldMasters != null && OBVATOStaticData.ST_VisaDynamicFieldMasters.Count() > 0)
            {
                VisaDynamicFieldMasters = OBVATOStaticData.ST_VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && x.IsActive == true).ToList();
                if (VisaDynamicFieldMasters.Count > 1)
                {
                    FieldMaster = VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && (x.DestinationCountry == null || x.DestinationCountry.Contains(DestinationCountry)) && x.IsActive == true).FirstOrDefault();
                }
                else
                {
                    FieldMaster = VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && x.IsActive == true).FirstOrDefault();
                }

            }
            if (FetchVisaDynamicFieldbyNationality == 1)
            {
                if (FieldMaster != null)
                {
                    // In mode 1 the residence check uses the nationality and ignores the
                    // CountryofResidence argument. For example, a row with CountryofResidence "IN"
                    // passes for nationality "IN" whatever residence was passed in.
                    if ((FieldMaster.DestinationCountry == null || Convert.ToString(FieldMaster.DestinationCountry).Contains(DestinationCountry)) && (string.IsNullOrEmpty(FieldMaster.CountryofResidence) || Convert.ToString(FieldMaster.CountryofResidence).Contains(NationalityCountry)))
                    {
                        return FieldMaster;
                    }
                    return new VisaDynamicFieldMaster();
                }
                return new VisaDynamicFieldMaster();
            }
            else
            {
                if (FieldMaster != null)
                {
                    if ((FieldMaster.DestinationCountry == null || Convert.ToString(FieldMaster.DestinationCountry).Contains(DestinationCountry)) && (string.IsNullOrEmpty(FieldMaster.CountryofResidence) || Convert.ToString(FieldMaster.CountryofResidence).Contains(CountryofResidence)))
                    {
                        return FieldMaster;
                    }
                    return new VisaDynamicFieldMaster();
                }
                return new VisaDynamicFieldMaster();
            }

        }

        /// <summary>
        /// Searches the cached static list, not the database, then applies the same two-mode
        /// filters as FetchVisaDynamicFieldMasterDatabyFieldName. That includes rejecting
        /// residence-limited rows in mode 1.
        /// </summary>
        public static VisaDynamicFieldMaster FetchStaticVisaDynamicFieldMasterDatabyFieldName(string CountryofResidence, string DestinationCountry, string FieldName)
        {
            int FetchVisaDynamicFieldbyNationality = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_FilterDynamicFieldbyNationality")) ? "0" : Shared.Value("Visa_FilterDynamicFieldbyNationality").ToString());
            using (STPEntities DB = new STPEntities())
            {
                List<VisaDynamicFieldMaster> VisaDynamicFieldMasters = new List<VisaDynamicFieldMaster>();
                VisaDynamicFieldMaster FieldMaster = new VisaDynamicFieldMaster();
                if (!string.IsNullOrEmpty(FieldName))
                {
                    // Precondition: OBVATOStaticData.ST_VisaDynamicFieldMasters must be loaded,
                    // since it is read here whenever FieldName is non-empty.
                    VisaDynamicFieldMasters = OBVATOStaticData.ST_VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && x.IsActive == true).ToList();
                    if (VisaDynamicFieldMasters.Count > 1)
                    {
                        FieldMaster = VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && (x.DestinationCountry == null || x.DestinationCountry.Contains(DestinationCountry)) && x.IsActive == true).FirstOrDefault();
                    }
                    else
                    {
                        FieldMaster = VisaDynamicFieldMasters.Where(x => x.FieldName == FieldName && x.IsActive == true).FirstOrDefault();
                    }

                }
                if (FetchVisaDynamicFieldbyNationality == 1)
                {
                    if (FieldMaster != null)
                    {
                        if ((FieldMaster.DestinationCountry == null || Convert.ToString(FieldMaster.DestinationCountry).Contains(DestinationCountry)) && string.IsNullOrEmpty(FieldMaster.CountryofResidence))
                        {
                            return FieldMaster;
                        }
                        return new VisaDynamicFieldMaster();
                    }
                    return new VisaDynamicFieldMaster();
                }
                else
                {
                    if (FieldMaster != null)
                    {
                        if ((FieldMaster.DestinationCountry == null || Convert.ToString(FieldMaster.DestinationCountry).Contains(DestinationCountry)) && (string.IsNullOrEmpty(FieldMaster.CountryofResidence) || Convert.ToString(FieldMaster.CountryofResidence).Contains(CountryofResidence)))
                        {
                            return FieldMaster;
                        }
                        return new VisaDynamicFieldMaster();
                    }
                    return new VisaDynamicFieldMaster();
                }
            }
        }

        /// <summary>
        /// Caption of the first active row with this field name, whatever its countries. Returns
        /// null when no such row exists.
        /// </summary>
        public static string FetchAttachmentCaption(string FieldName)
        {
            VisaDynamicFieldMaster FieldMaster = new VisaDynamicFieldMaster();
            using (STPEntities DB = new STPEntities())
            {
                FieldMaster = DB.VisaDynamicFieldMaster.Where(x => x.IsActive == true && x.FieldName == FieldName).FirstOrDefault();
            }
            return FieldMaster?.AttachmentCaption;
        }

        /// <summary>
        /// Sample attachment for the field in the countries of the current search. Returns an empty
        /// string when no search is in session, no row comes back, the row is for another field or
        /// its SampleAttachment is empty.
        /// </summary>
        public static string FetchSampleAttachmentByFieldName(string FieldName)
        {
            string strSampleAttachment = string.Empty;
            try
            {
                Visa_Search_RQ SearchRQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                if (SearchRQ != null)
                {
                    VisaDynamicFieldMaster objFieldMaster = new VisaDynamicFieldMaster();
                    // The visible ResidenceCountry and Destination pair is used when either one is
                    // set. Only when both are null does the lookup fall back to the hdn values.
                    if (SearchRQ.ResidenceCountry != null || SearchRQ.Destination != null)
                    {
                        objFieldMaster = FetchVisaDynamicFieldMasterDatabyCountry(SearchRQ.ResidenceCountry, SearchRQ.Destination, FieldName);
                    }
                    else
                    {
                        objFieldMaster = FetchVisaDynamicFieldMasterDatabyCountry(SearchRQ.hdnResidenceCountry, SearchRQ.hdnDestination, FieldName);
                    }

                    if (objFieldMaster != null)
                    {
                        // The FieldName comparison rejects an empty placeholder object or a row
                        // for a different field, whose FieldName would not match.
                        if (objFieldMaster.FieldName == FieldName && !string.IsNullOrEmpty(objFieldMaster.SampleAttachment))
                        {
                            strSampleAttachment = objFieldMaster.SampleAttachment;
                        }
                    }
                }
                return strSampleAttachment;
            }
            catch (Exception ex)
            {
                // The error is logged together with the field name and then rethrown unchanged, so
                // callers still receive the exception.
                Log.Error("Error in FetchSampleAttachmentByFieldName FieldName " + FieldName + " ", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the B2B or B2C default value for the field. Rows matched to the session search's
        /// countries are tried first, then a generic row with no countries. Type must be exactly
        /// "B2B" or "B2C"; any other value yields an empty string.
        /// </summary>
        public static string FetchDefultValueByFieldName(string FieldName, string Type)
        {
            VisaDynamicFieldMaster FieldMaster = new VisaDynamicFieldMaster();
            Visa_Search_RQ objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
            if (objVisa_Search_RQ != null)
            {
                Country country = new Country();
                // The destination name is resolved to a Country here, but only the hdn branch
                // below uses it, matching DestinationCountry against its CountryCode.
                if (!string.IsNullOrEmpty(objVisa_Search_RQ.Destination))
                {
                    country = CommonBL.GetOnlyName_CountryByName(objVisa_Search_RQ.Destination);
                }
                else
                {
                    country = CommonBL.GetOnlyName_CountryByName(objVisa_Search_RQ.hdnDestination);
                }
                using (STPEntities DB = new STPEntities())
                {
                    // A row passes if its residence column contains the residence country or its
                    // destination column contains the destination. A row for another destination
                    // can therefore win on residence alone, and the first such row is taken.
                    if (!string.IsNullOrEmpty(objVisa_Search_RQ.ResidenceCountry) || !string.IsNullOrEmpty(objVisa_Search_RQ.Destination))
                    {
                        FieldMaster = DB.VisaDynamicFieldMaster.Where(x => x.IsActive == true && x.FieldName == FieldName &&
                                            (x.CountryofResidence.Contains(objVisa_Search_RQ.ResidenceCountry) ||
                                             x.DestinationCountry.Contains(objVisa_Search_RQ.Destination))).FirstOrDefault();
                        if (FieldMaster != null)
                        {
                            if (Type == "B2B")
                            {
                                return FieldMaster.B2BDefaultValue;
                            }
                            else if (Type == "B2C")
                            {
                                return FieldMaster.B2CDefaultValue;
                            }
                        }
                    }
                    else
                    {

                        FieldMaster = DB.VisaDynamicFieldMaster.Where(x => x.IsActive == true && x.FieldName == FieldName &&
                        (x.CountryofResidence.Contains(objVisa_Search_RQ.hdnResidenceCountry) || x.DestinationCountry.Contains(country.CountryCode))).FirstOrDefault();
                        if (FieldMaster != null)
                        {
                            if (Type == "B2B")
                            {
                                return FieldMaster.B2BDefaultValue;
                            }
                            else if (Type == "B2C")
                            {
                                return FieldMaster.B2CDefaultValue;
                            }
                        }
                    }
                    // The generic fallback runs only when no country-matched row was found. A
                    // found row with an unrecognised Type skips it and ends with an empty string.
                    // Example: with no row for residence "IN" but a row whose two country columns
                    // are empty, Type "B2C" returns that row's B2CDefaultValue.
                    if (FieldMaster == null)
                    {
                        FieldMaster = DB.VisaDynamicFieldMaster.Where(x => x.FieldName == FieldName && (string.IsNullOrEmpty(x.CountryofResidence) && string.IsNullOrEmpty(x.DestinationCountry))).FirstOrDefault();
                        if (FieldMaster != null)
                        {
                            if (Type == "B2B")
                            {
                                return FieldMaster.B2BDefaultValue;
                            }
                            else if (Type == "B2C")
                            {
                                return FieldMaster.B2CDefaultValue;
                            }
                        }
                    }
                    // This empty string covers no matching row and an unrecognised Type; the one
                    // after the block covers a missing session search.
                    return "";
                }
            }
            return "";
        }

        /// <summary>
        /// Runs stored procedure sp_AssignRobotToVisa for the booking. Errors are only logged, so a
        /// caller cannot tell whether the assignment happened.
        /// </summary>
        public static void UpdateAutoVisaBotID(int BookingID)
        {
            using (STPEntities DB = new STPEntities())
            {
                try
                {
                    SqlParameter p_BookingID = new SqlParameter("BookingID", System.Data.SqlDbType.Int); p_BookingID.Value = BookingID;
                    SqlParameter[] spaParams = { p_BookingID };
                    DB.ExecuteStoreCommand("sp_AssignRobotToVisa @BookingID", spaParams);
                }
                catch (Exception ex)
                {
                    Log.Error($"Error in UpdateAutoVisaBotID BookingID {BookingID} ", ex);
                }

            }
        }

        /// <summary>
        /// Records a passenger's visa status change in two steps: it copies the mapped status into
        /// BookpaxDetails columns, then adds a VisaHistory row through spAddVisaHistory. Both steps
        /// share one try block, so an UPDATE that throws also prevents the history row, and every
        /// error is logged and swallowed.
        /// </summary>
        public static void InsertVisaHistoryEntry(int PaxId, string Visa_Status, string Remark, string Owner, string Entity, string User, string VisaHistoryDocPath = "", string oldgdrfad_status = "")
        {
            // Mapping order is the code for a VMS status, then the code for a system status, then
            // the given text unchanged. The mapped value, not Visa_Status, is what gets written to
            // both tables.
            string newISVisaVerifyStatus = VisaStatusMasterBL.FetchStatusCodebyVMSStatus(Visa_Status);
            if (string.IsNullOrEmpty(newISVisaVerifyStatus))
            {
                newISVisaVerifyStatus = VisaStatusMasterBL.FetchStatusCodebySystemStatus(Visa_Status);
                if (string.IsNullOrEmpty(newISVisaVerifyStatus))
                {
                    newISVisaVerifyStatus = Visa_Status;
                }
            }
            using (STPEntities DB = new STPEntities())
            {
                try
                {
                    SqlParameter spPid = new SqlParameter("PaxId", System.Data.SqlDbType.Int);
                    SqlParameter spVisa_status = new SqlParameter("Visa_Status", System.Data.SqlDbType.VarChar);
                    SqlParameter spRemark = new SqlParameter("Remark", System.Data.SqlDbType.VarChar);
                    SqlParameter spOwner = new SqlParameter("Owner", System.Data.SqlDbType.VarChar);
                    SqlParameter spEntity = new SqlParameter("Entity", System.Data.SqlDbType.VarChar);
                    SqlParameter sUser = new SqlParameter("UserID", System.Data.SqlDbType.NVarChar);
                    SqlParameter sp_TimeStamp = new SqlParameter("timestamp", System.Data.SqlDbType.DateTime);
                    SqlParameter sp_VisaHistoryDocPath = new SqlParameter("VisaHistoryDocPath", System.Data.SqlDbType.VarChar);
					// A null or empty remark is passed as an empty string.
					if(string.IsNullOrEmpty(Remark))
					{
						Remark = "";
					}
                    spPid.Value = PaxId;
                    spVisa_status.Value = newISVisaVerifyStatus;
                    spRemark.Value = Remark;
                    spOwner.Value = Owner;
                    spEntity.Value = Entity;
                    sUser.Value = User; ;
                    // The history timestamp is the server's local time from DateTime.Now.
                    sp_TimeStamp.Value = DateTime.Now;
                    sp_VisaHistoryDocPath.Value = VisaHistoryDocPath;
                    // Statuses of the processing flow. Membership of the new status decides
                    // whether only gdrfad_status changes or other columns change as well.
                    string[] OldGDRFADProceesStatus = { En_VisaStatusCode.InProcess.ToString(), En_VisaStatusCode.Verify.ToString(), En_VisaStatusCode.Failed.ToString(), En_VisaStatusCode.Docs_Awaited.ToString(), En_VisaStatusCode.Processing_Completed.ToString(), En_VisaStatusCode.Applied.ToString(), En_VisaStatusCode.Submitted.ToString(), En_VisaStatusCode.Awaiting_Release_Docs.ToString(), En_VisaStatusCode.Released.ToString() };
                    // Records whether the passenger's previous gdrfad_status was one of these
                    // statuses. This check ignores case, unlike the equality tests against enum
                    // names below, which are case-sensitive.
                    var matched = OldGDRFADProceesStatus.Contains(oldgdrfad_status, StringComparer.OrdinalIgnoreCase);

                    // A Supplier Assigned status changes no BookpaxDetails column but is still
                    // written to history.
                    if (Visa_Status != "Supplier Assigned") // Detail: Not implement Supplier Assigned Status
                    {
                        // These are positional parameters: @p0 is the mapped status and @p1 the
                        // PaxId, in array order.
                        Object[] objGDRFAD = { newISVisaVerifyStatus, PaxId };
                        // Example for a new status outside the processing list: new Refund with an
                        // old Applied status updates only VisaDepositRefundStatus. New Refund with
                        // an old Pending status sets both VisaDepositRefundStatus and
                        // gdrfad_status.
                        if (!OldGDRFADProceesStatus.Contains(newISVisaVerifyStatus, StringComparer.OrdinalIgnoreCase))
                        {
                            if (matched) // Detail: old gdrfad_status is contain in New OldGDRFADProceesStatus, so need to maintain supplierstatus column
                            {
                                // When the old status was a processing one, gdrfad_status is left
                                // as it is. A refund goes to VisaDepositRefundStatus and any other
                                // status goes to SupplierStatus.
                                if (newISVisaVerifyStatus == En_VisaStatusCode.Refund.ToString())
                                {
                                    DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET VisaDepositRefundStatus = @p0 WHERE PaxId = @p1", objGDRFAD);
                                }
                                else
                                {
                                    DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET SupplierStatus = @p0 WHERE PaxId = @p1", objGDRFAD);
                                }
                            }
                            else if (newISVisaVerifyStatus == En_VisaStatusCode.Pending.ToString())
                            {
                                DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET gdrfad_status = @p0 WHERE PaxId = @p1", objGDRFAD);
                            }
                            else if (newISVisaVerifyStatus == En_VisaStatusCode.Refund.ToString())
                            {
                                DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET VisaDepositRefundStatus = @p0, gdrfad_status = @p0 WHERE PaxId = @p1", objGDRFAD);
                            }
                            else if (newISVisaVerifyStatus == En_VisaStatusCode.Failed.ToString())
                            {
                                DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET IsVisaVerified=0, gdrfad_status = @p0, SupplierStatus = @p0 WHERE PaxId = @p1", objGDRFAD);

                            }
                            else
                            {
                                // Any other new status outside the list, following an old status
                                // also outside it, sets gdrfad_status and SupplierStatus to the
                                // same code.
                                DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET gdrfad_status = @p0, SupplierStatus = @p0 WHERE PaxId = @p1", objGDRFAD);
                            }
                        }
                        else
                        {
                            // A new status inside the processing list changes only gdrfad_status,
                            // and Failed also clears IsVisaVerified.
                            if (newISVisaVerifyStatus == En_VisaStatusCode.Failed.ToString())
                            {
                                DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET IsVisaVerified=0, gdrfad_status = @p0 WHERE PaxId = @p1", objGDRFAD);

                            }
                            else
                            {
                                DB.ExecuteStoreCommand("UPDATE BookpaxDetails SET gdrfad_status = @p0 WHERE PaxId = @p1", objGDRFAD);
                            }
                        }
                    }

                    SqlParameter[] paramList = { spPid, spVisa_status, spRemark, spOwner, spEntity, sUser, sp_TimeStamp, sp_VisaHistoryDocPath };
                    // The command text passes the procedure's arguments positionally, so their
                    // order must follow spAddVisaHistory's parameter order.
                    DB.ExecuteStoreCommand("spAddVisaHistory @Paxid,@Visa_Status,@Remark,@Owner,@Entity,@UserID,@timestamp,@VisaHistoryDocPath", paramList);
                }
                catch (Exception ex)
                {
                    Log.Error($"Error in InsertVisaHistoryEntry PaxId {PaxId} Visa Status {Visa_Status}", ex);
                }

            }
        }

        /// <summary>
        /// Status of the passenger's newest history row, chosen by the highest VisaHistoryId.
        /// Returns null when the passenger has no rows and an empty string when the query fails, so
        /// callers can tell the two cases apart.
        /// </summary>
        public static string FetchLastVisaHistoryStatusByPaxid(int paxid)
        {
            string VisaHistory = string.Empty;
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    VisaHistory = (from x in DB.VisaHistory.Where(x => x.PaxID == paxid) orderby x.VisaHistoryId descending select x.Visa_Status).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchLastVisaHistoryStatusByPaxid PaxId {paxid}", ex);
                VisaHistory = "";
            }

            return VisaHistory;
        }

        /// <summary>
        /// Same lookup as FetchLastVisaHistoryStatusByPaxid but returns the Entity column. It
        /// follows the same rule: null for no rows, empty string on error.
        /// </summary>
        public static string FetchLastVisaHistoryEntityByPaxid(int paxid)
        {
            string VisaHistoryEntity = string.Empty;
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    VisaHistoryEntity = (from x in DB.VisaHistory.Where(x => x.PaxID == paxid) orderby x.VisaHistoryId descending select x.Entity).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchLastVisaHistoryEntityByPaxid PaxId {paxid}", ex);
                VisaHistoryEntity = "";
            }

            return VisaHistoryEntity;
        }

        /// <summary>
        /// Remark of the newest history row by VisaHistoryId. Returns null when there are no rows
        /// and an empty string on error.
        /// </summary>
        public static string FetchLastVisaHistoryRemarkByPaxid(int paxid)
        {
            string VisaHistoryRemark = string.Empty;
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    VisaHistoryRemark = (from x in DB.VisaHistory.Where(x => x.PaxID == paxid) orderby x.VisaHistoryId descending select x.Remark).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchLastVisaHistoryRemarkByPaxid PaxId {paxid}", ex);
                VisaHistoryRemark = "";
            }

            return VisaHistoryRemark;
        }

        /// <summary>
        /// Rows are ordered by Owner descending, so the result is the Owner value that sorts last
        /// among the passenger's rows. Returns null when there are no rows and an empty string on
        /// error.
        /// </summary>
        public static string FetchLastVisaHistoryOwnerByPaxid(int paxid)
        {
            string VisaHistoryOwner = string.Empty;
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    VisaHistoryOwner = (from x in DB.VisaHistory.Where(x => x.PaxID == paxid) orderby x.Owner descending select x.Owner).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchLastVisaHistoryOwnerByPaxid PaxId {paxid}", ex);
                VisaHistoryOwner = "";
            }

            return VisaHistoryOwner;
        }
       
        /// <summary>
        /// First VisaDynamicCountry whose DestinationCountryID equals id. Returns null both when
        /// none exists and when the query fails, and only the failure is logged.
        /// </summary>
        public static VisaDynamicCountry VisaDynamicCountryByID(int id)
        {
            using (STPEntities DB = new STPEntities())
            {
                try
                {
                    return DB.VisaDynamicCountry.Where(x => x.DestinationCountryID == id).FirstOrDefault();
                }
                catch(Exception ex)
                {
                    Log.Error($"Error in VisaDynamicCountryByID Id {id}", ex);
                    return null;
                }

            }
        }
        /// <summary>
        /// Inserts the entity and saves immediately. Returns "Success" or the exception message, so
        /// callers must compare the result with "Success" rather than catch an exception.
        /// </summary>
        public static string AddVisaDynamicCountryEntity(VisaDynamicCountry dynamicCountry)
        {
            try
            {
                using (STPEntities DB = new STPEntities())
                {
                    DB.VisaDynamicCountry.Add(dynamicCountry);
                    DB.SaveChanges();
                    return "Success";
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in AddVisaDynamicCountryEntity", ex);
                return ex.Message;
            }
        }
    }
}
