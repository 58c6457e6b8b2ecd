/*
 * Static helpers for the views and controllers of a travel-booking site. They fall into three
 * groups: session-based role checks that decide which screens and fields appear, formatters that
 * turn legs, baggage, refund rules, terminals, dates and pending-ticket counts into display text,
 * and fixed option lists for dropdowns. All four HideShow checks read the same UserGroup object
 * from session under the SamAdminGroup key. The two session checks read the current HTTP context,
 * so every one of these needs a live request with session enabled. GetGeneralDetails builds on
 * SAHideShow, and the public random helpers build on two private generators. Apart from one static
 * Regex, the other methods keep no shared state and build new collections on every call.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Models;
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ZentaVik
{
    /// <summary>
    /// Functions
    /// </summary>
    public static class STPFunctions
    {
        /// <summary>
        /// SAAccess
        /// </summary>
        /// <returns></returns>
        public static bool SAHideShow()
        {
            // Starts as a new instance and is replaced only when the session holds a group. When
            // no group is stored, the GroupType test below runs against this new object instead of
            // a session value.
            UserGroup objUserGroup = new UserGroup();
            // The key is the name of the SamAdminGroup enum member. The session entry is read and
            // deserialized twice, once to test it for null and once to assign it.
            if (STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString()) != null)
            {
                objUserGroup = STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString());
            }
            if (objUserGroup != null)
            {
                if (!string.IsNullOrEmpty(objUserGroup.GroupType))
                {
                    // ToUpper makes this test case-insensitive, so "sac" or "Saa" also return
                    // true. CRTHideShow, TCHideShow and Crt_SAHideShow compare their codes in
                    // exact case.
                    if (objUserGroup.GroupType.ToUpper() == "SAC" || objUserGroup.GroupType.ToUpper() == "SAA")
                    {
                        return true;
                    }
                }
            }
            // Reached when no group is stored, when GroupType is null or empty, or when it is any
            // code other than SAC or SAA.
            return false;
        }
        /// <summary>
        /// CRTAccess
        /// </summary>
        /// <returns></returns>
        public static bool CRTHideShow()
        {
            // Reads the session group the same way as SAHideShow. Only the accepted group codes
            // differ.
            UserGroup objUserGroup = new UserGroup();
            if (STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString()) != null)
            {
                objUserGroup = STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString());
            }
            if (objUserGroup != null)
            {
                if (!string.IsNullOrEmpty(objUserGroup.GroupType))
                {
                    // Exact, case-sensitive comparison: "CRC", "CRT" and "CRA" return true, while
                    // "crt" or "Crt" return false.
                    if (objUserGroup.GroupType == "CRC" || objUserGroup.GroupType == "CRT" || objUserGroup.GroupType == "CRA")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// TeamsConnectAccess
        /// </summary>
        /// <returns></returns>
        public static bool TCHideShow()
        {
            // Same session read as the other HideShow checks, but it accepts a separate pair of
            // codes.
            UserGroup objUserGroup = new UserGroup();
            if (STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString()) != null)
            {
                objUserGroup = STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString());
            }
            if (objUserGroup != null)
            {
                if (!string.IsNullOrEmpty(objUserGroup.GroupType))
                {
                    // Only "TAC" and "TAM" in exact case return true. Every other code, including
                    // the SA and CRT codes, gives false.
                    if (objUserGroup.GroupType == "TAC" || objUserGroup.GroupType == "TAM")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// CRT_SAAccess
        /// </summary>
        /// <returns></returns>
        public static bool Crt_SAHideShow()
        {
            // Combines the CRT and SA tests over one session group read, so a user in either
            // family passes.
            UserGroup objUserGroup = new UserGroup();
            if (STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString()) != null)
            {
                objUserGroup = STPSessionHelper.SessionHelper.GetObjectFromJson<UserGroup>((TalviNex.En_Session.SamAdminGroup).ToString());
            }
            if (objUserGroup != null)
            {
                if (!string.IsNullOrEmpty(objUserGroup.GroupType))
                {
                    // The first block accepts the CRT codes. If it does not return, the second
                    // block tries the SA codes, so the result is true for CRC, CRT, CRA, SAC or
                    // SAA. Both blocks compare in exact case, so "sac" passes SAHideShow but fails
                    // here.
                    if (objUserGroup.GroupType == "CRC" || objUserGroup.GroupType == "CRT" || objUserGroup.GroupType == "CRA")
                    {
                        return true;
                    }
                }
            }
            if (objUserGroup != null)
            {
                if (!string.IsNullOrEmpty(objUserGroup.GroupType))
                {
                    if (objUserGroup.GroupType == "SAC" || objUserGroup.GroupType == "SAA" || objUserGroup.GroupType == "CRA")
                    {
                        return true;
                    }
                }
            }
            // False only when the group is missing, has an empty type, or has a type outside both
            // code sets.
            return false;
        }
        /// <summary>
        /// SAsessionactive
        /// </summary>
        /// <returns></returns>
        public static bool SASessionActive()
        {
            // Session.GetString returns null when the key is absent. Any stored string, even an
            // empty one, therefore counts as an active session, and its content is not inspected.
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SamAdminUser.ToString()) != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// CRTsessionactive
        /// </summary>
        /// <returns></returns>
        public static bool CRTSessionActive()
        {
            // Same test as SASessionActive but against the SamCRTUser key. The two keys are
            // separate, so both methods can return true in the same session.
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.SamCRTUser.ToString()) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns either an extra form row or nothing, depending only on SAHideShow.
        /// </summary>
        public static string GetGeneralDetails()
        {
            string strGeneralDetails = "";
            // One HTML table row holding two text inputs, with ids and names JourneyName and
            // Remarks. The attribute values are written without quotes.
            string strGeneralDetailsTr = "<tr> <td>Journey Name : </td><td> <input type=text id=JourneyName name=JourneyName class = form-control /> </td><td>Remarks :</td><td> <input type=text id=Remarks name=Remarks class = form-control /></td> </tr>";
            // Only users whose session group passes SAHideShow get the row. Every other caller,
            // including one with no session group, gets an empty string, never null.
            if (SAHideShow())
            {
                return strGeneralDetails = strGeneralDetailsTr;
            }
            return strGeneralDetails;
        }
        /// <summary>
        /// modulwisesbookingonly
        /// </summary>
        /// <param name="BookingType"></param>
        /// <param name="IsBookingonly"></param>
        /// <returns></returns>
        public static bool ModulwisesBookingOnly(TalviNex.En_BookingType BookingType, bool IsBookingonly)
        {
            // Returns true only when the flag is set and the type is one of six: Flight, Hotel,
            // Bus, AppProduct, ServiceFee or MeetingGreeting. Example: (Hotel, true) gives true,
            // (Hotel, false) gives false, and any other enum member gives false even with the flag
            // set.
            if (BookingType == TalviNex.En_BookingType.Flight && IsBookingonly)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.Hotel && IsBookingonly)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.Bus && IsBookingonly)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.AppProduct && IsBookingonly)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.ServiceFee && IsBookingonly)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.MeetingGreeting && IsBookingonly)
            {
                return true;
            }
            // Every type outside the six above, or any call with the flag false, ends here.
            return false;
        }
        /// <summary>
        /// ModulwisesIssue
        /// </summary>
        /// <param name="BookingType"></param>
        /// <param name="IsIssue"></param>
        /// <returns></returns>
        public static bool ModulwisesIssue(TalviNex.En_BookingType BookingType, bool IsIssue)
        {
            // Checks the same six booking types as ModulwisesBookingOnly, gated by the issue flag
            // instead of the booking-only flag. A new module type must be added to both methods to
            // be treated alike.
            if (BookingType == TalviNex.En_BookingType.Flight && IsIssue)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.Hotel && IsIssue)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.Bus && IsIssue)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.AppProduct && IsIssue)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.ServiceFee && IsIssue)
            {
                return true;
            }
            if (BookingType == TalviNex.En_BookingType.MeetingGreeting && IsIssue)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The range includes both ends: (1, 3) gives [1, 2, 3] and (5, 5) gives [5]. A start above
        /// the end gives an empty list.
        /// </summary>
        public static List<int> FetchIntegerList(int startValue, int EndValue)
        {
            var result = new List<int>();
            for (int i = startValue; i <= EndValue; i++)
            {
                result.Add(i);
            }
            return result;
        }
        /// <summary>
        /// FetchInteger16List
        /// </summary>
        /// <param name="startValue"></param>
        /// <param name="EndValue"></param>
        /// <returns></returns>
        public static List<short> FetchInteger16List(short startValue, short EndValue)
        {
            // Same inclusive range as FetchIntegerList but over short values. For example, (0, 2)
            // gives [0, 1, 2], and a start above the end gives an empty list.
            var result = new List<short>();
            for (short i = startValue; i <= EndValue; i++)
            {
                result.Add(i);
            }
            return result;
        }
        /// <summary>
        /// Produces zero-padded strings over an inclusive range, suited to hour or minute pickers.
        /// </summary>
        public static List<string> FetchInteger_TimeList(int startValue, int EndValue)
        {
            var result = new List<string>();
            for (int i = startValue; i <= EndValue; i++)
            {
                string strValue = "";
                // Values below ten get a leading zero; all others are written as they are. For
                // example, (8, 11) yields "08", "09", "10", "11", and values of 100 or more keep
                // all their digits.
                if (i < 10)
                {
                    strValue = "0" + i.ToString();
                }
                else
                {
                    strValue = i.ToString();
                }
                result.Add(strValue);
            }
            return result;
        }
        /// <summary>
        /// FetchTimeRangeList
        /// </summary>
        /// <returns></returns>
        public static List<SelectListItem> FetchTimeRangeList()
        {
            // Value "0" is the prompt entry and the three ranges follow with values "1" to "3". A
            // caller that treats "0" as no choice relies on that ordering of values.
            List<SelectListItem> TimeRange = new List<SelectListItem>
            {
            new SelectListItem
            {
                Value = "0",
                Text = "Select TimeRange"
            },
            new SelectListItem
            {
                Value = "1",
                Text = "7-9"
            },
            new SelectListItem
            {
                Value = "2",
                Text = "7-10"
            },
            new SelectListItem
            {
                Value = "3",
                Text = "7-11"
            }
        };
            return TimeRange;
        }
        /// <summary>
        /// FetchPackageType
        /// </summary>
        /// <returns></returns>
        public static List<string> FetchPackageType()
        {
            // Two fixed entries, Hajj first and Umrah second. A new list is built on each call.
            return new List<string> { "Hajj", "Umrah" };
        }
        /// <summary>
        /// for airlines code
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetAirlinesCode(string str)
        {
            // Null or empty input returns null rather than an empty string.
            if (!string.IsNullOrEmpty(str))
            {
                // Takes the three characters right after the first "(", so "Dubai (DXB)" gives
                // "DXB". With no "(", IndexOf returns -1 and the first three characters are
                // returned instead. Substring throws ArgumentOutOfRangeException when fewer than
                // three characters follow that point.
                return str.Substring(str.IndexOf("(") + 1, 3);
            }
            return null;
        }
        /// <summary>
        /// GetSuppliercode
        /// </summary>
        /// <param name="Supplier"></param>
        /// <returns></returns>
        public static string GetSuppliercode(string Supplier)
        {
            // Matching is against the enum member names and is exact and case-sensitive. The
            // first matching branch wins, so Amadeus takes 1G.png and its later AMDQ.png branch
            // is never reached.
            if (Supplier == TalviNex.En_Provider.GalileoProvider.ToString())
            {
                // Returns the web path of a provider logo. GalileoProvider here and Galileo
                // further down both resolve to 1S.png.
                return "/Content/Site/LORRADEX/images/1S.png";
            }
            else if (Supplier == TalviNex.En_Provider.EkiProvider.ToString())
            {
                // EkiProvider and TBGL further down both point to a TB.png image, though the TBGL
                // path is written with "site" in lower case.
                return "/Content/Site/LORRADEX/images/TB.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlyDubai.ToString())
            {
                return "/Content/Site/LORRADEX/images/FZ.png";
            }
            else if (Supplier == TalviNex.En_Provider.AirArabiaIATA.ToString())
            {
                return "/Content/Site/LORRADEX/images/G9.png";
            }
            else if (Supplier == TalviNex.En_Provider.Flynas.ToString())
            {
                return "/Content/Site/LORRADEX/images/E5.png";
            }
            else if (Supplier == TalviNex.En_Provider.JazIATA.ToString())
            {
                return "/Content/Site/LORRADEX/images/3L.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlynasAPI.ToString())
            {
                return "/Content/Site/LORRADEX/images/3O.png";
            }
            else if (Supplier == TalviNex.En_Provider.Amadeus.ToString())
            {
                return "/Content/Site/LORRADEX/images/1G.png";
            }
            else if (Supplier == TalviNex.En_Provider.WellTripProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/WT.png";
            }
            else if (Supplier == TalviNex.En_Provider.DuffelProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/DW.png";
            }
            else if (Supplier == TalviNex.En_Provider.GTForceAPIProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/GT.png";
            }
            else if (Supplier == TalviNex.En_Provider.LufthansaProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/LH.png";
            }
            else if (Supplier == TalviNex.En_Provider.Emirates.ToString())
            {
                return "/Content/Site/LORRADEX/images/EL.png";
            }
            else if (Supplier == TalviNex.En_Provider.AmadeusProviderNDC.ToString())
            {
                return "/Content/Site/LORRADEX/images/AX.png";
            }
            else if (Supplier == TalviNex.En_Provider.MariyahBooking.ToString())
            {
                return "/Content/Site/LORRADEX/images/MB.png";
            }
            else if (Supplier == TalviNex.En_Provider.Provider24x7.ToString())
            {
                // Calling ToString on a string literal returns the same text, so these branches
                // return a path just like the others.
                return "/Content/Site/LORRADEX/images/24x7.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.Thomascooktravel.ToString())
            {
                return "/Content/Site/LORRADEX/images/TF.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.YalaProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/YL.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.ViaCom.ToString())
            {
                return "/Content/Site/LORRADEX/images/ViaCom.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.AMDProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/AMD.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.Amadeus.ToString())
            {
                return "/Content/site/LORRADEX/images/AMDQ.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.FlyaDeal.ToString())
            {
                return "/Content/Site/LORRADEX/images/FlyaDeal.png".ToString();
            }
            else if (Supplier == TalviNex.En_Provider.IXProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/IX.png";
            }
            else if (Supplier == TalviNex.En_Provider.PythonProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/Almenix.png";
            }
            else if (Supplier == TalviNex.En_Provider.HeadStartProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/HB.png";
            }
            else if (Supplier == TalviNex.En_Provider.OTSTravelProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/TA.png";
            }
            else if (Supplier == TalviNex.En_Provider.HoojooProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/Hoojoo.png";
            }
            else if (Supplier == TalviNex.En_Provider.IraqiAirwaysProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/Iraqi_airways.png";
            }
            else if (Supplier == TalviNex.En_Provider.STPSupplier.ToString())
            {
                return "/Content/Site/LORRADEX/images/STPSupplier.png";
            }
            else if (Supplier == TalviNex.En_Provider.Pegasus.ToString())
            {
                return "/Content/site/LORRADEX/images/Pegasus.png";
            }
            else if (Supplier == TalviNex.En_Provider.UkraineAirlinesProvider.ToString())
            {
                return "/Content/site/LORRADEX/images/ukraine.png";
            }
            else if (Supplier == TalviNex.En_Provider.EmiratesAPIProvider.ToString())
            {
                return "/Content/site/LORRADEX/images/emirates.png";
            }
            else if (Supplier == TalviNex.En_Provider.Jambojet.ToString())
            {
                return "/Content/site/LORRADEX/images/Jambojet.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlynasAPIIATA.ToString())
            {
                return "/Content/site/LORRADEX/images/Flynas.png";
            }
            else if (Supplier == TalviNex.En_Provider.GoFirst.ToString())
            {
                return "/Content/site/LORRADEX/images/gofirst.png";
            }
            else if (Supplier == TalviNex.En_Provider.AlJazeraProvider.ToString())
            {
                return "/Content/site/LORRADEX/images/Aljazeera.png";
            }
            else if (Supplier == TalviNex.En_Provider.AirSial.ToString())
            {
                return "/Content/site/LORRADEX/images/airsial.png";
            }
            else if (Supplier == TalviNex.En_Provider.BraveVo.ToString())
            {
                return "/Content/site/LORRADEX/images/bravevo.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlyKPLUS.ToString())
            {
                return "/Content/site/LORRADEX/images/Kplus.png";
            }
            else if (Supplier == TalviNex.En_Provider.MultireisenProvider.ToString())
            {
                return "/Content/site/LORRADEX/images/MultireisenFlight.png";
            }
            else if (Supplier == TalviNex.En_Provider.IRIXFlightSupplier.ToString())
            {
                return "/Content/site/LORRADEX/images/IRIX.png";
            }
            else if (Supplier == TalviNex.En_Provider.Myanmar.ToString())
            {
                return "/Content/site/LORRADEX/images/Myanmar.png";
            }
            else if (Supplier == TalviNex.En_Provider.SereneAirIATA.ToString())
            {
                return "/Content/site/LORRADEX/images/SereneAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.Spicejet.ToString())
            {
                return "/Content/site/LORRADEX/images/Spicejet.png";
            }
            else if (Supplier == TalviNex.En_Provider.Indigo.ToString())
            {
                return "/Content/site/LORRADEX/images/indigo.png";
            }
            else if (Supplier == TalviNex.En_Provider.BlackKiteProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/bk.png";
            }
            else if (Supplier == TalviNex.En_Provider.Gayatri.ToString())
            {
                return "/Content/Site/LORRADEX/images/GTE.png";
            }
            else if (Supplier == TalviNex.En_Provider.ROSSTA_HOTEL.ToString())
            {
                return "/Content/Site/LORRADEX/images/RS.png";
            }
            else if (Supplier == TalviNex.En_Provider.Welcome_Hotel.ToString())
            {
                return "/Content/Site/LORRADEX/images/WM.png";
            }
            else if (Supplier == TalviNex.En_Provider.IrixHotel.ToString())
            {
                return "/Content/Site/LORRADEX/images/Ir.png";
            }
            else if (Supplier == TalviNex.En_Provider.MannualSupplier.ToString())
            {
                // The manual supplier takes its image from the imagescustomize folder rather than
                // images, as do OTST2Supplier, RohitHotelSupplier and RodaTravelAPI.
                return "/Content/site/LORRADEX/imagescustomize/favicon.png";
            }
            else if (Supplier == TalviNex.En_Provider.Pobeda.ToString())
            {
                return "/Content/Site/LORRADEX/images/Pobeda.png";
            }
            else if (Supplier == TalviNex.En_Provider.Kiwi.ToString())
            {
                return "/Content/Site/LORRADEX/images/Kiwi.png";
            }
            else if (Supplier == TalviNex.En_Provider.GetamendProvider.ToString())
            {
                return "/Content/Site/LORRADEX/images/GM.png";
            }
            else if (Supplier == TalviNex.En_Provider.NDC.ToString())
            {
                return "/Content/Site/LORRADEX/images/NDC.png";
            }
            else if (Supplier == TalviNex.En_Provider.Flybaghdad.ToString())
            {
                return "/Content/Site/LORRADEX/images/Flybaghdad.png";
            }
            else if (Supplier == TalviNex.En_Provider.OTST2Supplier.ToString())
            {
                return "/Content/site/LORRADEX/imagescustomize/Hotelmanual.png";
            }
            else if (Supplier == TalviNex.En_Provider.RohitHotelSupplier.ToString())
            {
                return "/Content/site/LORRADEX/imagescustomize/RP.png";
            }
            else if (Supplier == TalviNex.En_Provider.RodaTravelAPI.ToString())
            {
                return "/Content/site/LORRADEX/imagescustomize/DWT.png";
            }
            else if (Supplier == TalviNex.En_Provider.STPHotelSupplier.ToString())
            {
                return "/Content/Site/LORRADEX/images/STPHotelSupplier.png";
            }
            else if (Supplier == TalviNex.En_Provider.Trendsgodx.ToString())
            {
                return "/Content/Site/LORRADEX/images/TGX.png";
            }
            else if (Supplier == TalviNex.En_Provider.MultireisenHotel.ToString())
            {
                return "/Content/site/LORRADEX/images/MultireisenHotel.png";
            }
            else if (Supplier == TalviNex.En_Provider.IRIXHotelSupplier.ToString())
            {
                return "/Content/site/LORRADEX/images/IrixHotel.png";
            }
            else if (Supplier == TalviNex.En_Provider.RateHawk.ToString())
            {
                return "/Content/site/LORRADEX/images/rz.png";
            }
            else if (Supplier == TalviNex.En_Provider.AmadeusFlightNDC.ToString())
            {
                return "/Content/site/LORRADEX/images/AmadeusNDC.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlyJinah.ToString())
            {
                return "/Content/site/LORRADEX/images/FJ.png";
            }
            else if (Supplier == TalviNex.En_Provider.AirArianaAfghanistan.ToString())
            {
                return "/Content/site/LORRADEX/images/Ariana.png";
            }
            else if (Supplier == TalviNex.En_Provider.UrumqiAirlines.ToString())
            {
                return "/Content/Site/LORRADEX/images/URAirlines.png";
            }
            else if (Supplier == TalviNex.En_Provider.DidaTravel.ToString())
            {
                return "/Content/site/LORRADEX/images/Dida.png";
            }
            else if (Supplier == TalviNex.En_Provider.ITrip.ToString())
            {
                return "/Content/site/LORRADEX/images/ITrip.png";
            }
            else if (Supplier == TalviNex.En_Provider.Hotelaat.ToString())
            {
                return "/Content/site/LORRADEX/images/Hotelaat.png";
            }
            else if (Supplier == TalviNex.En_Provider.PriceMiles.ToString())
            {
                return "/Content/site/LORRADEX/images/PM.png";
            }
            else if (Supplier == TalviNex.En_Provider.TouraBooking.ToString())
            {
                return "/Content/site/LORRADEX/images/TouraBooking.png";
            }
            else if (Supplier == TalviNex.En_Provider.BilletBank.ToString())
            {
                return "/Content/site/LORRADEX/images/BilletBank.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlyEgypt.ToString())
            {
                return "/Content/Site/LORRADEX/images/FlyEgypt.png";
            }
            else if (Supplier == TalviNex.En_Provider.SalamAir.ToString())
            {
                return "/Content/site/LORRADEX/images/SalamAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.TR.ToString())
            {
                return "/Content/site/LORRADEX/images/TR.png";
            }
            else if (Supplier == TalviNex.En_Provider.RH.ToString())
            {
                return "/Content/site/LORRADEX/images/RH.png";
            }
            else if (Supplier == TalviNex.En_Provider.USBangla.ToString())
            {
                return "/Content/site/LORRADEX/images/USBangla.png";
            }
            else if (Supplier == TalviNex.En_Provider.BangladeshBiman.ToString())
            {
                return "/Content/site/LORRADEX/images/BD.png";
            }
            else if (Supplier == TalviNex.En_Provider.AkasaAir.ToString())
            {
                return "/Content/site/LORRADEX/images/AkasaAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.HR.ToString())
            {
                return "/Content/site/LORRADEX/images/HR.png";
            }
            else if (Supplier == TalviNex.En_Provider.BadrAir.ToString())
            {
                return "/Content/site/LORRADEX/images/BadrAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.STARLUX.ToString())
            {
                return "/Content/site/LORRADEX/images/ST.png";
            }
            else if (Supplier == TalviNex.En_Provider.MystiFly.ToString())
            {
                return "/Content/site/LORRADEX/images/MystiFly.png";
            }
            else if (Supplier == TalviNex.En_Provider.KamAir.ToString())
            {
                return "/Content/site/LORRADEX/images/KamAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.FitsAir.ToString())
            {
                return "/Content/site/LORRADEX/images/FitsAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.PIAHITIT.ToString())
            {
                return "/Content/site/LORRADEX/images/PIAHITIT.png";
            }
            else if (Supplier == TalviNex.En_Provider.ChamWings.ToString())
            {
                return "/Content/Site/LORRADEX/images/ChamWings.png";
            }
            else if (Supplier == TalviNex.En_Provider.AegeanAir.ToString())
            {
                return "/Content/site/LORRADEX/images/AegeanAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.MahanAir.ToString())
            {
                return "/Content/site/LORRADEX/images/MahanAir.png";
            }
            else if (Supplier == TalviNex.En_Provider.SereneAirIKQ.ToString())
            {
                return "/Content/site/LORRADEX/images/SereneAirQuick.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlyWE.ToString())
            {
                return "/Content/site/LORRADEX/images/WE.png";
            }
            else if (Supplier == TalviNex.En_Provider.FlyErbil.ToString())
            {
                return "/Content/Site/LORRADEX/images/FlyErbil.png";
            }
            else if (Supplier == TalviNex.En_Provider.PKFares.ToString())
            {
                return "/Content/site/LORRADEX/images/PKFares.png";
            }
            else if (Supplier == TalviNex.En_Provider.AmadeusSupplier.ToString())
            {
                // AmadeusSupplier reuses the same 1G.png path as the Amadeus branch.
                return "/Content/Site/LORRADEX/images/1G.png";
            }
            else if (Supplier == TalviNex.En_Provider.Flytoday.ToString())
            {
                return "/Content/Site/LORRADEX/images/Flytoday.png";
            }
            else if (Supplier == TalviNex.En_Provider.IKGlobal.ToString())
            {
                return "/Content/Site/LORRADEX/images/IKGlobal.png";
            }
            else if (Supplier == TalviNex.En_Provider.Fly4All.ToString())
            {
                return "/Content/Site/LORRADEX/images/Fly4All.png";
            }
            else if (Supplier == TalviNex.En_Provider.CloudFaresSupplier.ToString())
            {
                return "/Content/Site/LORRADEX/images/CloudFares.png";
            }
            else if (Supplier == TalviNex.En_Provider.SQNDC.ToString())
            {
                return "/Content/Site/LORRADEX/images/SQNDC.png";
            }
            else if (Supplier == TalviNex.En_Provider.TKNDC.ToString())
            {
                return "/Content/Site/LORRADEX/images/TKNDC.png";
            }
            else if (Supplier == TalviNex.En_Provider.FHFlight.ToString())
            {
                return "/Content/Site/LORRADEX/images/FH.png";
            }
            else if (Supplier == TalviNex.En_Provider.AkbarTravel.ToString())
            {
                return "/Content/Site/LORRADEX/images/Akbar.png";
            }
            else if (Supplier == TalviNex.En_Provider.TBGL.ToString())
            {
                return "/Content/site/LORRADEX/images/TB.png";
            }
            else if (Supplier == TalviNex.En_Provider.ThomapsCookHotel.ToString())
            {
                return "/Content/Site/LORRADEX/images/TH.png";
            }
            else if (Supplier == TalviNex.En_Provider.RateTigerHotel.ToString())
            {
                return "/Content/Site/LORRADEX/images/RT.png";
            }
            else if (Supplier == TalviNex.En_Provider.LateRoomHotel.ToString())
            {
                return "/Content/Site/LORRADEX/images/LE.png";
            }
            else if (Supplier == TalviNex.En_Provider.GranadaRoomHotel.ToString())
            {
                return "/Content/site/LORRADEX/images/GR.png";
            }
            else if (Supplier == TalviNex.En_Provider.GTRHotelSystem.ToString())
            {
                return "/Content/site/LORRADEX/images/GTRSystem.png";
            }
            else if (Supplier == TalviNex.En_Provider.Verteil.ToString())
            {
                return "/Content/Site/LORRADEX/images/Verteillogo.png";
            }
            else if (Supplier == TalviNex.En_Provider.CounterMan.ToString())
            {
                return "/Content/Site/LORRADEX/images/CounterMan.png";
            }
            else if (Supplier == TalviNex.En_Provider.CloudFaresTK.ToString())
            {
                return "/Content/Site/LORRADEX/images/CloudFaresTK.png";
            }
            else if (Supplier == TalviNex.En_Provider.Cockpit.ToString())
            {
                return "/Content/Site/LORRADEX/images/Cockpit.png";
            }
            else if (Supplier == TalviNex.En_Provider.Bookingagora.ToString())
            {
                return "/Content/Site/LORRADEX/images/Bookingagora.png";
            }
            else if (Supplier == TalviNex.En_Provider.Galileo.ToString())
            {
                // Galileo shares 1S.png with GalileoProvider at the top of the chain.
                return "/Content/Site/LORRADEX/images/1S.png";
            }
            else if (Supplier == TalviNex.En_Provider.AirLebanonProvider.ToString())
            {
                return "/Content/site/LORRADEX/images/AL.png";
            }
            else if (Supplier == TalviNex.En_Provider.Iberia.ToString())
            {
                return "/Content/site/LORRADEX/images/IB.png";
            }
            else if (Supplier == TalviNex.En_Provider.NesmaAirlines.ToString())
            {
                return "/Content/site/LORRADEX/images/NesmaAirline.png";
            }
            else
            {
                // Any value matching no enum member name, including null or an empty string,
                // yields an empty string rather than null. Callers therefore always get a string
                // back.
                return "";
            }
        }
        /// <summary>
        /// GetBaggageAllowance
        /// </summary>
        /// <param name="FromTo">List of FromTo</param>
        /// <param name="BaggageDetails">Baggage Details</param>
        /// <returns>string</returns>
        public static string GetBaggageAllowance(List<AirResultFromTo> FromTo, string BaggageDetails)
        {
            // Holds the growing text. It is returned as an empty string when nothing applies.
            string sBaggageDetails = string.Empty;
            // A null or empty BaggageDetails returns an empty string before FromTo is read, even
            // when segments carry their own allowance.
            if (string.IsNullOrEmpty(BaggageDetails))
            {
                return sBaggageDetails;
            }
            // Splitting on "/" yields one entry per leg, which the second branch pairs with legs
            // by position.
            string[] aBaggageDetails = BaggageDetails.Split("/").ToArray();

            // If any segment of any leg has its own allowance, per-segment values are used and the
            // slash list is ignored. Otherwise the slash list is matched to legs.
            if (FromTo.Any(f => f.FlightDetails.Any(c => !string.IsNullOrEmpty(c.BaggageAllowance))))
            {
                int i = 0;
                foreach (AirResultFromTo item in FromTo)
                {
                    foreach (FlightDetails f in item.FlightDetails)
                    {
                        if (!string.IsNullOrEmpty(sBaggageDetails))
                        {
                            // Segments are joined with "<br>", and a segment without its own
                            // allowance shows "0 kg". Example: DXB to DOH with "20 kg" and DOH to
                            // LHR with none gives "DXB To DOH 20 kg<br>DOH To LHR 0 kg".
                            sBaggageDetails = sBaggageDetails + "<br>" + f.DepartureLocation + " To " + f.ArrivalLocation + " " + (string.IsNullOrEmpty(f.BaggageAllowance) ? "0 kg" : f.BaggageAllowance);
                        }
                        else
                        {
                            sBaggageDetails = f.DepartureLocation + " To " + f.ArrivalLocation + " " + (string.IsNullOrEmpty(f.BaggageAllowance) ? "0 kg" : f.BaggageAllowance);
                        }
                        i++;
                    }
                }
            }
            else
            {
                int i = 0;
                foreach (AirResultFromTo item in FromTo)
                { 
                    // Legs past the end of the slash list get no line, and extra list entries
                    // beyond the last leg are ignored. An empty entry, as in "30 kg/", shows "0
                    // kg" for that leg.
                    if (i < aBaggageDetails.Length)
                    {
                        if (!string.IsNullOrEmpty(sBaggageDetails))
                        {
                            // Lines after the first are prefixed with "<br>" and use the
                            // "City(CODE) To City(CODE) allowance" form. The first line, built in
                            // the else branch, shows only the location codes.
                            sBaggageDetails = sBaggageDetails + "<br>" + item.DepartureCity + "(" + item.DepartureLocation + ") To " + item.ArrivalCity + "(" + item.ArrivalLocation + ") " + (string.IsNullOrEmpty(aBaggageDetails[i]) ? "0 kg" : aBaggageDetails[i]);
                        }
                        else
                        {
                            sBaggageDetails = item.DepartureLocation + " To " + item.ArrivalLocation + " " + (string.IsNullOrEmpty(aBaggageDetails[i]) ? "0 kg" : aBaggageDetails[i]);
                        }
                    }
                    // The index advances once per leg even when that leg is skipped, so entry i
                    // always belongs to leg i.
                    i++;
                }
            }
             
            return sBaggageDetails;
        }
        /// <summary>
        /// GetTerminal
        /// </summary>
        /// <param name="Terminal"></param>
        /// <returns></returns>
        public static string GetTerminal(string Terminal)
        {
            // Stays empty for null or empty input.
            string sTerminal = "";
            if (!string.IsNullOrEmpty(Terminal))
            {
                // Spaces are removed before parsing, so " 3 " and "3 " both parse as 3.
                // int.TryParse also accepts leading zeros and a sign, so "03" becomes "Terminal
                // 3".
                sTerminal = Terminal.Replace(" ", "");
                // Values that do not parse as an integer, such as "3A" or "T 1", are returned in
                // their original form, spaces included, not in the stripped form.
                if (int.TryParse(sTerminal, out int ter))
                {
                    sTerminal = "Terminal " + ter;
                }
                else
                    sTerminal = Terminal;
            }
            return sTerminal;
        }
        /// <summary>
        /// GetRefundableRules
        /// </summary>
        /// <param name="FromTo">List of FromTo</param>
        /// <param name="RefundRules">Refund Rules</param>
        /// <returns>string</returns>
        public static string GetRefundableRules(List<AirResultFromTo> FromTo, string RefundRules)
        {
            // Empty until a leg is matched with a rule.
            string sRefundRules = string.Empty;
            if (string.IsNullOrEmpty(RefundRules))
            {
                return sRefundRules;
            }
            // Each "/"-separated rule pairs with the leg at the same index. Legs beyond the list
            // get no line, and extra rules beyond the last leg are dropped.
            string[] aRefundRules = RefundRules.Split("/").ToArray();

            int i = 0;
            foreach (AirResultFromTo item in FromTo)
            {
                if (i < aRefundRules.Length)
                {
                    if (!string.IsNullOrEmpty(sRefundRules))
                    {
                        // Lines are joined with a carriage return and line feed rather than
                        // "<br>", so the result suits plain text. Every line, the first included,
                        // uses the "City(CODE) To City(CODE) rule" form.
                        sRefundRules = sRefundRules + "\r\n" + item.DepartureCity + "(" + item.DepartureLocation + ") To " + item.ArrivalCity + "(" + item.ArrivalLocation + ") " + aRefundRules[i];
                    }
                    else
                    {
                        // An empty rule entry is appended as empty text after the route. There is
                        // no placeholder like the "0 kg" used for baggage.
                        sRefundRules = item.DepartureCity + "(" + item.DepartureLocation + ") To " + item.ArrivalCity + "(" + item.ArrivalLocation + ") " + aRefundRules[i];
                    }
                }
                // Advances per leg, matched or not, so rule positions stay aligned with leg
                // positions.
                i++;
            }
           
            return sRefundRules;
        }
        /// <summary>
        /// Pulls a two-character code from a bracketed label.
        /// </summary>
        public static string GetFlightCode(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // Two characters after the first "(": "Emirates (EK)" gives "EK". Without "(", the
                // first two characters are returned. Substring throws when fewer than two
                // characters remain, and null or empty input returns null.
                return str.Substring(str.IndexOf("(") + 1, 2);
            }
            return null;
        }
        public static string GetStops(string tdstop, string tdduration, string duration, string stopdetails)
        {
            // Plain concatenation in the order stop cell, stop details, duration cell, duration.
            // Nothing is inserted between the parts, so any spacing or markup must come from the
            // arguments.
            return tdstop + stopdetails + tdduration + duration;
        }
        /// <summary>
        /// GetAABusDetails
        /// </summary>
        /// <param name="LocationCode"></param>
        /// <returns></returns>
        public static string GetAABusDetails(string LocationCode)
        {
            // Stays empty for null, empty or unknown codes.
            string sBusDetails = string.Empty;
            if (!string.IsNullOrEmpty(LocationCode))
            {
                // Codes are compared in exact case: "AUH", "DXB" and "AAN" map to the city name
                // plus " Bus Service"; "dxb" or any other code returns an empty string. Adding the
                // char ' ' to a string inserts a single space, giving for example "Dubai Bus
                // Service".
                if (LocationCode == "AUH")
                {
                    sBusDetails = "Abu Dhabi" + ' ' + "Bus Service";
                }
                else if (LocationCode == "DXB")
                {
                    sBusDetails = "Dubai" + ' ' + "Bus Service";
                }
                else if (LocationCode == "AAN")
                {
                    sBusDetails = "Al Ain" + ' ' + "Bus Service";
                }
                return sBusDetails;
            }
            return sBusDetails;
        }

        public static string GetAABusService(string LocationCode)
        {
            // Empty unless the code is one of the three bus locations.
            string sBusDetails = string.Empty;
            if (!string.IsNullOrEmpty(LocationCode))
            {
                // Uses the same three codes as GetAABusDetails but returns only "Bus Service"
                // without the city, so the two methods agree on which codes count.
                if (LocationCode == "AUH" || LocationCode == "DXB" || LocationCode == "AAN")
                {
                    sBusDetails = "Bus Service";
                }
                return sBusDetails;
            }
            return sBusDetails;
        }
        /// <summary>
        /// GetPaxUnticketed
        /// </summary>
        /// <param name="Paxcount">Pax Count</param>
        /// <returns>string</returns>
        public static string OrderOnlyTicketing(int Paxcount)
        {
            // Holds the text for a positive count. Non-positive counts return "-" without using
            // it.
            string OrderOnlyTicketing = string.Empty;

            // 3 gives "Pax3Pending" with no spaces. Zero or a negative count gives "-".
            if (Paxcount > 0)
            {
                OrderOnlyTicketing = "Pax" + Paxcount + "Pending";

                return OrderOnlyTicketing;
            }
            else
            {
                return "-";
            }
        }
        /// <summary>
        /// GetPaxUnticketedFormat
        /// </summary>
        /// <param name="Paxcount">Pax Count</param>
        /// <returns>string</returns>
        public static string OrderOnlyTicketingFormat(int Paxcount)
        {
            string OrderOnlyTicketing = string.Empty;

            if (Paxcount > 0)
            {
                // 2 gives "Unticketed2". Zero or a negative count falls to "-" as in
                // OrderOnlyTicketing.
                OrderOnlyTicketing = "Unticketed" + Paxcount;

                return OrderOnlyTicketing;
            }
            else
            {
                return "-";
            }
        }
        /// <summary>
        /// GetDateFromDateTime
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetDateFromDateTime(DateTime? date)
        {
            // Null, DateTime.MinValue and DateTime.MaxValue all count as no date and yield an
            // empty string, so unset or sentinel values display blank.
            if (!date.HasValue || date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return "";
            }
            var newdate = date.Value;
            // The format gives a two-digit day, the month name abbreviated by the current culture
            // and a four-digit year, so the output changes with the thread culture.
            return newdate.ToString("dd-MMM-yyyy");
        }
        /// <summary>
        /// GetDateFromDateTime_deals
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetDateFromDateTime_deals(DateTime? date)
        {
            // Same blank rule for null, MinValue and MaxValue as GetDateFromDateTime.
            if (!date.HasValue || date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return "";
            }
            var newdate = date.Value;
            // Fully numeric day, month and year with dashes, so no month names or culture-specific
            // words appear.
            return newdate.ToString("dd-MM-yyyy");
        }
        public static Dictionary<int, int> FetchRecordPerPageList()
        {
            // Each key equals its value, covering page sizes from 5 to 500. Adding a size that is
            // already present would make Add throw ArgumentException.
            Dictionary<int, int> recordPages = new Dictionary<int, int>();
            recordPages.Add(5, 5);
            recordPages.Add(10, 10);
            recordPages.Add(20, 20);
            recordPages.Add(50, 50);
            recordPages.Add(100, 100);
            recordPages.Add(500, 500);

            return recordPages;
        }

        /// <summary>
        /// ApplyOnServiceRule
        /// </summary>
        /// <param name="Module"></param>
        /// <param name="ISGSAAdminUser"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ApplyOnServiceRule(TalviNex.En_STP_Module Module, bool ISGSAAdminUser = false)
        {
            // Keys equal values. Traced: Flight with ISGSAAdminUser false gives BaseFare, Cost,
            // WithMarkup, Net. Any other module with the flag false gives Cost, WithMarkup, Net.
            // The flag true gives only Net, whatever the module.
            Dictionary<string, string> dictCurrency = new Dictionary<string, string>();
            if (!ISGSAAdminUser)
            {
                // BaseFare is offered only for the flight module, and only when the flag is false.
                if (Module == TalviNex.En_STP_Module.STP_Flight)
                {
                    dictCurrency.Add("BaseFare", "BaseFare");
                }
                dictCurrency.Add("Cost", "Cost");
                dictCurrency.Add("WithMarkup", "WithMarkup");
            }
            // Net is added in every case, so the result always has at least one entry.
            dictCurrency.Add("Net", "Net");

            return dictCurrency;
        }

        /// <summary>
        /// MeetGreetAirport
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> MeetGreetAirportList()
        {
            // Two airports keyed by code. These are the same codes MeetGreetTerminals accepts, so
            // the two lists must change together.
            Dictionary<string, string> dictAirport = new Dictionary<string, string>();
            dictAirport.Add("DXB", "Dubai International Airport");
            dictAirport.Add("DWC", "Al Maktoum International Airport (DWC)");

            return dictAirport;
        }
        /// <summary>
        /// MeetGreetTerminal
        /// </summary>
        /// <param name="Airport"></param>
        /// <returns></returns>
        public static Dictionary<string, string> MeetGreetTerminals(string Airport)
        {
            Dictionary<string, string> dictTerminal = new Dictionary<string, string>();
            // Codes are compared in exact case. Anything other than "DXB" or "DWC", including
            // lower case or null, returns an empty dictionary.
            if (Airport == "DXB")
            {
                // The empty-string key carries the localized prompt from the resource lookup, so
                // the prompt's value never clashes with a real terminal code.
                dictTerminal.Add("", TalviNex.Resources.GetResourceString("Common.SelectTerminal"));
                dictTerminal.Add("T1", "Terminal 1");
                dictTerminal.Add("T2", "Terminal 2");
                dictTerminal.Add("T3", "Terminal 3");
            }
            else if (Airport == "DWC")
            {
                dictTerminal.Add("", TalviNex.Resources.GetResourceString("Common.SelectTerminal"));
                // DWC has a single terminal entry after the prompt.
                dictTerminal.Add("TC1", "Terminal C1");
            }

            return dictTerminal;
        }
        /// <summary>
        /// MeetGreetFlightTime
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> MeetGreetFlightTimes()
        {
            // Keys and values are the same text.
            Dictionary<string, string> dictFlightTime = new Dictionary<string, string>();
            // Five-minute steps from 00:00 through 23:55 give 288 entries; the final 23:59 makes
            // 289.
            dictFlightTime.Add("00:00", "00:00");
            dictFlightTime.Add("00:05", "00:05");
            dictFlightTime.Add("00:10", "00:10");
            dictFlightTime.Add("00:15", "00:15");
            dictFlightTime.Add("00:20", "00:20");
            dictFlightTime.Add("00:25", "00:25");
            dictFlightTime.Add("00:30", "00:30");
            dictFlightTime.Add("00:35", "00:35");
            dictFlightTime.Add("00:40", "00:40");
            dictFlightTime.Add("00:45", "00:45");
            dictFlightTime.Add("00:50", "00:50");
            dictFlightTime.Add("00:55", "00:55");
            dictFlightTime.Add("01:00", "01:00");
            dictFlightTime.Add("01:05", "01:05");
            dictFlightTime.Add("01:10", "01:10");
            dictFlightTime.Add("01:15", "01:15");
            dictFlightTime.Add("01:20", "01:20");
            dictFlightTime.Add("01:25", "01:25");
            dictFlightTime.Add("01:30", "01:30");
            dictFlightTime.Add("01:35", "01:35");
            dictFlightTime.Add("01:40", "01:40");
            dictFlightTime.Add("01:45", "01:45");
            dictFlightTime.Add("01:50", "01:50");
            dictFlightTime.Add("01:55", "01:55");
            dictFlightTime.Add("02:00", "02:00");
            dictFlightTime.Add("02:05", "02:05");
            dictFlightTime.Add("02:10", "02:10");
            dictFlightTime.Add("02:15", "02:15");
            dictFlightTime.Add("02:20", "02:20");
            dictFlightTime.Add("02:25", "02:25");
            dictFlightTime.Add("02:30", "02:30");
            dictFlightTime.Add("02:35", "02:35");
            dictFlightTime.Add("02:40", "02:40");
            dictFlightTime.Add("02:45", "02:45");
            dictFlightTime.Add("02:50", "02:50");
            dictFlightTime.Add("02:55", "02:55");
            dictFlightTime.Add("03:00", "03:00");
            dictFlightTime.Add("03:05", "03:05");
            dictFlightTime.Add("03:10", "03:10");
            dictFlightTime.Add("03:15", "03:15");
            dictFlightTime.Add("03:20", "03:20");
            dictFlightTime.Add("03:25", "03:25");
            dictFlightTime.Add("03:30", "03:30");
            dictFlightTime.Add("03:35", "03:35");
            dictFlightTime.Add("03:40", "03:40");
            dictFlightTime.Add("03:45", "03:45");
            dictFlightTime.Add("03:50", "03:50");
            dictFlightTime.Add("03:55", "03:55");
            dictFlightTime.Add("04:00", "04:00");
            dictFlightTime.Add("04:05", "04:05");
            dictFlightTime.Add("04:10", "04:10");
            dictFlightTime.Add("04:15", "04:15");
            dictFlightTime.Add("04:20", "04:20");
            dictFlightTime.Add("04:25", "04:25");
            dictFlightTime.Add("04:30", "04:30");
            dictFlightTime.Add("04:35", "04:35");
            dictFlightTime.Add("04:40", "04:40");
            dictFlightTime.Add("04:45", "04:45");
            dictFlightTime.Add("04:50", "04:50");
            dictFlightTime.Add("04:55", "04:55");
            dictFlightTime.Add("05:00", "05:00");
            dictFlightTime.Add("05:05", "05:05");
            dictFlightTime.Add("05:10", "05:10");
            dictFlightTime.Add("05:15", "05:15");
            dictFlightTime.Add("05:20", "05:20");
            dictFlightTime.Add("05:25", "05:25");
            dictFlightTime.Add("05:30", "05:30");
            dictFlightTime.Add("05:35", "05:35");
            dictFlightTime.Add("05:40", "05:40");
            dictFlightTime.Add("05:45", "05:45");
            dictFlightTime.Add("05:50", "05:50");
            dictFlightTime.Add("05:55", "05:55");
            dictFlightTime.Add("06:00", "06:00");
            dictFlightTime.Add("06:05", "06:05");
            dictFlightTime.Add("06:10", "06:10");
            dictFlightTime.Add("06:15", "06:15");
            dictFlightTime.Add("06:20", "06:20");
            dictFlightTime.Add("06:25", "06:25");
            dictFlightTime.Add("06:30", "06:30");
            dictFlightTime.Add("06:35", "06:35");
            dictFlightTime.Add("06:40", "06:40");
            dictFlightTime.Add("06:45", "06:45");
            dictFlightTime.Add("06:50", "06:50");
            dictFlightTime.Add("06:55", "06:55");
            dictFlightTime.Add("07:00", "07:00");
            dictFlightTime.Add("07:05", "07:05");
            dictFlightTime.Add("07:10", "07:10");
            dictFlightTime.Add("07:15", "07:15");
            dictFlightTime.Add("07:20", "07:20");
            dictFlightTime.Add("07:25", "07:25");
            dictFlightTime.Add("07:30", "07:30");
            dictFlightTime.Add("07:35", "07:35");
            dictFlightTime.Add("07:40", "07:40");
            dictFlightTime.Add("07:45", "07:45");
            dictFlightTime.Add("07:50", "07:50");
            dictFlightTime.Add("07:55", "07:55");
            dictFlightTime.Add("08:00", "08:00");
            dictFlightTime.Add("08:05", "08:05");
            dictFlightTime.Add("08:10", "08:10");
            dictFlightTime.Add("08:15", "08:15");
            dictFlightTime.Add("08:20", "08:20");
            dictFlightTime.Add("08:25", "08:25");
            dictFlightTime.Add("08:30", "08:30");
            dictFlightTime.Add("08:35", "08:35");
            dictFlightTime.Add("08:40", "08:40");
            dictFlightTime.Add("08:45", "08:45");
            dictFlightTime.Add("08:50", "08:50");
            dictFlightTime.Add("08:55", "08:55");
            dictFlightTime.Add("09:00", "09:00");
            dictFlightTime.Add("09:05", "09:05");
            dictFlightTime.Add("09:10", "09:10");
            dictFlightTime.Add("09:15", "09:15");
            dictFlightTime.Add("09:20", "09:20");
            dictFlightTime.Add("09:25", "09:25");
            dictFlightTime.Add("09:30", "09:30");
            dictFlightTime.Add("09:35", "09:35");
            dictFlightTime.Add("09:40", "09:40");
            dictFlightTime.Add("09:45", "09:45");
            dictFlightTime.Add("09:50", "09:50");
            dictFlightTime.Add("09:55", "09:55");
            dictFlightTime.Add("10:00", "10:00");
            dictFlightTime.Add("10:05", "10:05");
            dictFlightTime.Add("10:10", "10:10");
            dictFlightTime.Add("10:15", "10:15");
            dictFlightTime.Add("10:20", "10:20");
            dictFlightTime.Add("10:25", "10:25");
            dictFlightTime.Add("10:30", "10:30");
            dictFlightTime.Add("10:35", "10:35");
            dictFlightTime.Add("10:40", "10:40");
            dictFlightTime.Add("10:45", "10:45");
            dictFlightTime.Add("10:50", "10:50");
            dictFlightTime.Add("10:55", "10:55");
            dictFlightTime.Add("11:00", "11:00");
            dictFlightTime.Add("11:05", "11:05");
            dictFlightTime.Add("11:10", "11:10");
            dictFlightTime.Add("11:15", "11:15");
            dictFlightTime.Add("11:20", "11:20");
            dictFlightTime.Add("11:25", "11:25");
            dictFlightTime.Add("11:30", "11:30");
            dictFlightTime.Add("11:35", "11:35");
            dictFlightTime.Add("11:40", "11:40");
            dictFlightTime.Add("11:45", "11:45");
            dictFlightTime.Add("11:50", "11:50");
            dictFlightTime.Add("11:55", "11:55");
            dictFlightTime.Add("12:00", "12:00");
            dictFlightTime.Add("12:05", "12:05");
            dictFlightTime.Add("12:10", "12:10");
            dictFlightTime.Add("12:15", "12:15");
            dictFlightTime.Add("12:20", "12:20");
            dictFlightTime.Add("12:25", "12:25");
            dictFlightTime.Add("12:30", "12:30");
            dictFlightTime.Add("12:35", "12:35");
            dictFlightTime.Add("12:40", "12:40");
            dictFlightTime.Add("12:45", "12:45");
            dictFlightTime.Add("12:50", "12:50");
            dictFlightTime.Add("12:55", "12:55");
            dictFlightTime.Add("13:00", "13:00");
            dictFlightTime.Add("13:05", "13:05");
            dictFlightTime.Add("13:10", "13:10");
            dictFlightTime.Add("13:15", "13:15");
            dictFlightTime.Add("13:20", "13:20");
            dictFlightTime.Add("13:25", "13:25");
            dictFlightTime.Add("13:30", "13:30");
            dictFlightTime.Add("13:35", "13:35");
            dictFlightTime.Add("13:40", "13:40");
            dictFlightTime.Add("13:45", "13:45");
            dictFlightTime.Add("13:50", "13:50");
            dictFlightTime.Add("13:55", "13:55");
            dictFlightTime.Add("14:00", "14:00");
            dictFlightTime.Add("14:05", "14:05");
            dictFlightTime.Add("14:10", "14:10");
            dictFlightTime.Add("14:15", "14:15");
            dictFlightTime.Add("14:20", "14:20");
            dictFlightTime.Add("14:25", "14:25");
            dictFlightTime.Add("14:30", "14:30");
            dictFlightTime.Add("14:35", "14:35");
            dictFlightTime.Add("14:40", "14:40");
            dictFlightTime.Add("14:45", "14:45");
            dictFlightTime.Add("14:50", "14:50");
            dictFlightTime.Add("14:55", "14:55");
            dictFlightTime.Add("15:00", "15:00");
            dictFlightTime.Add("15:05", "15:05");
            dictFlightTime.Add("15:10", "15:10");
            dictFlightTime.Add("15:15", "15:15");
            dictFlightTime.Add("15:20", "15:20");
            dictFlightTime.Add("15:25", "15:25");
            dictFlightTime.Add("15:30", "15:30");
            dictFlightTime.Add("15:35", "15:35");
            dictFlightTime.Add("15:40", "15:40");
            dictFlightTime.Add("15:45", "15:45");
            dictFlightTime.Add("15:50", "15:50");
            dictFlightTime.Add("15:55", "15:55");
            dictFlightTime.Add("16:00", "16:00");
            dictFlightTime.Add("16:05", "16:05");
            dictFlightTime.Add("16:10", "16:10");
            dictFlightTime.Add("16:15", "16:15");
            dictFlightTime.Add("16:20", "16:20");
            dictFlightTime.Add("16:25", "16:25");
            dictFlightTime.Add("16:30", "16:30");
            dictFlightTime.Add("16:35", "16:35");
            dictFlightTime.Add("16:40", "16:40");
            dictFlightTime.Add("16:45", "16:45");
            dictFlightTime.Add("16:50", "16:50");
            dictFlightTime.Add("16:55", "16:55");
            dictFlightTime.Add("17:00", "17:00");
            dictFlightTime.Add("17:05", "17:05");
            dictFlightTime.Add("17:10", "17:10");
            dictFlightTime.Add("17:15", "17:15");
            dictFlightTime.Add("17:20", "17:20");
            dictFlightTime.Add("17:25", "17:25");
            dictFlightTime.Add("17:30", "17:30");
            dictFlightTime.Add("17:35", "17:35");
            dictFlightTime.Add("17:40", "17:40");
            dictFlightTime.Add("17:45", "17:45");
            dictFlightTime.Add("17:50", "17:50");
            dictFlightTime.Add("17:55", "17:55");
            dictFlightTime.Add("18:00", "18:00");
            dictFlightTime.Add("18:05", "18:05");
            dictFlightTime.Add("18:10", "18:10");
            dictFlightTime.Add("18:15", "18:15");
            dictFlightTime.Add("18:20", "18:20");
            dictFlightTime.Add("18:25", "18:25");
            dictFlightTime.Add("18:30", "18:30");
            dictFlightTime.Add("18:35", "18:35");
            dictFlightTime.Add("18:40", "18:40");
            dictFlightTime.Add("18:45", "18:45");
            dictFlightTime.Add("18:50", "18:50");
            dictFlightTime.Add("18:55", "18:55");
            dictFlightTime.Add("19:00", "19:00");
            dictFlightTime.Add("19:05", "19:05");
            dictFlightTime.Add("19:10", "19:10");
            dictFlightTime.Add("19:15", "19:15");
            dictFlightTime.Add("19:20", "19:20");
            dictFlightTime.Add("19:25", "19:25");
            dictFlightTime.Add("19:30", "19:30");
            dictFlightTime.Add("19:35", "19:35");
            dictFlightTime.Add("19:40", "19:40");
            dictFlightTime.Add("19:45", "19:45");
            dictFlightTime.Add("19:50", "19:50");
            dictFlightTime.Add("19:55", "19:55");
            dictFlightTime.Add("20:00", "20:00");
            dictFlightTime.Add("20:05", "20:05");
            dictFlightTime.Add("20:10", "20:10");
            dictFlightTime.Add("20:15", "20:15");
            dictFlightTime.Add("20:20", "20:20");
            dictFlightTime.Add("20:25", "20:25");
            dictFlightTime.Add("20:30", "20:30");
            dictFlightTime.Add("20:35", "20:35");
            dictFlightTime.Add("20:40", "20:40");
            dictFlightTime.Add("20:45", "20:45");
            dictFlightTime.Add("20:50", "20:50");
            dictFlightTime.Add("20:55", "20:55");
            dictFlightTime.Add("21:00", "21:00");
            dictFlightTime.Add("21:05", "21:05");
            dictFlightTime.Add("21:10", "21:10");
            dictFlightTime.Add("21:15", "21:15");
            dictFlightTime.Add("21:20", "21:20");
            dictFlightTime.Add("21:25", "21:25");
            dictFlightTime.Add("21:30", "21:30");
            dictFlightTime.Add("21:35", "21:35");
            dictFlightTime.Add("21:40", "21:40");
            dictFlightTime.Add("21:45", "21:45");
            dictFlightTime.Add("21:50", "21:50");
            dictFlightTime.Add("21:55", "21:55");
            dictFlightTime.Add("22:00", "22:00");
            dictFlightTime.Add("22:05", "22:05");
            dictFlightTime.Add("22:10", "22:10");
            dictFlightTime.Add("22:15", "22:15");
            dictFlightTime.Add("22:20", "22:20");
            dictFlightTime.Add("22:25", "22:25");
            dictFlightTime.Add("22:30", "22:30");
            dictFlightTime.Add("22:35", "22:35");
            dictFlightTime.Add("22:40", "22:40");
            dictFlightTime.Add("22:45", "22:45");
            dictFlightTime.Add("22:50", "22:50");
            dictFlightTime.Add("22:55", "22:55");
            dictFlightTime.Add("23:00", "23:00");
            dictFlightTime.Add("23:05", "23:05");
            dictFlightTime.Add("23:10", "23:10");
            dictFlightTime.Add("23:15", "23:15");
            dictFlightTime.Add("23:20", "23:20");
            dictFlightTime.Add("23:25", "23:25");
            dictFlightTime.Add("23:30", "23:30");
            dictFlightTime.Add("23:35", "23:35");
            dictFlightTime.Add("23:40", "23:40");
            dictFlightTime.Add("23:45", "23:45");
            dictFlightTime.Add("23:50", "23:50");
            dictFlightTime.Add("23:55", "23:55");
            // 23:59 closes the day, since no 24:00 entry exists.
            dictFlightTime.Add("23:59", "23:59");
            return dictFlightTime;
        }
        /// <summary>
        /// StatusCodes
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> StatusCodes()
        {
            // Two-letter segment status codes mapped to readable labels. Several codes share a
            // label: HK, KK, KL, TK, WK and RR all read "Confirmed". Keys must stay unique, since
            // a duplicate Add throws ArgumentException on every call.
            Dictionary<string, string> dictStatusCodes = new Dictionary<string, string>();
            dictStatusCodes.Add("BK", "Confirmed (Passive)");
            dictStatusCodes.Add("BL", "Waitlisted (Passive)");
            dictStatusCodes.Add("DL", "Waitlisted (Passive)");
            dictStatusCodes.Add("DS", "On Request (Passive)");
            dictStatusCodes.Add("FB", "Force Booking");
            dictStatusCodes.Add("FS", "Insurance Segment");
            dictStatusCodes.Add("GK", "Confirmed (Passive)");
            dictStatusCodes.Add("GL", "Waitlisted (Passive)");
            dictStatusCodes.Add("GN", "On Request (Passive)");
            dictStatusCodes.Add("HK", "Confirmed");
            dictStatusCodes.Add("HL", "Waitlisted");
            dictStatusCodes.Add("HN", "On Request");
            dictStatusCodes.Add("HQ", "On Request");
            dictStatusCodes.Add("HS", "On Request");
            dictStatusCodes.Add("HX", "Cancelled");
            dictStatusCodes.Add("IN", "Need If Not Holding");
            dictStatusCodes.Add("IS", "Sell If Not Holding");
            dictStatusCodes.Add("IW", "Waitlist If Not Holding");
            dictStatusCodes.Add("JL", "Waitlisted");
            dictStatusCodes.Add("KK", "Confirmed");
            dictStatusCodes.Add("KL", "Confirmed");
            dictStatusCodes.Add("LL", "Waitlisted");
            dictStatusCodes.Add("NA", "On Request");
            dictStatusCodes.Add("NN", "On Request");
            dictStatusCodes.Add("NO", "Not Actioned");
            dictStatusCodes.Add("OB", "OverBooked");
            dictStatusCodes.Add("PL", "Waitlisted (Passive)");
            dictStatusCodes.Add("PN", "On Request");
            dictStatusCodes.Add("PW", "Waitlisted");
            dictStatusCodes.Add("RM", "Pre-Removed");
            // This label carries an extra note about a schedule change, unlike the plain
            // "Confirmed" labels.
            dictStatusCodes.Add("SC", "Confirmed - Note: Schedule Changed");
            dictStatusCodes.Add("SQ", "On Request");
            dictStatusCodes.Add("SS", "On Request");
            dictStatusCodes.Add("TK", "Confirmed");
            dictStatusCodes.Add("TL", "Waitlisted");
            dictStatusCodes.Add("TN", "On Request");
            dictStatusCodes.Add("UC", "Unable To Confirm Or Waitlist");
            dictStatusCodes.Add("UN", "Flight Not Operating");
            dictStatusCodes.Add("US", "Unable To Sell (Waitlisted)");
            dictStatusCodes.Add("UU", "Waitlisted");
            dictStatusCodes.Add("WK", "Confirmed");
            dictStatusCodes.Add("WL", "Waitlisted");
            dictStatusCodes.Add("WN", "On Request");
            dictStatusCodes.Add("XB", "On Request");
            dictStatusCodes.Add("XK", "Cancelled");
            dictStatusCodes.Add("XX", "Cancelled");
            dictStatusCodes.Add("YK", "Passive Segment");
            // RR is added after the alphabetical run; Dictionary lookups do not depend on the
            // order of insertion.
            dictStatusCodes.Add("RR", "Confirmed");
            return dictStatusCodes;
        }
        /// <summary>
        /// MealCode
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> SabreMealCode()
        {
            // Meal service codes of one to three letters, mapped to upper-case labels without
            // spaces. F and G both map to FOODFORPURCHASE, and B and K to two spellings of
            // breakfast.
            Dictionary<string, string> MealCode = new Dictionary<string, string>();
            MealCode.Add("AP", "AMERICAN");
            MealCode.Add("B", "BREAKFAST");
            MealCode.Add("BP", "BERMUDA");
            MealCode.Add("C", "ALCOHOLBEV/COMP");
            MealCode.Add("CB", "CARIBBENPLAN");
            MealCode.Add("СВА", "COMPDRINKS");
            MealCode.Add("CP", "CONTINENTALBFST");
            MealCode.Add("D", "DINNER");
            MealCode.Add("EDL", "COLDBREAKFAST");
            MealCode.Add("EP", "EUROPEAN");
            MealCode.Add("F", "FOODFORPURCHASE");
            MealCode.Add("FDL", "COLDBRUNCH");
            MealCode.Add("FP", "FAMILYPLAN");
            MealCode.Add("G", "FOODFORPURCHASE");
            MealCode.Add("H", "HOTMEAL");
            MealCode.Add("K", "CONTINENTALBFAST");
            MealCode.Add("L", "LUNCH");
            MealCode.Add("M", "MEALS");
            MealCode.Add("MA", "MODAMERICAN");
            MealCode.Add("MD", "MAINANDDINNER");
            MealCode.Add("N", "NOMEALSVC");
            MealCode.Add("O", "COLDMEAL");
            MealCode.Add("P", "ALCOHOLBEV/PUR");
            MealCode.Add("R", "REFRESHMENT");
            MealCode.Add("S", "SNACK");
            MealCode.Add("V", "REFRSHMNT/PUR");


            // A new dictionary is built on each call, so callers may modify it freely.
            return MealCode;
        }
        /// <summary>
        /// SabreHotelPaymentCodes
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> SabreHotelPaymentCodes()
        {
            // Keys equal values. "/GDPST..." is its own key, separate from "/GDPST".
            Dictionary<string, string> Paymentcode = new Dictionary<string, string>();
            Paymentcode.Add("/GT-", "/GT-");
            Paymentcode.Add("/GAGT", "/GAGT");
            Paymentcode.Add("/GCR", "/GCR");
            Paymentcode.Add("/GDPST", "/GDPST");
            Paymentcode.Add("/GDPST...", "/GDPST...");

            return Paymentcode;
        }
        /// <summary>
        /// Operations
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> Operations()
        {
            // Keys are the operation names and values the symbol or word shown. In and NotIn have
            // no symbol and map to their own names.
            Dictionary<string, string> operations = new Dictionary<string, string>();
            operations.Add("EqualTo", "=");
            operations.Add("In", "In");
            operations.Add("NotIn", "NotIn");
            operations.Add("GreaterThan", ">");
            operations.Add("LessThan", "<");
            operations.Add("GreaterOrEqualTo", ">=");
            operations.Add("LessThanOrEqualTo", "<=");
            return operations;
        }

        /// <summary>
        /// PolicySavingMethod
        /// </summary>
        /// <param name="IsAddInsertNewOperation"></param>
        /// <returns></returns>
        public static Dictionary<string, string> PolicySavingMethod(bool IsAddInsertNewOperation = false)
        {
            // Keys are the display labels and values the short codes, the reverse of most lists in
            // this class. UC, IC and IN are always present.
            Dictionary<string, string> savingMethod = new Dictionary<string, string>();
            savingMethod.Add("Update Current", "UC");
            savingMethod.Add("Add Travel Sub-Rule", "IC");            
            savingMethod.Add("Add Travel Rule at Same Level", "IN");
            // INO is added only on request, so the default call yields three entries and true
            // yields four.
            if (IsAddInsertNewOperation)
            {
                savingMethod.Add("Add New Travel Rule", "INO");
            }            
            return savingMethod;
        }

        /// <summary>
        /// Built once for the class and reused by every call. It matches one or more digits
        /// spanning the whole string.
        /// </summary>
        static readonly Regex regex = new Regex("^\\d+$");
        public static bool checke_IsnumericorString(string s)
        {
            // "123" matches, while "12a", "-5", "1.5" and "" do not. In .NET, \d matches any
            // Unicode decimal digit, not only 0 to 9, and $ also matches before a final newline,
            // so "12\n" passes. A null argument makes IsMatch throw ArgumentNullException.
            if (regex.IsMatch(s))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// RandomNumber
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private static int RandomNumber(int min, int max)
        {
            // A new Random is created for each call.
            Random random = new Random();
            // The upper bound of Random.Next is exclusive, so (1000, 9999) yields 1000 through
            // 9998 and never 9999.
            return random.Next(min, max);
        }
        /// <summary>
        /// RandomString
        /// </summary>
        /// <param name="size"></param>
        /// <param name="lowerCase"></param>
        /// <returns></returns>
        private static string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            // One generator serves the whole string, so its letters come from a single sequence.
            Random random = new Random();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // NextDouble lies in [0, 1), so 26 times it plus 65 lies in [65, 91). The floor
                // falls in 65 to 90, the codes for 'A' to 'Z'. Example: a draw of 0.5 gives 13 +
                // 65 = 78, which is 'N'.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor((26 * random.NextDouble()) + 65)));
                builder.Append(ch);
            }
            // Letters are always drawn in upper case and lowered only afterwards, so the flag
            // changes case only, not which letters are drawn.
            if (lowerCase)
            {
                return builder.ToString().ToLower();
            }
            return builder.ToString();
        }
        /// <summary>
        /// GetRandomValue
        /// </summary>
        /// <returns></returns>
        public static string GetRandomValue()
        {
            // Ten characters in a fixed pattern: four lower-case letters, four digits from 1000 to
            // 9998, then two upper-case letters, for example "kqzv4821AB".
            StringBuilder builder = new StringBuilder();
            builder.Append(RandomString(4, true));
            builder.Append(RandomNumber(1000, 9999));
            builder.Append(RandomString(2, false));
            return builder.ToString();
        }
        /// <summary>
        /// GetRandomDigit
        /// </summary>
        /// <returns></returns>
        public static int GetRandomDigit()
        {
            // A four-digit value from 1000 to 9998, from the same exclusive-bound call as
            // GetRandomValue.
            return RandomNumber(1000, 9999);
        }
        /// <summary>
        /// Fetch_StarRating
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> Fetch_StarRating()
        {
            // Keys are localized labels and values the filter codes: "0" for all, "1" to "5" for
            // exact stars, "N above" and "N below" for ranges.
            Dictionary<string, string> dictStarRating = new Dictionary<string, string>();
            try
            {
                // Each key comes from the resource lookup, so the labels change with the current
                // language while the codes stay fixed.
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.All"), "0");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.1star"), "1");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.2star"), "2");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.3star"), "3");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.4star"), "4");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.5star"), "5");
                // The "above" and "below" codes contain a space between the digit and the word, so
                // a reader of these values must split on that space.
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.1star&above"), "1 above");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.2star&above"), "2 above");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.3star&above"), "3 above");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.4star&above"), "4 above");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.2star&below"), "2 below");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.3star&below"), "3 below");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.4star&below"), "4 below");
                dictStarRating.Add(TalviNex.Resources.GetResourceString("Hotel.5star&below"), "5 below");
            }
            catch { }
            // The empty catch stops adding at the first exception, including a duplicate key when
            // two lookups return the same text. Entries added before it are returned, later ones
            // are lost, and no error reaches the caller, so the result may even be empty.
            return dictStarRating;
        }

    }
}
