/*
 * Keeps each passenger's cabin-bag choice and the optional flexi-fare surcharges in an air fare's
 * price breakdown. The two cabin-baggage methods share one read-modify-write cycle. They load the
 * search for passenger counts and the fare stored under the FareRules_AvailRequest session key,
 * change one passenger's slot in the outbound (f = 0) or return (f = 1) arrays, and total both
 * arrays into a single Baggage price row and the fare's NetPrice. They then write the fare back to
 * the session. The flexi-fare methods load a fare by id, add or subtract each non-infant row's
 * FlexiFare and the leg's FlexiFareAmount, and return the object without saving it.
 */
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using VALDEDOR.WebService;
using System;
using System.Linq;
using System.Reflection;

namespace VALDEDOR.Air
{
    public static partial class AirSubAgentFeeBL
    {
        /// <summary>
        /// Stores the cabin bag chosen for passenger _paxindex on leg f and reprices the fare. For
        /// NDC fares the amount is the text after the last '-' in Bagcode, so "X-25" gives 25. A
        /// code without '-' is parsed whole, and a non-numeric one throws FormatException, which is
        /// logged and rethrown wrapped. Other suppliers, or a blank description or code, leave the
        /// bag total at 0, but the Baggage row and NetPrice are still rewritten.
        /// </summary>
        public static AirResult CalculateCabinBaggage(string BagDecription, string Bagcode,int f,int _paxindex)
        {

          decimal server = 0;
            decimal A = 0;
            AirSearch _Sparam = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            // PaxType[0] is read without a length check. A child count is added only when
            // PaxType[1] is CHD, and infants get no slot. For example, 2 + 1 passengers give
            // arrays of length 3, so _paxindex must be 0 to 2.
            int _n_psg = _Sparam.PaxType[0].Qty;
            int _c_psg = 0;
            if (_Sparam.PaxType.Length > 1 && _Sparam.PaxType[1].Type == En_PaxType.CHD)
            {
                _c_psg = _Sparam.PaxType[1].Qty;
            }
            AirResult _fareList = STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.FareRules_AvailRequest.ToString());
            // A new array is allocated on every call but is attached only when the leg's array is
            // still null, so earlier selections kept in the session survive. Anything thrown up to
            // the try below is not logged by its catch.
            Decimal[] CardAmout = new Decimal[_n_psg + _c_psg];
            String[] PreSelectedCabinBagCode = new String[_n_psg + _c_psg];


            // Only the array for the leg being edited is created here. The other array may stay
            // null, and the summing loops below allow for that.
            if (_fareList.CabinBagAmount == null && f == 0)
            {
                _fareList.CabinBagAmount = CardAmout;
                _fareList.PreSelectedCabinBagCode = PreSelectedCabinBagCode;
            }
            if (_fareList.CabinBagAmount1 == null && f == 1)
            {
                _fareList.CabinBagAmount1 = CardAmout;
                _fareList.PreSelectedCabinBagCode1 = PreSelectedCabinBagCode;
            }
            try
            {
 

                if (BagDecription.Trim().Length > 0 && Bagcode.Trim().Length > 0)
                {
                    if (_fareList.Supplier ==En_Provider.NDC.ToString())
                    {
                        if (f == 0)
                        {
                            _fareList.CabinBagAmount[_paxindex] = Bagcode != "" ? Convert.ToDecimal(Bagcode.Split('-').Last()) : 0;
                            _fareList.PreSelectedCabinBagCode[_paxindex] = Bagcode;

                        }
                        else if (f == 1)
                        {
                            _fareList.CabinBagAmount1[_paxindex] = Bagcode != "" ? Convert.ToDecimal(Bagcode.Split('-').Last()) : 0;
                            _fareList.PreSelectedCabinBagCode1[_paxindex] = Bagcode;
                        }

                        if (_fareList.CabinBagAmount != null)
                        {
                            // The total covers both legs and every passenger. For example,
                            // outbound [25, 0, 10] plus return [15, 0, 0] gives 50.
                            foreach (var sum in _fareList.CabinBagAmount)
                            {
                                server += sum;
                            }
                        }

                        if (_fareList.CabinBagAmount1 != null)
                        {
                            foreach (var sum in _fareList.CabinBagAmount1)
                            {
                                server += sum;
                            }
                        }
                    }
                }

                // Existing Baggage rows take the new total in all four price fields, so picking a
                // different bag overwrites the old amount instead of adding to it.
                foreach (var item in _fareList.PriceInfo.Where(c => c.PaxType == En_PaxType.Baggage.ToString()))
                {
                    item.ServiceFee = server;
                    item.NetPrice = server;
                    item.TotalPrice = server;
                    item.EquivPrice = server;
                }

                // IsCabinBaggae is saved with the fare, so the Baggage row is appended only once;
                // later calls update it through the loop above. The row has PaxQty 1 because
                // server already holds the total for everyone.
                if (!_fareList.IsCabinBaggae && server >= 0)
                {
                    PriceInfo[] _pInfo = new PriceInfo[_fareList.PriceInfo.Length + 1];
                    _pInfo = _fareList.PriceInfo;
                    Array.Resize(ref _pInfo, _fareList.PriceInfo.Length + 1);
                    _pInfo[_fareList.PriceInfo.Length] = new PriceInfo()
                    {
                        PaxType = En_PaxType.Baggage.ToString(),
                        PaxQty=1,
                        ServiceFee=server,
                        EquivPrice = server,
                        NetPrice = server,
                        TotalPrice = server
                    };
                    _fareList.PriceInfo = _pInfo;
                    _fareList.IsCabinBaggae = true;
                }
                // The Baggage row is skipped so the bag total enters NetPrice only once, through
                // server. Example: rows with TotalPrice 100, AgencyFee 5, PaxQty 2 and TotalPrice
                // 80, AgencyFee 5, PaxQty 1 give 210 + 85 = 295, and 50 of bags makes NetPrice
                // 345.
                foreach (var item in _fareList.PriceInfo.Where(c => c.PaxType != En_PaxType.Baggage.ToString()))
                {
                    A += (item.TotalPrice + item.AgencyFee) * item.PaxQty;
                }

                _fareList.NetPrice = A + server;
                _fareList.TotalCabinBaggageAmt = server;
                // Saving under the same key lets the next selection see this passenger's slot and
                // the IsCabinBaggae flag.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FareRules_AvailRequest.ToString(), _fareList);
                return _fareList;
            }
            catch (Exception excp)
            {
                Log.Error("Error in CalculateCabinBaggage BagDescritption " + BagDecription + " BagCode " + Bagcode, excp);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodBase.GetCurrentMethod(), excp));
            }

        }


       /// <summary>
       /// Clears the cabin bag for passenger _paxindex on leg f and reprices the fare the same way
       /// CalculateCabinBaggage does. The BagDecription and Bagcode passed in are overwritten, so
       /// their values play no part. The slot is zeroed and its code nulled before the try, and for
       /// NDC fares it is zeroed again. For other suppliers the bag total stays 0.
       /// </summary>
       public static AirResult CalculateCabinBaggageToggle(string BagDecription, string Bagcode,int f,int _paxindex)
        {
            decimal NetSubtotalPrice = 0;
            decimal server = 0;
            AirSearch _Sparam = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            int _n_psg = _Sparam.PaxType[0].Qty;
            int _c_psg = 0;
            if (_Sparam.PaxType.Length > 1 && _Sparam.PaxType[1].Type == En_PaxType.CHD)
            {
                _c_psg = _Sparam.PaxType[1].Qty;
            }

            AirResult _fareList = STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.FareRules_AvailRequest.ToString());
            Decimal[] CardAmout = new Decimal[_n_psg + _c_psg];
            String[] PreSelectedCabinBagCode = new String[_n_psg + _c_psg];


            if (_fareList.CabinBagAmount == null && f == 0)
            {
                _fareList.CabinBagAmount = CardAmout;
                _fareList.PreSelectedCabinBagCode = PreSelectedCabinBagCode;
            }
            if (_fareList.CabinBagAmount1 == null && f == 1)
            {
                _fareList.CabinBagAmount1 = CardAmout;
                _fareList.PreSelectedCabinBagCode1 = PreSelectedCabinBagCode;
            }

            if (f == 0)
            {
                // An out-of-range _paxindex makes SetValue throw IndexOutOfRangeException here,
                // before the try, so it is not logged.
                _fareList.CabinBagAmount.SetValue(Convert.ToDecimal(0), _paxindex);
                _fareList.PreSelectedCabinBagCode.SetValue(null, _paxindex);
            }

            if (f == 1)
            {
                _fareList.CabinBagAmount1.SetValue(Convert.ToDecimal(0), _paxindex);
                _fareList.PreSelectedCabinBagCode1.SetValue(null, _paxindex);
            }
            BagDecription = "";
            Bagcode = "";
            try
            {
                if (_fareList.Supplier == En_Provider.NDC.ToString())
                {

                    BagDecription = "No Bag";
                    Bagcode =null;
                    if (f == 0)
                    {
                        // BagDecription is "No Bag" at this point, so the amount is always 0 and
                        // the code is null.
                        _fareList.CabinBagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        _fareList.PreSelectedCabinBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        _fareList.CabinBagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        _fareList.PreSelectedCabinBagCode1[_paxindex] = Bagcode;
                    }

                    // The other passengers' selections on both legs still count. For example,
                    // clearing the 25 from [25, 0, 10] + [15, 0, 0] leaves a total of 25.
                    if (_fareList.CabinBagAmount != null)
                    {
                        foreach (var sum in _fareList.CabinBagAmount)
                        {
                            server += sum;
                        }
                    }

                    if (_fareList.CabinBagAmount1 != null)
                    {
                        foreach (var sum in _fareList.CabinBagAmount1)
                        {
                            server += sum;
                        }
                    }
                }

                foreach (var item in _fareList.PriceInfo.Where(c => c.PaxType == En_PaxType.Baggage.ToString()))
                {
                    item.ServiceFee = server;
                    item.NetPrice = server;
                    item.TotalPrice = server;
                    item.EquivPrice = server;
                }

                // This is the same one-time Baggage row as in CalculateCabinBaggage, so clearing a
                // bag before any was chosen still adds a zero-priced row.
                if (!_fareList.IsCabinBaggae && server >= 0)
                {
                    PriceInfo[] _pInfo = new PriceInfo[_fareList.PriceInfo.Length + 1];
                    _pInfo = _fareList.PriceInfo;
                    Array.Resize(ref _pInfo, _fareList.PriceInfo.Length + 1);
                    _pInfo[_fareList.PriceInfo.Length] = new PriceInfo()
                    {
                        PaxType = En_PaxType.Baggage.ToString(),
                        PaxQty = 1,
                        ServiceFee = server,
                        EquivPrice = server,
                        NetPrice = server,
                        TotalPrice = server
                    };
                    _fareList.PriceInfo = _pInfo;
                    _fareList.IsCabinBaggae = true;
                }
                foreach (var item in _fareList.PriceInfo.Where(c => c.PaxType != En_PaxType.Baggage.ToString()))
                {
                    NetSubtotalPrice += (item.TotalPrice + item.AgencyFee) * item.PaxQty;
                }

                // NetPrice is rebuilt from the non-baggage rows, not reduced by the removed
                // amount.
                _fareList.NetPrice = NetSubtotalPrice + server;
                _fareList.TotalCabinBaggageAmt = server;
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.FareRules_AvailRequest.ToString(), _fareList);
                return _fareList;
            }
            catch (Exception excp)
            {
                Log.Error("Error in CalculateCabinBaggageToggel BagDescritption " + BagDecription + " BagCode " + Bagcode, excp);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodBase.GetCurrentMethod(), excp));
            }
        }

        /// <summary>
        /// Removes the element at index by shifting the later elements down and shrinking the
        /// array, then hands the new array back through ref. Example: [a, b, c, d] with index 1
        /// becomes [a, c, d, d] and then [a, c, d]. The index must lie inside the array.
        /// </summary>
        public static void RemoveAt<T>(ref T[] arr, int index)
        {
            for (int i = index; i < arr.Length - 1; i++)
            {
                // moving elements downwards, to fill the gap at [index]
                arr[i] = arr[i + 1];
            }
            // finally, let's decrement Array's size by one
            Array.Resize(ref arr, arr.Length - 1);
        }


        /// <summary>
        /// Turns the flexi fare on or off for leg _index of the fare with this Id. Only Status true
        /// with _index 0 adds; every other combination subtracts. Nothing checks IsFlexiFare first,
        /// so calls for the same leg must alternate on and off to keep the prices balanced. The
        /// fetch is outside the try, and the changed fare is returned without being saved.
        /// </summary>
        public static AirResult AddFlexiFare(int Id, bool Status,int _index)
        {
            AirResult paramFare = AirSearchBL.FetchByAirResultId(Id,true);
            try
            {
                if (Status && _index == 0)
                {
                    // Rows with PaxType INFANT are untouched. NetPrice moves by FlexiFare for each
                    // passenger and ServiceFee by one FlexiFare, so FlexiFare 20 with PaxQty 2
                    // adds 40 and 20.
                    foreach (var item in paramFare.PriceInfo.Where(c => c.PaxType != En_PaxType.INFANT.ToString()))
                    {
                        item.NetPrice = item.NetPrice + (item.FlexiFare * item.PaxQty);
                        item.ServiceFee = item.ServiceFee + item.FlexiFare;
                    }
                    // The fare total moves by the leg's FlexiFareAmount, not by the sum of the row
                    // changes above. AirResultFromTo must have an entry at _index.
                    paramFare.NetPrice = paramFare.NetPrice + paramFare.AirResultFromTo[_index].FlexiFareAmount;
                    paramFare.AirResultFromTo[_index].IsFlexiFare = Status;
                }
                else
                {
                    foreach (var item in paramFare.PriceInfo.Where(c => c.PaxType != En_PaxType.INFANT.ToString()))
                    {
                        item.NetPrice = item.NetPrice - (item.FlexiFare * item.PaxQty);
                        item.ServiceFee = item.ServiceFee - item.FlexiFare;
                    }
                    paramFare.NetPrice = paramFare.NetPrice - paramFare.AirResultFromTo[_index].FlexiFareAmount;
                    paramFare.AirResultFromTo[_index].IsFlexiFare = Status;
                }
                return paramFare;
            }
            catch (Exception excp)
            {
                 Log.Error($"Error in AddFlexiFare Id {Id} Status {Status} Index: {_index}", excp);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodBase.GetCurrentMethod(), excp));
            }
        }


        /// <summary>
        /// Works like AddFlexiFare but for the return leg: only Status true with _index 1 adds, and
        /// any other combination subtracts using the same row and total arithmetic.
        /// </summary>
        public static AirResult AddreturnFlexiFare(int Id, bool Status, int _index)
        {
            AirResult paramFare = AirSearchBL.FetchByAirResultId(Id, true);
            try
            {
                if (Status && _index == 1)
                {
                    foreach (var item in paramFare.PriceInfo.Where(c => c.PaxType != En_PaxType.INFANT.ToString()))
                    {
                        item.NetPrice = item.NetPrice + (item.FlexiFare * item.PaxQty);
                        item.ServiceFee = item.ServiceFee + item.FlexiFare;
                    }
                    paramFare.NetPrice = paramFare.NetPrice + paramFare.AirResultFromTo[_index].FlexiFareAmount;
                    paramFare.AirResultFromTo[_index].IsFlexiFare = Status;
                }
                else
                {
                    foreach (var item in paramFare.PriceInfo.Where(c => c.PaxType != En_PaxType.INFANT.ToString()))
                    {
                        item.NetPrice = item.NetPrice - (item.FlexiFare * item.PaxQty);
                        item.ServiceFee = item.ServiceFee - item.FlexiFare;
                    }
                    paramFare.NetPrice = paramFare.NetPrice - paramFare.AirResultFromTo[_index].FlexiFareAmount;
                    paramFare.AirResultFromTo[_index].IsFlexiFare = Status;
                }
                return paramFare;
            }
            catch (Exception excp)
            {
                 Log.Error($"Error in AddreturnFlexiFare Id {Id} Status {Status} Index: {_index}", excp);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BusinessLogic, MethodBase.GetCurrentMethod(), excp));
            }
        }
    }
}
