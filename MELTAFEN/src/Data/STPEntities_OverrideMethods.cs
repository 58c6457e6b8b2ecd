/*
 * Wraps SQL Server stored procedures as typed methods on the partial STPEntities class, each
 * running one EXEC statement through _context. Every method follows the same sequence: build an
 * output parameter for the procedure's return code, build one input SqlParameter per argument with
 * null turned into DBNull, run the statement, then read the return code. Procedures that return
 * rows go through _context.SqlQuery into an XResult type, and Mapster's Adapt then copies them
 * into the matching X_Result list that callers receive. Procedures that return no rows go through
 * _context.Database.ExecuteSqlRaw and hand back its affected-row count. The return code reaches
 * the caller only when an OutputParameter holder is passed in.
 */
using Mapster;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using STPSessionHelper;

namespace MELTAFEN.Data
{
    public partial class STPEntities
    {
        /// <summary>
        /// Runs spGetSuperPNRAllBooking with a user, a traveller and a booking-date window, and
        /// returns the rows as spGetSuperPNRAllBooking_Result. Any argument left null is sent as
        /// SQL NULL, so the procedure decides how a missing filter or an open date bound is
        /// treated. The method is virtual, so a derived context can replace it.
        /// </summary>
        public virtual List<spGetSuperPNRAllBooking_Result> spGetSuperPNRAllBooking(Int64? UserId, Int64? Travellerid, DateTime? FromBookingDate, DateTime? ToBookingDate, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            // The procedure's return code comes back through this output parameter because the
            // statement is written as EXEC @returnValue = ... It has no Value until the command
            // has run, which is why it is read only at the end.
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // Each argument uses ?? Convert.DBNull because a SqlParameter whose Value is a plain
            // null counts as not supplied. The call would then fail, or fall back to the
            // parameter's default, instead of sending NULL. SQL datetime has a narrower range than
            // .NET DateTime, so a value such as DateTime.MinValue makes the call throw before it
            // reaches the server.
            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "UserId", Value = UserId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.BigInt },
                    new SqlParameter { ParameterName = "Travellerid", Value = Travellerid ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.BigInt },
                    new SqlParameter { ParameterName = "FromBookingDate", Value = FromBookingDate ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.DateTime },
                    new SqlParameter { ParameterName = "ToBookingDate", Value = ToBookingDate ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.DateTime },
                    parameterreturnValue
                };
            // The output parameter has to be in parms so the server can write the return code into
            // it. The cancellation token is passed on to _context.SqlQuery, along with the
            // statement and the parameters.
            var result = _context.SqlQuery<spGetSuperPNRAllBookingResult>("EXEC @returnValue = [dbo].[spGetSuperPNRAllBooking] @UserId, @Travellerid, @FromBookingDate, @ToBookingDate", parms, cancellationToken);

            // Adapt builds a new list of spGetSuperPNRAllBooking_Result by copying members with
            // matching names from each query row. A destination member with no counterpart in the
            // query type keeps its default value.
            var resultConv = result.Adapt<List<spGetSuperPNRAllBooking_Result>>();
            // The ?. makes the return code optional: when no holder is passed, the value is
            // dropped. parameterreturnValue.Value is an object and can be DBNull if the server did
            // not set it, and it is handed to SetValue as that raw object.
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }        

        /// <summary>
        /// Looks up users through spGetUserbyEmailandGroupType, using an email, a group type and a
        /// user name.
        /// </summary>
        public virtual List<spGetUserbyEmailandGroupType_Result> spGetUserbyEmailandGroupType(string Email, string GroupType, string UserName, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // Size caps how many characters are sent. For example, a 450-character Email reaches
            // the server as its first 400 characters, and a 25-character GroupType arrives as its
            // first 20.
            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "Email", Size = 400, Value = Email ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.NVarChar },
                    new SqlParameter { ParameterName = "GroupType", Size = 20, Value = GroupType ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.NVarChar },
                    new SqlParameter { ParameterName = "UserName", Size = 400, Value = UserName ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.NVarChar },
                    parameterreturnValue
                };
            // The EXEC text passes the inputs by position, so their order here must match the
            // procedure's own parameter order. The @names only tie each placeholder to its
            // SqlParameter.
            var result = _context.SqlQuery<spGetUserbyEmailandGroupTypeResult>("EXEC @returnValue = [dbo].[spGetUserbyEmailandGroupType] @Email, @GroupType, @UserName", parms, cancellationToken);

            var resultConv = result.Adapt<List<spGetUserbyEmailandGroupType_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Runs spGetWebServiceUsage for one batch version number. A null BatchVersionNo is sent as
        /// NULL rather than leaving the parameter out.
        /// </summary>
        public virtual List<spGetWebServiceUsage_Result> spGetWebServiceUsage(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "BatchVersionNo", Value = BatchVersionNo ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.Int },
                    parameterreturnValue
                };
            // spGetWebServiceUsageResult and the returned spGetWebServiceUsage_Result are separate
            // types. Only members whose names match carry over in the Adapt step below.
            var result = _context.SqlQuery<spGetWebServiceUsageResult>("EXEC @returnValue = [dbo].[spGetWebServiceUsage] @BatchVersionNo", parms, cancellationToken);

            var resultConv = result.Adapt<List<spGetWebServiceUsage_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// spGetWSUsage takes no inputs and returns its rows mapped to spGetWSUsage_Result.
        /// </summary>
        public virtual List<spGetWSUsage_Result> spGetWSUsage(OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // The array holds only the return-code parameter. It still has to be supplied because
            // the EXEC text refers to @returnValue.
            var parms = new SqlParameter[] {

                    parameterreturnValue
                };
            var result = _context.SqlQuery<spGetWSUsageResult>("EXEC @returnValue = [dbo].[spGetWSUsage]", parms, cancellationToken);

            var resultConv = result.Adapt<List<spGetWSUsage_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Exports locale string resources. The ID list and the resource type are each sent as a
        /// single string, and any splitting of the list is left to the procedure.
        /// </summary>
        public virtual List<spLocaleStringResourceExport_Result> spLocaleStringResourceExport(string lstLocaleStringResourceID, string ResourceType, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // Size = -1 makes these varchar(max), so a long ID list is sent without truncation.
            // VarChar is non-Unicode, so characters outside the server's code page are not kept as
            // sent.
            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "lstLocaleStringResourceID", Size = -1, Value = lstLocaleStringResourceID ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.VarChar },
                    new SqlParameter { ParameterName = "ResourceType", Size = -1, Value = ResourceType ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.VarChar },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spLocaleStringResourceExportResult>("EXEC @returnValue = [dbo].[spLocaleStringResourceExport] @lstLocaleStringResourceID, @ResourceType", parms, cancellationToken);

            var resultConv = result.Adapt<List<spLocaleStringResourceExport_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Imports locale string resources from a DataTable in one call. The Int32 it returns is
        /// the ExecuteSqlRaw result, which is the affected-row count rather than the procedure's
        /// return code; that code is available only through returnValue.
        /// </summary>
        public virtual Int32 spLocaleStringResourceImport(DataTable LstLocalStringResource, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // Structured with TypeName sends the DataTable as a table-valued parameter of
            // [dbo].[LocaleStringResourceType]. Its columns must line up with that table type's
            // columns in order and type, or the server rejects the call.
            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "LstLocalStringResource", Value = LstLocalStringResource ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.Structured, TypeName = "[dbo].[LocaleStringResourceType]"},
                    parameterreturnValue
                };
            // ExecuteSqlRaw runs the statement without reading any result set. The row count it
            // returns is -1 when the procedure turns row counting off with SET NOCOUNT ON.
            var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[spLocaleStringResourceImport] @LstLocalStringResource", parms);
            // The output parameter can be read right away here because ExecuteSqlRaw has finished
            // the command by the time it returns.
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }

        /// <summary>
        /// Exports manual template details for one SearchId, sent as Int, or as NULL when it is
        /// null.
        /// </summary>
        public virtual List<spManualTemplateDetailsExport_Result> spManualTemplateDetailsExport(int? SearchId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "SearchId", Value = SearchId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.Int },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spManualTemplateDetailsExportResult>("EXEC @returnValue = [dbo].[spManualTemplateDetailsExport] @SearchId", parms, cancellationToken);

            var resultConv = result.Adapt<List<spManualTemplateDetailsExport_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Returns quotations for a user, filtered by quotetype. quotetype is sent as varchar(20),
        /// so a 30-character value arrives as its first 20 characters.
        /// </summary>
        public virtual List<spquotationall_Result> spquotationall(Int64? UserId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "UserId", Value = UserId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.BigInt },
                    new SqlParameter { ParameterName = "quotetype", Size = 20, Value = quotetype ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.VarChar },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spquotationallResult>("EXEC @returnValue = [dbo].[spquotationall] @UserId, @quotetype", parms, cancellationToken);

            var resultConv = result.Adapt<List<spquotationall_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Same call shape as spquotationall, with an extra CorporateId filter. Both ids are sent
        /// as BigInt, and as NULL when not given.
        /// </summary>
        public virtual List<spquotationall_CBR_Result> spquotationall_CBR(Int64? UserId, Int64? CorporateId, string quotetype, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "UserId", Value = UserId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.BigInt },
                    new SqlParameter { ParameterName = "CorporateId", Value = CorporateId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.BigInt },
                    new SqlParameter { ParameterName = "quotetype", Size = 20, Value = quotetype ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.VarChar },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spquotationall_CBRResult>("EXEC @returnValue = [dbo].[spquotationall_CBR] @UserId, @CorporateId, @quotetype", parms, cancellationToken);

            var resultConv = result.Adapt<List<spquotationall_CBR_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Runs spRelAppLock with a resource name, a lock owner and a database principal. The Int32
        /// returned is ExecuteSqlRaw's affected-row count, so a caller that needs the procedure's
        /// outcome must pass returnValue and read the code from there.
        /// </summary>
        public virtual Int32 spRelAppLock(string p_Resource, string p_LockOwner, string p_DbPrincipal, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // The sizes 510, 64 and 64 are character counts for NVarChar, and longer strings are
            // cut before sending. Two resource names that differ only after their 510th character
            // therefore reach the procedure as the same value.
            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "p_Resource", Size = 510, Value = p_Resource ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.NVarChar },
                    new SqlParameter { ParameterName = "p_LockOwner", Size = 64, Value = p_LockOwner ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.NVarChar },
                    new SqlParameter { ParameterName = "p_DbPrincipal", Size = 64, Value = p_DbPrincipal ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.NVarChar },
                    parameterreturnValue
                };
            var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[spRelAppLock] @p_Resource, @p_LockOwner, @p_DbPrincipal", parms);
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }

        /// <summary>
        /// Runs spReverseUpdateMarketAdminData for one batch version. Like the other non-query
        /// wrappers, it returns the affected-row count and exposes the return code only through
        /// returnValue.
        /// </summary>
        public virtual Int32 spReverseUpdateMarketAdminData(int? BatchVersionNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "BatchVersionNo", Value = BatchVersionNo ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.Int },
                    parameterreturnValue
                };
            var result = _context.Database.ExecuteSqlRaw("EXEC @returnValue = [dbo].[spReverseUpdateMarketAdminData] @BatchVersionNo", parms);
            returnValue?.SetValue(parameterreturnValue.Value);
            return result;
        }

        /// <summary>
        /// Takes an Int BookingId and reads the procedure's rows through _context.SqlQuery. Any
        /// rows the procedure selects come back as spSetIsFinalDestinationinBookingSegment_Result,
        /// and the return code comes back separately through returnValue.
        /// </summary>
        public virtual List<spSetIsFinalDestinationinBookingSegment_Result> spSetIsFinalDestinationinBookingSegment(int? BookingId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "BookingId", Value = BookingId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.Int },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spSetIsFinalDestinationinBookingSegmentResult>("EXEC @returnValue = [dbo].[spSetIsFinalDestinationinBookingSegment] @BookingId", parms, cancellationToken);

            var resultConv = result.Adapt<List<spSetIsFinalDestinationinBookingSegment_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Fetches booking detail rows for one MasterPNRNo, which is sent as BigInt.
        /// </summary>
        public virtual List<spSuperPNRWiseBookingDetail_Result> spSuperPNRWiseBookingDetail(Int64? MasterPNRNo, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "MasterPNRNo", Value = MasterPNRNo ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.BigInt },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spSuperPNRWiseBookingDetailResult>("EXEC @returnValue = [dbo].[spSuperPNRWiseBookingDetail] @MasterPNRNo", parms, cancellationToken);

            var resultConv = result.Adapt<List<spSuperPNRWiseBookingDetail_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Exports user-corporate rows for one language id and a list of user ids passed as a
        /// single string.
        /// </summary>
        public virtual List<spUserCorporateExport_Result> spUserCorporateExport(int? LanguageId, string lstUserId, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            // Size = -1 makes lstUserId varchar(max), so no length cap applies to the id list. A
            // null LanguageId is sent as NULL.
            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "LanguageId", Value = LanguageId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.Int },
                    new SqlParameter { ParameterName = "lstUserId", Size = -1, Value = lstUserId ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.VarChar },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spUserCorporateExportResult>("EXEC @returnValue = [dbo].[spUserCorporateExport] @LanguageId, @lstUserId", parms, cancellationToken);

            var resultConv = result.Adapt<List<spUserCorporateExport_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            return resultConv;
        }

        /// <summary>
        /// Exports visa documents for the bookings named in lstBookingID, which is sent as one
        /// varchar(max) string.
        /// </summary>
        public virtual List<spVisaDocumentExport_Result> spVisaDocumentExport(string lstBookingID, OutputParameter<int> returnValue = null, CancellationToken cancellationToken = default)
        {
            var parameterreturnValue = new SqlParameter { ParameterName = "returnValue", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.Int };

            var parms = new SqlParameter[] {
                    new SqlParameter { ParameterName = "lstBookingID", Size = -1, Value = lstBookingID ?? Convert.DBNull, Direction = System.Data.ParameterDirection.Input, SqlDbType = System.Data.SqlDbType.VarChar },
                    parameterreturnValue
                };
            var result = _context.SqlQuery<spVisaDocumentExportResult>("EXEC @returnValue = [dbo].[spVisaDocumentExport] @lstBookingID", parms, cancellationToken);

            var resultConv = result.Adapt<List<spVisaDocumentExport_Result>>();
            returnValue?.SetValue(parameterreturnValue.Value);
            // The return code is set after the rows are mapped, so if Adapt throws, the caller's
            // holder is never given a value.
            return resultConv;
        }
    }
}
