/*
 * Reads and writes QC attribute rows, and the booking passenger QC rows tied to them, through the
 * STPEntities context. Each method opens its own context and disposes it before returning, so
 * returned entities are no longer tied to a live context. EditBranch and Delete therefore load a
 * row through FetchById and then attach it to a fresh context before changing or removing it.
 * Scoping rules combine the AppliedTo_Type values "General", "Corporate" and "SubAgency", "#id#"
 * tokens in AppliedTo_List, substring matches on Service and BookingType, and customer groups.
 * Methods with try/catch log the failure and rethrow it; the others let exceptions pass straight
 * to the caller.
 */
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Primitives;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace VALDEDOR
{
    public static class QCAttributeMasterBL
    {
        #region Fetch
       
        /// <summary>
        /// Returns every attribute row in ascending AttributeId order, with no filter on active
        /// state or applied-to type.
        /// </summary>
        public static List<QCAttribute> FetchAll()
        {
            try
            {
                using(STPEntities db=new STPEntities())
                {
                    return db.QCAttribute.OrderBy(b => b.AttributeId).ToList();
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchAll", ex);
                throw;
            }
        }
        public static QCAttribute FetchById(int AttributeId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // SingleOrDefault returns null when no row matches and throws when more than
                    // one does; that exception is logged and rethrown.
                    return db.QCAttribute.Where(t => t.AttributeId == AttributeId).SingleOrDefault();
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Id {AttributeId}", ex);
                throw;
            }
        }

        public static List<QCAttribute> FetchByIds(List<int> attributeIds)
        {
            // Null and empty id lists return an empty list without opening a context.
            if (attributeIds == null || !attributeIds.Any())
            {
                return new List<QCAttribute>();
            }

            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // The in-memory id list is used with Contains, so a single query selects all
                    // rows whose AttributeId is in the list; ids with no row are simply absent
                    // from the result.
                    return db.QCAttribute.Where(t => attributeIds.Contains(t.AttributeId)).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchByIds for AttributeIds: " + string.Join(",", attributeIds), ex);
                throw;
            }
        }
        public static List<QCAttribute> FetchActiveCaption()
        {
            using (STPEntities db = new STPEntities())
            {
                // Selects active Corporate rows flagged as default UDIDs across all corporates,
                // with no corporate filter; FetchIsDependencyUDID below applies the same filter.
                return db.QCAttribute.Where(v => v.IsActive == true && v.AppliedTo_Type == "Corporate" && v.DefaultUDIDSet == true).ToList();
                
            }
        }
        public static List<QCAttribute> FetchIsDependencyUDID()
        {
            using (STPEntities db = new STPEntities())
            {
                return db.QCAttribute.Where(v => v.IsActive == true && v.AppliedTo_Type == "Corporate" && v.DefaultUDIDSet == true).ToList();

            }
        }
        public static List<vw_QC_Attribute> FetchIsDependencyUDIDFromVW_QCAttribute()
        {
            using (STPEntities db = new STPEntities())
            {
                // Same filter as FetchIsDependencyUDID, but reads the vw_QC_Attribute view instead
                // of the table.
                return db.vw_QC_Attribute.Where(v => v.IsActive == true && v.AppliedTo_Type == "Corporate" && v.DefaultUDIDSet == true).ToList();

            }
        }
        public static List<QCAttribute> FetchActiveCaptionUDIDSet()
        {
            using (STPEntities db = new STPEntities())
            {
                // Selects active Corporate rows whose CaptionType is the ConditionalDropdown or
                // DynamicDropdown enum name; the DefaultUDIDSet flag is not checked here.
                return db.QCAttribute.Where(v => v.IsActive == true && v.CaptionType!=null && (v.CaptionType== nameof(En_QC_CaptionType.ConditionalDropdown) || v.CaptionType == nameof(En_QC_CaptionType.DynamicDropdown)) && v.AppliedTo_Type == "Corporate").ToList();

            }
        }
        public static List<BookPaxQC> FetchByBookingId(int BookingId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Returns the passenger QC rows stored for one booking; a booking with none
                    // gives an empty list.
                    return db.BookPaxQC.Where(t => t.BookingId == BookingId).ToList();
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchByBookingId Id {BookingId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Id is matched as a "#Id#" token inside AppliedTo_List, so "#12#" does not match a list
        /// holding only "#112#".
        /// </summary>
        public static List<QCAttribute> FetchListByCorporateOrSubagency(string Id, bool IsSubagency = false)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    List<QCAttribute> _attributeList = new List<QCAttribute>();
                    if (IsSubagency)
                    {
                        // Because && binds tighter than ||, a row is kept when it is active and
                        // either lists this id with type General or SubAgency, or is General, or
                        // is SubAgency with a null AppliedTo_List. For example, an active General
                        // row is kept even if its list names other ids only.
                        _attributeList = db.QCAttribute.Where(t => t.AppliedTo_List.Contains("#" + Id + "#") && t.IsActive == true && (t.AppliedTo_Type == "General" || t.AppliedTo_Type == "SubAgency") || (t.AppliedTo_Type == "General" && t.IsActive == true || t.AppliedTo_Type == "SubAgency" && t.AppliedTo_List == null && t.IsActive == true)).ToList();
                        // Conditional text box and conditional dropdown captions are removed in
                        // memory after the query, so sub-agencies never receive them.
                        _attributeList.RemoveAll(c => c.CaptionType == En_QC_CaptionType.ConditionalTextBox.ToString() || c.CaptionType == En_QC_CaptionType.ConditionalDropdown.ToString());
                    }
                    else
                        _attributeList = db.QCAttribute.Where(t => t.AppliedTo_List.Contains("#" + Id + "#") && t.IsActive == true && (t.AppliedTo_Type == "General" || t.AppliedTo_Type == "Corporate") || (t.AppliedTo_Type == "General" && t.IsActive == true || t.AppliedTo_Type == "Corporate" && t.AppliedTo_List == null && t.IsActive == true)).ToList();
                    return _attributeList;
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchListByCorporateOrSubagency Id {Id} Subagency {IsSubagency}", ex);
                throw;
            }
        }
        /// <summary>
        /// Builds the caption list for one customer and module. Sub-agencies use AppliedTo_List
        /// tokens, corporates use CorporateId, and both can gain rows through customer groups. The
        /// result is then ordered with defaults first.
        /// </summary>
        public static List<QCAttribute> FetchListByCorporateOrSubagencyOrService(string Id, string ModuleName, bool IsSubagency = false, string IsBookingOrIssue = "")
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    List<QCAttribute> _attributeList = new List<QCAttribute>();
                    if (IsSubagency)
                    {
                        // The BookOnly and Issue branches run the same predicate with a different
                        // value; BookingType is matched by substring, and a null BookingType
                        // matches either.
                        if (IsBookingOrIssue == "BookOnly")
                        {
                            // Service is matched by substring, so ModuleName "Air" matches a
                            // Service of "Air,Hotel", and a null Service applies to every module.
                            // Precedence groups the rest as in FetchListByCorporateOrSubagency.
                            _attributeList = db.QCAttribute.Where(t => t.AppliedTo_List.Contains("#" + Id + "#") && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.AppliedTo_Type == "General" || t.AppliedTo_Type == "SubAgency") && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null) || (t.AppliedTo_Type == "General" && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null) || t.AppliedTo_Type == "SubAgency" && t.AppliedTo_List == null && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null))).ToList();
                            _attributeList.RemoveAll(c => c.CaptionType == En_QC_CaptionType.ConditionalTextBox.ToString() || c.CaptionType == En_QC_CaptionType.ConditionalDropdown.ToString());
                        }

                        else if (IsBookingOrIssue == "Issue")
                        {
                            _attributeList = db.QCAttribute.Where(t => t.AppliedTo_List.Contains("#" + Id + "#") && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.AppliedTo_Type == "General" || t.AppliedTo_Type == "SubAgency") && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null) || (t.AppliedTo_Type == "General" && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null) || t.AppliedTo_Type == "SubAgency" && t.AppliedTo_List == null && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null))).ToList();
                            _attributeList.RemoveAll(c => c.CaptionType == En_QC_CaptionType.ConditionalTextBox.ToString() || c.CaptionType == En_QC_CaptionType.ConditionalDropdown.ToString());
                        }
                        else
                        {
                            // Any IsBookingOrIssue value other than BookOnly or Issue, including
                            // the default empty string, ignores BookingType entirely.
                            _attributeList = db.QCAttribute.Where(t => t.AppliedTo_List.Contains("#" + Id + "#") && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true && (t.AppliedTo_Type == "General" || t.AppliedTo_Type == "SubAgency") || (t.AppliedTo_Type == "General" && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true || t.AppliedTo_Type == "SubAgency" && t.AppliedTo_List == null && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true)).ToList();
                            _attributeList.RemoveAll(c => c.CaptionType == En_QC_CaptionType.ConditionalTextBox.ToString() || c.CaptionType == En_QC_CaptionType.ConditionalDropdown.ToString());
                        }
                    }
                    else
                    {
                        // For corporates, only rows tied to this exact CorporateId are taken.
                        // Corporate rows are not read from AppliedTo_List, and General rows are
                        // not included here.
                        if (!string.IsNullOrEmpty(IsBookingOrIssue))
                        {
                            // Id must be a numeric string for Convert.ToInt64. The CorporateId > 0
                            // term keeps out rows with a zero CorporateId.
                            _attributeList = db.QCAttribute.Where(t => t.AppliedTo_Type == "Corporate" && t.CorporateId > 0 && t.CorporateId == Convert.ToInt64(Id) && (t.Service.Contains(ModuleName) || t.Service == null) && (t.BookingType.Contains(IsBookingOrIssue) || t.BookingType == null) && t.IsActive == true).ToList();
                        }
                        else
                        {
                            _attributeList = db.QCAttribute.Where(t => t.AppliedTo_Type == "Corporate" && t.CorporateId > 0 && t.CorporateId == Convert.ToInt64(Id) && (t.Service.Contains(ModuleName) || t.Service == null) && t.IsActive == true).ToList();
                        }
                    }
                    // Every active attribute linked to a customer group is loaded. Each one is
                    // then checked against its group's membership lists below, one group lookup
                    // per attribute.
                    List<QCAttribute> _attributeListNew = db.QCAttribute.Where(c => c.CustomerGroupID > 0 && c.IsActive == true).ToList();
                    if (_attributeListNew.Count > 0)
                    {
                        foreach (var item in _attributeListNew)
                        {
                            // CorporateAgencyGroupBL.FetchById is called per attribute, so N
                            // group-linked attributes cost N extra lookups.
                            CorporateAgencyGroup objCorporateAgencyGroup = CorporateAgencyGroupBL.FetchById(Convert.ToInt32(item.CustomerGroupID));
                            // A sub-agency is matched only against the group's SubAgency value,
                            // and a corporate only against its Corporate value.
                            if (IsSubagency && !string.IsNullOrEmpty(objCorporateAgencyGroup.SubAgency))
                            {
                                // Membership uses the same "#Id#" token form as AppliedTo_List. An
                                // Id of 7 matches "#3#,#7#" but not "#17#".
                                if (objCorporateAgencyGroup.SubAgency.Contains("#" + Id + "#"))
                                {
                                    _attributeList.Add(item);
                                }
                            }
                            else if (!IsSubagency && !string.IsNullOrEmpty(objCorporateAgencyGroup.Corporate))
                            {
                                if (objCorporateAgencyGroup.Corporate.Contains("#" + Id + "#"))
                                {
                                    _attributeList.Add(item);
                                }
                            }
                        }
                    }
                    // Order based on the DefaultUDIDSet and ExecutionSequence
                    if (_attributeList != null && _attributeList.Count > 0)
                    {
                        // Rows with DefaultUDIDSet true come first; null counts as false. Within
                        // each group, rows sort by ascending ExecutionSequence. For example,
                        // {default, seq 5}, {not default, seq 1} and {default, seq 2} come out as
                        // seq 2, seq 5, then seq 1.
                        _attributeList = _attributeList
                            .OrderByDescending(c => c.DefaultUDIDSet ?? false) // Prioritize items flagged as default
                            .ThenBy(c => c.ExecutionSequence) // Sort by ExecutionSequence within each group
                            .ToList();
                    }

                    return _attributeList;
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchListByCorporateOrSubagencyOrService Id {Id} ModuleName {ModuleName} Subagency {IsSubagency}", ex);
                throw;
            }
        }
        /// <summary>
        /// Produces the jqGrid-style JSON for the attribute view: total pages, current page, record
        /// count and rows. When CopyCustomerId is given, it also adds that customer to the
        /// AppliedTo_List of every returned row.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string AppliedTo, string CustomerId, string CopyCustomerId)
        {
            using (STPEntities db = new STPEntities())
            {
                CorporateBL.FetchCorporateList();
                // Captions are loaded once, so the dependent caption name of each row can be
                // resolved in memory rather than per row from the database.
                List<QCAttribute> captionList = QCAttributeMasterBL.FetchAll();

                // Rows start newest first, by descending AttributeId, before the filters and
                // GridCommonSettings apply.
                var data = db.vw_QC_Attribute.OrderByDescending(c => c.AttributeId).AsQueryable();
                if (!string.IsNullOrEmpty(AppliedTo))
                {
                    data = data.Where(d => d.AppliedTo_Type == AppliedTo);
                    // The customer filter applies only for the Corporate type. For other types
                    // CustomerId is ignored, and it must be numeric for Convert.ToInt32.
                    if (!string.IsNullOrEmpty(CustomerId) && AppliedTo == "Corporate")
                    {
                        data = data.Where(d => d.CorporateId == Convert.ToInt32(CustomerId));
                    }
                }

                int totalRecords;
                // GridCommonSettings applies the grid settings, returns the selected rows and
                // reports the full filtered count through totalRecords.
                var allData = data.GridCommonSettings(grid, out totalRecords);

                // total is the page count rounded up. For example, 45 records at PageSize 20 gives
                // ceil(2.25) = 3.
                var results = new
                {
                    total = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in allData
                            select new
                            {
                                host.AttributeId,
                                host.AppliedTo_Type,
                                host.AppliedTo_List,
                                host.CaptionName,
                                host.CaptionType,
                                host.CaptionValue,
                                host.IsMandatory,
                                host.HelpText,
                                host.GDSUdid,
                                host.IsActive,
                                host.Service,
                                host.BookingType,
                                host.DefaultUDIDSet, //Flag to set as default
                                host.UDIDCode,
                                host.DependentUDID,
                                DependentUDIDName = captionList.Where(c => c.AttributeId == host.DependentUDID).Select(c => c.CaptionName).FirstOrDefault() == null ? host.DependentUDID.ToString() : captionList.Where(c => c.AttributeId == host.DependentUDID).Select(c => c.CaptionName).FirstOrDefault(),
                                host.UmbrellaCode,
                                host.CorporateId,
                                host.CompanyName
                            }).ToArray()
                };

                if (CopyCustomerId != null && CopyCustomerId != "")
                {
                    // The JSON result is built before the updates below run. The returned rows
                    // therefore show AppliedTo_List as it was before the copy.
                    var result = new JsonResult(results);
                    int records = results.records;
                    if (records != 0)
                    {
                        // Only the rows in results.rows are updated, meaning those
                        // GridCommonSettings returned, not every row that matched the filter.
                        for (int i = 0; i < results.rows.Length; i++)
                        {
                            if (results.rows[i].AppliedTo_List == null)
                            {
                                // A null list becomes the single token, for example "#9#". The
                                // values are passed as parameters {0} and {1} to ExecuteSqlRaw.
                                db.Database.ExecuteSqlRaw("update QCAttribute set AppliedTo_List= {0} where AttributeId={1}", "#" + CopyCustomerId + "#", results.rows[i].AttributeId);
                            }
                            else
                            {
                                // The token check skips rows that already name the customer, so
                                // repeating the copy adds no duplicate tokens.
                                if (!results.rows[i].AppliedTo_List.Contains("#" + CopyCustomerId + "#"))
                                {
                                    // The token is appended after a comma. For example, "#5#"
                                    // becomes "#5#,#9#".
                                    db.Database.ExecuteSqlRaw("update QCAttribute set AppliedTo_List= {0} where AttributeId={1}", results.rows[i].AppliedTo_List + ",#" + CopyCustomerId + "#", results.rows[i].AttributeId);
                                }
                            }
                        }
                    }
                    return result;
                }
                else
                {
                    return new JsonResult(results);
                }
            }
        }
        /// <summary>
        /// Inserts the row as given. SaveChanges fills any store-generated key, such as
        /// AttributeId, back into the passed object.
        /// </summary>
        public static void Add(QCAttribute objQCAttribute)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    db.QCAttribute.Add(objQCAttribute);
                    db.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in QCAttribute Add", ex);
                throw;

            }
        }
        /// <summary>
        /// Copies the editable fields from the passed object onto the stored row. Fields not listed
        /// here keep their stored values.
        /// </summary>
        public static void EditBranch(QCAttribute objQCAttribute)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // FetchById loads the row in its own, already disposed context, so it must be
                    // attached here before the update. If no row has this id, the null result
                    // makes Attach fail; that error is logged and rethrown.
                    QCAttribute _attributeMaster = FetchById(objQCAttribute.AttributeId);
                    db.QCAttribute.Attach(_attributeMaster);
                    _attributeMaster.AppliedTo_Type = objQCAttribute.AppliedTo_Type;
                    _attributeMaster.AppliedTo_List = objQCAttribute.AppliedTo_List;
                    _attributeMaster.CaptionName = objQCAttribute.CaptionName;
                    _attributeMaster.CaptionType = objQCAttribute.CaptionType;
                    _attributeMaster.CaptionValue = objQCAttribute.CaptionValue;
                    _attributeMaster.IsMandatory = objQCAttribute.IsMandatory;
                    _attributeMaster.BookingType = objQCAttribute.BookingType;
                    _attributeMaster.HelpText = objQCAttribute.HelpText;
                    _attributeMaster.GDSUdid = objQCAttribute.GDSUdid;
                    _attributeMaster.MaxLength = objQCAttribute.MaxLength;
                    _attributeMaster.IsActive = objQCAttribute.IsActive;
                    _attributeMaster.Service = objQCAttribute.Service;
                    _attributeMaster.ExecutionSequence = objQCAttribute.ExecutionSequence;
                    _attributeMaster.CustomerGroupID = objQCAttribute.CustomerGroupID;
                    _attributeMaster.UDIDCode = objQCAttribute.UDIDCode;
                    _attributeMaster.DefaultUDIDSet = objQCAttribute.DefaultUDIDSet;
                    _attributeMaster.AllowNewEntry = objQCAttribute.AllowNewEntry;
                    _attributeMaster.UmbrellaCode = objQCAttribute.UmbrellaCode;
                    _attributeMaster.DependentUDID = objQCAttribute.DependentUDID;
                    _attributeMaster.CorporateId = objQCAttribute.CorporateId;
                    // Update marks every property of the attached row as modified, so SaveChanges
                    // writes all columns, not just the changed ones.
                    db.QCAttribute.Update(_attributeMaster);
                    db.SaveChanges();
                }

            }
            catch (Exception ex)
            {
                Log.Error("Error in QCAttribute EditBranch", ex);
                throw;
            }
        }
        /// <summary>
        /// Sets IsMandatory to 1 or 0 for one attribute through ExecuteStoreCommand. The write is
        /// done by that command, not by tracked changes.
        /// </summary>
        public static void ChangeQCAttributeStatus(bool Status, int AttributeId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (Status)
                {
                    db.ExecuteStoreCommand("update QCAttribute set IsMandatory=1 where AttributeId='" + AttributeId + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update QCAttribute set IsMandatory=0 where AttributeId='" + AttributeId + "'");
                }
            db.SaveChanges();
            }

        }
        /// <summary>
        /// Same pattern as ChangeQCAttributeStatus, but it toggles IsActive, which most fetch
        /// methods here filter on.
        /// </summary>
        public static void ChangeQCAttributeActiveStatus(bool Status, int AttributeId)
        {
            using (STPEntities db = new STPEntities())
            {
                if (Status)
                {
                    db.ExecuteStoreCommand("update QCAttribute set IsActive=1 where AttributeId='" + AttributeId + "'");
                }
                else
                {
                    db.ExecuteStoreCommand("update QCAttribute set IsActive=0 where AttributeId='" + AttributeId + "'");
                }
                db.SaveChanges();
            }

        }
        
        /// <summary>
        /// A missing id is a silent no-op. Otherwise the row loaded by FetchById is attached to a
        /// new context and then removed, since it comes from a disposed one.
        /// </summary>
        public static void Delete(int AttributeId)
        {
            QCAttribute _attributeMaster = FetchById(AttributeId);
            if (_attributeMaster != null)
            {
                using (STPEntities db = new STPEntities())
                {
                    db.QCAttribute.Attach(_attributeMaster);
                    db.QCAttribute.Remove(_attributeMaster);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Adds CopyCustomerId to the AppliedTo_List of each listed attribute whose AppliedTo_Type
        /// equals AppliedTo. CustomerId is used only in the error log.
        /// </summary>
        public static void FetchGridData1(string AppliedTo, string CustomerId, string CopyCustomerId, string AttributeId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Leading commas are trimmed, so ",12,15" gives ["12","15"]. An empty entry,
                    // as in "12,,15", makes Convert.ToInt32 throw, and that error is logged and
                    // rethrown.
                    List<string> listattributeId = AttributeId.TrimStart(',').Split(',').ToList();
                    // A null or empty CopyCustomerId leaves every row unchanged.
                    if (CopyCustomerId != null && CopyCustomerId != "")
                    {
                        foreach (var item in listattributeId)
                        {
                            var QCAttribute = FetchById(Convert.ToInt32(item));
                            // Attributes of another type are skipped. An id with no row gives null
                            // here, and reading its type then throws.
                            if (AppliedTo == QCAttribute.AppliedTo_Type)
                            {
                                if (QCAttribute.AppliedTo_List == null)
                                {
                                    db.Database.ExecuteSqlRaw("update QCAttribute set AppliedTo_List= {0} where AttributeId={1}", "#" + CopyCustomerId + "#", QCAttribute.AttributeId);
                                }
                                else
                                {
                                    // Uses the same token append as FetchGridData. A customer
                                    // already present in the list is not added twice.
                                    if (!QCAttribute.AppliedTo_List.Contains("#" + CopyCustomerId + "#"))
                                    {
                                        db.Database.ExecuteSqlRaw("update QCAttribute set AppliedTo_List= {0} where AttributeId={1}", QCAttribute.AppliedTo_List + ",#" + CopyCustomerId + "#", QCAttribute.AttributeId);
                                    }
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchGridData1 AppliedTo {AppliedTo} CustomerId {CustomerId}", ex);
                throw;
            }
        }
        public static QCAttribute FetchByCaptionName(string CaptionName, int CorporateId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Matches the caption name exactly within one corporate. No ordering is
                    // applied, so if several rows match, which one is returned is up to the
                    // database.
                    return db.QCAttribute.Where(t => t.CaptionName == CaptionName && t.CorporateId == CorporateId).FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Id {CaptionName}", ex);
                throw;
            }
        }
        public static QCAttribute FetchByUDIDCode(string UDIDCode,int CorporateId)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Same lookup as FetchByCaptionName, but keyed on UDIDCode.
                    return db.QCAttribute.Where(t => t.UDIDCode == UDIDCode && t.CorporateId == CorporateId).FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchById Id {UDIDCode}", ex);
                throw;
            }
        }
        /// <summary>
        /// The comparison trims and upper-cases both sides, so " gl code" equals "GL CODE".
        /// excludeId lets an edit skip its own row; with the default 0, only a row whose id is 0 is
        /// skipped.
        /// </summary>
        public static bool CheckIfSameCaptionExists(string captionName, string appliedToType, int excludeId = 0)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.QCAttribute.Any(x => x.CaptionName.Trim().ToUpper() == captionName.Trim().ToUpper()
                                            && x.AppliedTo_Type.Trim().ToUpper() == appliedToType.Trim().ToUpper()
                                            && x.AttributeId != excludeId);               
            }
        }
        /// <summary>
        /// Checks whether a default-flagged row with the same caption and type already exists for a
        /// corporate. The AppliedTo_List argument is compared with CorporateId.
        /// </summary>
        public static bool CheckDefaultUDIDSet(string CaptionName, int AppliedTo_List, string appliedToType,bool DefaultUDIDSet, int excludeId = 0)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.QCAttribute.Any(x => x.DefaultUDIDSet== true && x.CaptionName.Trim().ToUpper() == CaptionName.Trim().ToUpper()
                                            && x.AppliedTo_Type.Trim().ToUpper() == appliedToType.Trim().ToUpper()
                                            && x.AttributeId != excludeId && x.CorporateId == AppliedTo_List);
            }
        }

        public static List<QCAttribute> FetchUDIDByCorporate(string corporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Selects the active default UDID rows of one corporate. corporateId must be
                // numeric for Convert.ToInt32.
                return db.QCAttribute.Where(v => v.IsActive == true && v.AppliedTo_Type == "Corporate" &&  v.DefaultUDIDSet == true && v.CorporateId == Convert.ToInt32(corporateId)).ToList();
                
            }
        }
        public static List<QCAttribute> FetchUDIDSetByCorporate(string corporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // Selects the active conditional and dynamic caption rows of one corporate, of all
                // three caption types, whatever their default flag.
                return db.QCAttribute.Where(v => v.IsActive == true && v.CaptionType != null && (v.CaptionType == nameof(En_QC_CaptionType.DynamicDropdown)|| v.CaptionType == nameof(En_QC_CaptionType.ConditionalDropdown)|| v.CaptionType == nameof(En_QC_CaptionType.ConditionalTextBox)) && v.AppliedTo_Type == "Corporate" && v.CorporateId == Convert.ToInt32(corporateId)).ToList();

            }
        }
        public static List<QCAttribute> FetchUDIDByCorporateForImport(string corporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // The import variant also needs a non-empty UDIDCode or CaptionName, so rows with
                // neither cannot be matched by an import.
                return db.QCAttribute.Where(v => v.IsActive == true && v.AppliedTo_Type == "Corporate" && (!string.IsNullOrEmpty(v.UDIDCode) || !string.IsNullOrEmpty(v.CaptionName)) && v.DefaultUDIDSet == true && v.CorporateId == Convert.ToInt32(corporateId)).ToList();

            }
        }
        public static List<QCAttribute> FetchUDIDSetByCorporateForImport(string corporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // This variant takes only rows whose DefaultUDIDSet is null or false, so it never
                // overlaps FetchUDIDByCorporateForImport, which takes only true.
                return db.QCAttribute.Where(v => v.IsActive == true && v.CaptionType != null && (v.CaptionType == nameof(En_QC_CaptionType.ConditionalDropdown) || v.CaptionType == nameof(En_QC_CaptionType.DynamicDropdown) || v.CaptionType == nameof(En_QC_CaptionType.ConditionalTextBox)) && v.AppliedTo_Type == "Corporate" && (!string.IsNullOrEmpty(v.UDIDCode)||!string.IsNullOrEmpty(v.CaptionName))  && (v.DefaultUDIDSet == null || v.DefaultUDIDSet == false) && v.CorporateId == Convert.ToInt32(corporateId)).ToList();

            }
        }
        public static List<QCAttribute> FetchUDIDByCorporateForJson(string corporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // The JSON variant keys on UmbrellaCode instead of UDIDCode; otherwise it follows
                // FetchUDIDByCorporateForImport.
                return db.QCAttribute.Where(v => v.IsActive == true && v.AppliedTo_Type == "Corporate" && (!string.IsNullOrEmpty(v.UmbrellaCode) || !string.IsNullOrEmpty(v.CaptionName)) && v.DefaultUDIDSet == true && v.CorporateId == Convert.ToInt32(corporateId)).ToList();
                
            }
        }
        public static List<QCAttribute> FetchUDIDSetByCorporateForJson(string corporateId)
        {
            using (STPEntities db = new STPEntities())
            {
                // It takes the non-default rows, with DefaultUDIDSet null or false, as the
                // counterpart of FetchUDIDByCorporateForJson.
                return db.QCAttribute.Where(v => v.IsActive == true && v.CaptionType != null && (v.CaptionType == nameof(En_QC_CaptionType.ConditionalDropdown) || v.CaptionType == nameof(En_QC_CaptionType.DynamicDropdown) || v.CaptionType == nameof(En_QC_CaptionType.ConditionalTextBox)) && v.AppliedTo_Type == "Corporate" && (!string.IsNullOrEmpty(v.UmbrellaCode) || !string.IsNullOrEmpty(v.CaptionName)) && (v.DefaultUDIDSet == null || v.DefaultUDIDSet == false) && v.CorporateId == Convert.ToInt32(corporateId)).ToList();

            }
        }
        public static List<vw_QC_Attribute> FetchVW_QCAttribute()
        {
            using (STPEntities db = new STPEntities())
            {
                // Loads the whole view without a filter or ordering.
                return db.vw_QC_Attribute.ToList();

            }
        }
        public static vw_QC_Attribute GetExistingQCAttribute(int corporateId, string udidCode, string captionName)
        {
            using (STPEntities db = new STPEntities())
            {
                // A row matches on either UDIDCode or CaptionName within the corporate. Without
                // ordering, if several match, which one is returned is up to the database.
                return db.vw_QC_Attribute.FirstOrDefault(x =>
                    x.CorporateId == corporateId &&
                    (x.UDIDCode == udidCode || x.CaptionName == captionName));
            }
        }
        #endregion
    }
}
