/*
 * Reads lookup data through a new STPEntities context for each call and shapes it for callers.
 * Common list entries of one type become value-to-name dictionaries or name lists. They are
 * filtered by the language from CommonBL.GetLanguageId or by language id 1, and sorted by
 * SortOrder or by Name. Other methods build a list of time labels, list approved order-only
 * bookings, look up single entries by name, value or dropdown id, and get next order, LPO and
 * master PNR numbers from stored procedures or, for the PNR, from CommonBL. Settings read through
 * Shared.Value switch the time list and the PNR path.
 */
#nullable disable


using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;

namespace VALDEDOR
{
    public static class CommonListsBL
    {

        public static Dictionary<string, string> FetchList(string commonListType, bool alphabeticallysort = false)
        {

            using (var _db = new STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();

                if (alphabeticallysort == false)
                {

                    // Keys are Value and entries are Name. A repeated Value within one type and
                    // language makes ToDictionary throw. ToDictionary runs the query before the
                    // using block disposes the context.
                    return (from i in _db.CommonLists
                                .Where(c => c.LanguageId == _langId && c.Type == commonListType)
                                .OrderBy(c => c.SortOrder)
                            select new { i.Name, i.Value }).ToDictionary(i => i.Value, i => i.Name);
                }
                else
                {
                    // Same query as above, but ordered by the display Name instead of SortOrder.
                    return (from i in _db.CommonLists
                                .Where(c => c.LanguageId == _langId && c.Type == commonListType)
                                .OrderBy(c => c.Name)
                            select new { i.Name, i.Value }).ToDictionary(i => i.Value, i => i.Name);
                }
            }

            

        }
        /// <summary>
        /// Works like FetchList, but is pinned to a fixed language id rather than the one from
        /// CommonBL.GetLanguageId, so the result does not follow the session language.
        /// </summary>
        public static Dictionary<string, string> FetchOnlyEnglishList(string commonListType, bool alphabeticallysort = false)
        {

            using (var _db = new STPEntities())
            {
                int _langId = 1; //Always English 

                if (alphabeticallysort == false)
                {

                    return (from i in _db.CommonLists
                                .Where(c => c.LanguageId == _langId && c.Type == commonListType)
                                .OrderBy(c => c.SortOrder)
                            select new { i.Name, i.Value }).ToDictionary(i => i.Value, i => i.Name);
                }
                else
                {
                    return (from i in _db.CommonLists
                                .Where(c => c.LanguageId == _langId && c.Type == commonListType)
                                .OrderBy(c => c.Name)
                            select new { i.Name, i.Value }).ToDictionary(i => i.Value, i => i.Name);
                }
            }

        }
        /// <summary>
        /// Returns only the Name column, in the same two sort orders as FetchList. An unknown type
        /// gives an empty list rather than null.
        /// </summary>
        public static List<string> FetchList_String(string commonListType, bool alphabeticallysort = false)
        {
            
            using (var _db = new STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();

                if (alphabeticallysort == false)
                {
                    List<string> _data = _db.CommonLists.Where(c => c.LanguageId == _langId && c.Type == commonListType)
                            .OrderBy(c => c.SortOrder).Select(i => i.Name).AsNoTracking().ToList();
                    _db.Dispose();
                    return _data;
                }
                else
                {
                    List<string> _data = _db.CommonLists.Where(c => c.LanguageId == _langId && c.Type == commonListType)
                            .OrderBy(c => c.Name).Select(i => i.Name).AsNoTracking().ToList();
                    _db.Dispose();
                    return _data;
                }
            }
          
        }
        /// <summary>
        /// Reads active TripType_ServiceRule rows, not CommonLists. Both branches sort by TripType,
        /// and neither the type argument nor the language id enters the query.
        /// </summary>
        public static List<string> FetchTripTypeList_String(string commonListType, bool alphabeticallysort = false)
        {
           
            using (var _db = new STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();

                if (alphabeticallysort == false)
                {
                    return _db.TripType_ServiceRule.Where(c=>c.IsActive==true)
                            .OrderBy(c => c.TripType).Select(i => i.TripType).ToList();
                }
                else
                {
                    return _db.TripType_ServiceRule.Where(c => c.IsActive == true)
                            .OrderBy(c => c.TripType).Select(i => i.TripType).ToList();
                }
            }
            
        }


        public static List<string> FetchTimeList_String()
        {
            // A missing or empty Sabre_IsActive setting counts as 0. A non-numeric value makes
            // Convert.ToInt32 throw.
            int _SabreIsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Sabre_IsActive")) ? "0" : Shared.Value("Sabre_IsActive"));
            List<string> timeList = new List<string>();
            string StrTime = string.Empty;
            StrTime = "AnyTime";
            timeList.Add(StrTime);
            // With the flag at 1 the list starts AnyTime, Morning, Afternoon, Evening. Otherwise
            // only AnyTime comes before the hours.
            if (_SabreIsActive == 1)
            {
                StrTime = "Morning";
                timeList.Add(StrTime);
                
                StrTime = "Afternoon";
                timeList.Add(StrTime);

                StrTime = "Evening";
                timeList.Add(StrTime);
            }
            // Adds 24 zero-padded hour labels. For i = 7, the string "7" has one character, so the
            // label is "07:00"; i = 15 gives "15:00". The list ends with 25 or 28 entries.
            for (int i = 00; i <= 23; i++)
            {
                string j = i.ToString();

                StrTime = string.Empty;
                if (j.Length > 1)
                {
                    StrTime = i.ToString() + ":00";
                }
                else
                {
                    StrTime = "0" + i.ToString() + ":00";
                }
                timeList.Add(StrTime);
            }

            return timeList;
        }
        public static List<string> FetchOrder(int CorprateId, int SubAgencyId, string BookingType)
        {
            
            using (var _db = new STPEntities())
            {
                // Returns the OrderDetails column of each row from Usp_FetchOrderNumber, in the
                // order the procedure yields them.
                return _db.Usp_FetchOrderNumber(CorprateId, SubAgencyId, BookingType)
                    .Select(c => c.OrderDetails).ToList();
            }

           
        }

        /// <summary>
        /// Maps display keys for approved order-only bookings to their BookingId. Any exception
        /// returns whatever was added before it, which may be empty.
        /// </summary>
        public static Dictionary<string, int> FetchOrderList(int CorprateId, int SubAgencyId, string BookingType, int BookingId)
        {
            Dictionary<string, int> _data = new Dictionary<string, int>();
            try
            {
                using (var _db = new STPEntities())
                {
                    List<BookMaster> _booking = new List<BookMaster>();
                    // SubAgencyId takes precedence over CorprateId. When neither is positive, no
                    // query runs and the result is empty.
                    if (SubAgencyId > 0)
                    {
                        _booking = _db.BookMaster.Where(c => c.OrderNo != null && c.SubAgencyId == SubAgencyId
                            && c.BookingType == BookingType
                            && (c.PaymentType.Contains("OrderOnly") && c.TRStatus == "Approved")).ToList();
                    }
                    else if (CorprateId > 0)
                    {
                        _booking = _db.BookMaster.Where(c => c.OrderNo != null && c.CorporateId == CorprateId
                           && c.BookingType == BookingType
                           && (c.PaymentType.Contains("OrderOnly") && c.TRStatus == "Approved")).ToList();
                    }
                    // BookingId narrows the rows already loaded, in memory, rather than in the
                    // database query.
                    if (BookingId > 0)
                    {
                        _booking = _booking.Where(c => c.BookingId == BookingId).ToList();
                    }
                    foreach (var _val in _booking)
                    {
                        // OrderNo 42 with MainPersonName Ann gives the key TRNo_42_Ann. Two
                        // bookings with the same key make Add throw, and the catch turns that into
                        // a partial result.
                        var _tRNo = "TRNo_" + _val.OrderNo + "_" + _val.MainPersonName;
                        _data.Add(_tRNo, _val.BookingId);
                    }
                }
                
                return _data;
            }
            catch (Exception)
            {
                return _data;
            }
        }
        public static long? AutoGeneratedNextOrderNo(int CorprateId)
        {
            using (var _db = new STPEntities())
            {
                // The procedure is expected to return one row; SingleOrDefault throws if it
                // returns more.
                List<Usp_AutoGeneratedNextOrderNo_Result> _data = _db.Usp_AutoGeneratedNextOrderNo(CorprateId).ToList();

                Usp_AutoGeneratedNextOrderNo_Result _obj = _data.SingleOrDefault();
                return _obj.NextOrderNo;
            }
           
        }

        public static long? AutoGeneratedNextMasterPNRNo()
        {
            long? _data = 0;
            // When MISC_GenerateRandomSuperPNRNo parses to 1, the number comes from
            // CommonBL.GenerateRandomSuperPNRNO. An empty or missing setting counts as 0 and uses
            // the stored procedure instead.
            if (Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_GenerateRandomSuperPNRNo")) ? "0" : Shared.Value("MISC_GenerateRandomSuperPNRNo")) == 1)
            {
                _data = CommonBL.GenerateRandomSuperPNRNO();
            }
            else
            {
                using (var _db = new STPEntities())
                {
                    _data = _db.Usp_GenerateNextMasterPNRNo().Select(s => s.NEXTMasterPNRNo).SingleOrDefault();
                }
            }
            // Convert.ToInt64 turns a null result into 0, so the caller always gets a value even
            // though the return type is nullable.
            return Convert.ToInt64(_data);

        }

        public static long? AutoGeneratedNextLPONo(int CorprateId)
        {
            using (var _db = new STPEntities())
            {
                List<Usp_GenerateNextLOPNO_Result> _data = _db.Usp_GenerateNextLOPNO(CorprateId).ToList();
                // As with the order number, more than one row from Usp_GenerateNextLOPNO makes
                // SingleOrDefault throw.
                Usp_GenerateNextLOPNO_Result _obj = _data.SingleOrDefault();
                return _obj.NEXTLOPNO;
            }
        }
        public static string checkCommanListByName(string commonListType, string commanListName)
        {
            using (var _db = new STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();
                // Name is compared case-insensitively by lowering both sides. With several
                // matches, the first row returned wins, since no order is applied.
                CommonLists _obj = _db.CommonLists.Where(c => c.LanguageId == _langId && c.Type == commonListType && c.Name.ToLower() == commanListName.ToLower()).FirstOrDefault();
                // An empty string, not null, signals that no entry matched.
                return _obj == null ? "" : _obj.Value;
            }
        }

        public static string GetCommanListByNameAndValue(string commonListType, string commanListValue)
        {
            using (var _db = new STPEntities())
            {
                int _langId = CommonBL.GetLanguageId();
                // Reverse lookup: Value must match exactly, Type is compared case-insensitively,
                // and the Name is returned. An empty string comes back when nothing matches.
                CommonLists _obj = _db.CommonLists.Where(c => c.LanguageId == _langId && c.Value == commanListValue && c.Type.ToLower()==commonListType.ToLower()).FirstOrDefault();
                return _obj == null ? "" : _obj.Name;
            }
        }

        public static string GetCommanListByEnfNameAndValue(string commonListType, string commanListValue)
        {
            using (var _db = new STPEntities())
            {
                // Same lookup, pinned to language id 1 instead of the id from
                // CommonBL.GetLanguageId.
                CommonLists _obj = _db.CommonLists.Where(c => c.LanguageId == 1 && c.Value == commanListValue && c.Type.ToLower() == commonListType.ToLower()).FirstOrDefault();
                return _obj == null ? "" : _obj.Name;
            }
        }
        public static string GetCommonListValue(int DropDownId)
        {
            try
            {
                int LanguageId = CommonBL.GetLanguageId();
                using (STPEntities _db = new STPEntities())
                {
                    // Selects the Name column of the first row with this DropdownId in the current
                    // language. Null comes back when no row matches, while an exception gives an
                    // empty string.
                    string _Value = _db.CommonLists.Where(c => c.DropdownId == DropDownId && c.LanguageId == LanguageId).Select(c => c.Name).FirstOrDefault();
                    return _Value;
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
