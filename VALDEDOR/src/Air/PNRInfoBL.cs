/*
 * Turns the PNR_info object held in session into dictionaries for selection lists, and checks
 * whether a PNR exists in BookMaster. Each list method reads the session copy on its own and
 * returns an empty dictionary when the session holds no PNR or the relevant list is empty. Entries
 * are added with Dictionary.Add, so two entries producing the same key throw. FillPassengerDetails
 * converts the same session passengers into a PassengerDetailsRequest.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Air
{
    public static class PNRInfoBL
    {
        /// <summary>
        /// Returns true when any booking has this PNR number; any database error is reported as
        /// false.
        /// </summary>
        public static bool IsPNRExitInDB(string PNRNo)
        {
            bool _IsPnrCreated = false;
            try
            {
                using (var _db = new MELTAFEN.Data.STPEntities())
                {
                    _IsPnrCreated = _db.BookMaster.Any(w => w.PNRNo == PNRNo);
                }
            }
            catch (Exception err)
            {
                return false;
            }
            return _IsPnrCreated;
        }
        /// <summary>
        /// Keys combine the name number with the passenger's last and first name, and values are
        /// the passenger type. Replace removes every '0' character, not only leading ones, so
        /// "01.1" becomes "1.1".
        /// </summary>
        public static Dictionary<string, string> Fetch_Pax_NameNumberList()
        {
            Dictionary<string, string> _dictPaxList = new Dictionary<string, string>();
            PNR_info _objPnrInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
            if (_objPnrInfo != null && _objPnrInfo.Passenger_List != null && _objPnrInfo.Passenger_List.Count > 0)
            {
                // Passengers are ordered by NameNumber compared as strings.
                foreach (Passenger itemPass in _objPnrInfo.Passenger_List.OrderBy(s => s.NameNumber))
                {
                    _dictPaxList.Add(itemPass.NameNumber.Replace("0", "") + " - " + itemPass.LastName + " " + itemPass.FirstName, itemPass.PaxType);
                }
            }
            return _dictPaxList;
        }
        /// <summary>
        /// Works like Fetch_Pax_NameNumberList, but each value is the zero-stripped name number
        /// instead of the passenger type. The supplier comes from the session search result, and
        /// both branches of the provider check add the same entry.
        /// </summary>
        public static Dictionary<string, string> Fetch_Pax_NameNumberTypeList()
        {
            Dictionary<string, string> _dictPaxList = new Dictionary<string, string>();
            string _Provider = "";
            PNR_info _objPnrInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
            if (SessionHelper.GetObjectFromJson<AirResult>(En_Session.SearchAirResult.ToString()) != null)
            {
                _Provider = SessionHelper.GetObjectFromJson<AirResult>(En_Session.SearchAirResult.ToString()).Supplier.ToString();
            }
            if (_objPnrInfo != null && _objPnrInfo.Passenger_List != null && _objPnrInfo.Passenger_List.Count > 0)
            {
                foreach (Passenger itemPass in _objPnrInfo.Passenger_List.OrderBy(s => s.NameNumber))
                {
                    if (_Provider == En_Provider.Spicejet.ToString())
                    {
                        _dictPaxList.Add(itemPass.NameNumber.Replace("0", "") + " - " + itemPass.LastName + " " + itemPass.FirstName, itemPass.NameNumber.Replace("0", ""));
                    }
                    else
                    {
                        _dictPaxList.Add(itemPass.NameNumber.Replace("0", "") + " - " + itemPass.LastName + " " + itemPass.FirstName, itemPass.NameNumber.Replace("0", ""));
                    }
                }
            }
            return _dictPaxList;
        }
        /// <summary>
        /// Numbers segments in list order, so keys run S1, S2 and so on, each mapping to that
        /// segment's SegmentNo.
        /// </summary>
        public static Dictionary<string, string> Fetch_Segment_List()
        {
            int _Sno = 0;
            Dictionary<string, string> _dictSegmentList = new Dictionary<string, string>();
            PNR_info _objPnrInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
            if (_objPnrInfo != null && _objPnrInfo.Segment_List != null && _objPnrInfo.Segment_List.Count > 0)
            {
                foreach (Segment itemSeg in _objPnrInfo.Segment_List)
                {
                    _dictSegmentList.Add("S" + (_Sno + 1), itemSeg.SegmentNo);
                    _Sno = _Sno + 1;
                }
            }
            return _dictSegmentList;
        }
        /// <summary>
        /// Fixed price-type options whose keys equal their values.
        /// </summary>
        public static Dictionary<string, string> Fetch_PriceType_List()
        {
            return new Dictionary<string, string>
            {
                { "RP-RU","RP-RU"},
                { "RP","RP"},
                { "RU","RU"},
                { "RW","RW"}
            };
        }
        /// <summary>
        /// Maps each PQNo to its total, skipping INF and INS passenger types. With
        /// IsItineraryChangedSelect false, quotes flagged IsItineraryChanged are also left out; the
        /// default of true keeps them.
        /// </summary>
        public static Dictionary<string, string> Fetch_PQList(bool IsItineraryChangedSelect = true)
        {
            Dictionary<string, string> _dictPQList = new Dictionary<string, string>();
            PNR_info _objPnrInfo = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
            if (_objPnrInfo != null && _objPnrInfo.PQ_List != null && _objPnrInfo.PQ_List.Count > 0)
            {
                foreach (PQ itemPq in _objPnrInfo.PQ_List.Where(c => c.PaxType != En_PaxType.INF.ToString() && c.PaxType != En_PaxType.INS.ToString()))
                {
                    if (!IsItineraryChangedSelect)
                    {
                        if (!itemPq.IsItineraryChanged)
                        {
                            _dictPQList.Add(itemPq.PQNo, itemPq.Total.ToString());
                        }
                    }
                    else
                    {
                        _dictPQList.Add(itemPq.PQNo, itemPq.Total.ToString());
                    }
                }
            }
            return _dictPQList;
        }
        /// <summary>
        /// Expects a PNR_info with a passenger list in session. Each PaxType must be an En_PaxType
        /// name, or Enum.Parse throws. The PassengerDetails list is created on the first passenger,
        /// so it stays null when there are no passengers.
        /// </summary>
        public static PassengerDetailsRequest FillPassengerDetails()
        {
            PassengerDetailsRequest _obj = new PassengerDetailsRequest();
            En_Session value = En_Session.PNR_Info;
            PNR_info _pnrObj = SessionHelper.GetObjectFromJson<PNR_info>(value.ToString());
            foreach (Passenger item in _pnrObj.Passenger_List)
            {
                PassengerDetails _pd = new PassengerDetails();
                _pd.FirstName = item.FirstName;
                _pd.LastName = item.LastName;
                _pd.Type = (En_PaxType)Enum.Parse(typeof(En_PaxType), item.PaxType);
                _pd.Email = item.Email;
                if (_obj.PassengerDetails == null)
                {
                    _obj.PassengerDetails = new List<PassengerDetails>();
                }
                _obj.PassengerDetails.Add(_pd);
            }
            return _obj;
        }
    }
}
