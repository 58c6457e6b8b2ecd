/*
 * Rebuilds a package booking's selection from stored booking records and saves it in the session.
 * ReadMasterPNRNo loads the master booking and its passengers and builds a passenger request from
 * them. It then walks the package's child bookings and turns each one into a ServiceResult: a
 * flight from its segments, a hotel from its room and passenger rows, and any other type as a
 * named activity. Each service gets a running PackageServiceId that is written into both
 * ServiceResultList and ServiceInformationList, so entries in the two lists pair up by id. The
 * rebuilt package and the passenger request are both stored as JSON session values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex.Hotel;
using TalviNex.SabreWebservices;
using System.Data;
using ZentaVik;
using VALDEDOR.WebService;
using System.Data.OleDb;
using STPSessionHelper;
using TalviNex;
using TalviNex.DynamicPackage;
using PassengerDetailsRequest = TalviNex.SabreWebservices.PassengerDetailsRequest;
using PassengerDetails = TalviNex.SabreWebservices.PassengerDetails;
using TalviNex.PackageServiceNm;
using MELTAFEN.Models;

namespace VALDEDOR.DynamicPackage
{
    public static partial class DynamicPackageBookingBL
    {
        /// <summary>
        /// Returns true only after both session values are written. Any exception returns false,
        /// for example when the booking has no passenger rows and PackagePaxList[0] throws.
        /// </summary>
        public static bool ReadMasterPNRNo(int Bookingid)
        {
            try
            {
                BookMaster ItineraryDetails = BookingBL.Fetch_By_BookingId(Bookingid);
                List<BookPaxDetails> PackagePaxList = BookingBL.FetchBooking_PaxDetails(Bookingid);

                PassengerDetailsRequest PackagePaxDetails = new PassengerDetailsRequest();
                // The contact email and phone come only from the first passenger row, while every
                // row becomes a PassengerDetails entry below.
                PackagePaxDetails.Email = PackagePaxList[0].Email;
                PackagePaxDetails.Phone_PhoneNumber = PackagePaxList[0].Phone;
                PackagePaxDetails.PassengerDetails = new List<PassengerDetails>();
                foreach (var p in PackagePaxList)
                {
                    PassengerDetails ServicesPax = new PassengerDetails();
                    ServicesPax.FirstName = p.FirstName;
                    ServicesPax.LastName = p.LastName;
                    ServicesPax.Title = p.Title;
                    ServicesPax.PassportSizePhote = p.Visa_Attachment;
                    ServicesPax.AttachmentPassport = p.Visa_AttachmentPassport;
                    ServicesPax.AttchmentExtra1 = p.Visa_AttchmentExtra1;
                    // The type is matched against enum names as strings. Any value other than
                    // Infrant or Child, including null or an unknown name, becomes Adult.
                    if (p.Type == En_PaxType.Infrant.ToString())
                        ServicesPax.Type = En_PaxType.Infrant;
                    else if (p.Type == En_PaxType.Child.ToString())
                        ServicesPax.Type = En_PaxType.Child;
                    else
                        ServicesPax.Type = En_PaxType.Adult;
                    PackagePaxDetails.PassengerDetails.Add(ServicesPax);
                }

                // NewBookingId ties the session state to the master booking id passed in, not to
                // any child booking.
                SearchPackageModel PackageDetails = new SearchPackageModel();
                PackageDetails.NewBookingId = Bookingid;

                PackageDetails.SelectedPackage = new PackageResults();
                PackageDetails.SelectedPackage.PackageTitle = ItineraryDetails.journeyName;
                // A single date filter, marked as selected, spans the master's TravelDate to its
                // Hotel_Checkout. Child bookings do not change this range.
                PackageDetails.SelectedPackage.PackageOperationsDatesList = new List<PackageOperationsDateFilter>
                {
                    new PackageOperationsDateFilter { FromDate = Convert.ToDateTime(ItineraryDetails.TravelDate),Todate=Convert.ToDateTime(ItineraryDetails.Hotel_Checkout),IsSelectedDate=true }
                };

                // These are the package's child bookings. The master passengers built above are
                // shared by all of them.
                List<BookMaster> ServiceDetails = BookingBL.Fetch_By_PackageBookingId(Bookingid);
                PackageDetails.SelectedPackage.ServiceInformationList = new List<Cms_PackageServiceDetail>();
                PackageDetails.SelectedPackage.ServiceResultList = new List<ServiceResult>();
                // d is a 1-based service id that goes up by one at the end of every iteration,
                // whatever the type. So the first child booking is 1 and the third is 3.
                int d = 1;
                foreach (var s in ServiceDetails)
                {
                    // sService stays All for a booking that is neither Flight nor Hotel. That
                    // value is what goes into ServiceType below.
                    string sService = En_BookingType.All.ToString();
                    if (s.BookingType == En_BookingType.Flight.ToString())
                    {
                        // Ticket numbers are copied by matching first and last name. If two
                        // package passengers share both names, both get the same ticket, and the
                        // last matching flight row wins.
                        List<BookPaxDetails> PaxDetails = BookingBL.FetchBooking_PaxDetails(s.BookingId);
                        foreach (var p in PaxDetails)
                        {
                            foreach (var sp in PackagePaxDetails.PassengerDetails)
                            {
                                if (sp.FirstName == p.FirstName && sp.LastName == p.LastName)
                                {
                                    sp.eTicketNumber = p.TicketNo;
                                }
                            }
                        }
                        sService = En_BookingType.Flight.ToString();
                        ServiceResult FlightServiceDetails = new ServiceResult();
                        FlightServiceDetails.FlightResult = new FlightResult();
                        FlightServiceDetails.FlightResult.AirResultList = new List<AirResult>();
                        AirResult Airlist = new AirResult();
                        Airlist.Supplier = s.Supplier;
                        Airlist.AirResultFromTo = new List<AirResultFromTo>();
                        AirResultFromTo ar = new AirResultFromTo();
                        ar.FlightDetails = new List<FlightDetails>();
                        // Segments are sorted by BookingSegmentID. All of them go into one
                        // AirResultFromTo, whatever their direction, and each carries the
                        // booking's PNRNo and TP_ProviderCode.
                        List<BookingSegment> pf = BookingBL.FetchSegment_By_BookingID(s.BookingId);
                        foreach (var ps in pf.OrderBy(s => s.BookingSegmentID))
                        {
                            ar.FlightDetails.Add(new FlightDetails
                            {
                                ArrivalDateTime = Convert.ToDateTime(ps.ArrivalDatetime),
                                DepartureDateTime = Convert.ToDateTime(ps.DeptDateTime),
                                AirlineCode = ps.Airline,
                                FlightNo = ps.FlightNo,
                                DepartureCityCode = ps.DeptCode,
                                ArrivalCityCode = ps.ArrivalCode,
                                DepartureLocation = ps.DeptAirportCode,
                                ArrivalLocation = ps.ArrivalAirportCode,
                                FlightClass = ps.ClassName,
                                ResBookDesigCode = ps.Classcode,
                                AirlinePNRNo = s.PNRNo,
                                SystemPNRNo = s.TP_ProviderCode,
                            });
                        }
                        Airlist.PNRNo = s.PNRNo;
                        Airlist.AirResultFromTo.Add(ar);
                        // SetNamesToAirResult takes a list, so the single AirResult is wrapped in
                        // one, and air[0] is read back afterwards.
                        List<AirResult> air = new List<AirResult>();
                        air.Add(Airlist);
                        AirSearchBL.SetNamesToAirResult(air);
                        FlightServiceDetails.FlightResult.AirResultList.Add(air[0]);
                        FlightServiceDetails.PackageServiceId = d;
                        PackageDetails.SelectedPackage.ServiceResultList.Add(FlightServiceDetails);
                    }
                    else if (s.BookingType == En_BookingType.Hotel.ToString())
                    {
                        sService = En_BookingType.Hotel.ToString();
                        // The hotel's own passenger rows build one Room each. The other-pax rows
                        // add extra occupants to the room with the same Hotel_RoomNo.
                        List<BookPaxDetails> BookingPaxList = BookingBL.FetchBooking_PaxDetails(s.BookingId);
                        List<BookTROtherPaxDetails> BookingOtherPaxList = BookingBL.FetchBookTROtherPaxDetailsByBookingId(s.BookingId);
                        ServiceResult HotelDetails = new ServiceResult();
                        HotelDetails.HotelResult = new List<HotelResult>();
                        HotelResult hotelresult = new HotelResult();
                        Hotel_Search_RQ HotelSearchDetails = new Hotel_Search_RQ();
                        HotelSearchDetails.CheckInDate = Convert.ToDateTime(s.TravelDate);
                        HotelSearchDetails.CheckOutDate = Convert.ToDateTime(s.Hotel_Checkout);
                        HotelSearchDetails.CurrentServiceCode = s.Supplier;
                        HotelSearchDetails.RoomDetail = new List<Room>();
                        foreach (var ServicesBookPaxDetails in BookingPaxList)
                        {
                            // The passenger row itself counts as one adult or one child. An infant
                            // or any other type counts as neither.
                            int Adults = (ServicesBookPaxDetails.Type == En_PaxType.Adult.ToString()) ? 1 : 0;
                            int children = (ServicesBookPaxDetails.Type == En_PaxType.Child.ToString()) ? 1 : 0;
                            List<Child> ServicesChildList = new List<Child>();
                            // Each other-pax row in the same room adds a child with an age, if its
                            // type is Child, and otherwise adds an adult.
                            if (BookingOtherPaxList.Any(b => b.HotelRoomNo == ServicesBookPaxDetails.Hotel_RoomNo))
                            {
                                foreach (var ServicesChild in BookingOtherPaxList.Where(b => b.HotelRoomNo == ServicesBookPaxDetails.Hotel_RoomNo).ToList())
                                {
                                    if (ServicesChild.Type == En_PaxType.Child.ToString())
                                    {
                                        // Age is the year difference, lowered by one if this
                                        // year's birthday is still ahead. For example, someone
                                        // born in September nine years ago, checked in March,
                                        // gives 9 and then 8.
                                        int Age = Convert.ToInt16(DateTime.Today.Year - (Convert.ToDateTime(ServicesChild.DOB)).Year);
                                        if (Convert.ToDateTime(ServicesChild.DOB).Date > DateTime.Today.AddYears(-Age)) Age--;
                                        ServicesChildList.Add(new Child { Age = Convert.ToInt16(Age), });
                                        children++;
                                    }
                                    else
                                        Adults++;
                                }
                            }
                            Room hRoom = new Room();
                            hRoom.NumberOfAdult = Convert.ToInt16(Adults);
                            hRoom.NumberOfChild = Convert.ToInt16(children);
                            hRoom.ChildList = ServicesChildList;
                            hRoom.Room_BookingDetail = new Room_BookingDetail();
                            hRoom.Room_BookingDetail.Confirm_BookingCode = ServicesBookPaxDetails.Hotel_BookingCode;
                            hRoom.Room_BookingDetail.Confirm_BookingReferenceNo = ServicesBookPaxDetails.Hotel_BookingRefNo;
                            HotelSearchDetails.RoomDetail.Add(hRoom);
                        }
                        // Search totals are the sums over all rooms. So if two passenger rows
                        // share a room number, that room's extra occupants are counted once per
                        // row.
                        HotelSearchDetails.NumberOfAdult = Convert.ToInt16(HotelSearchDetails.RoomDetail.Sum(b => b.NumberOfAdult));
                        HotelSearchDetails.NumberOfChildren = Convert.ToInt16(HotelSearchDetails.RoomDetail.Sum(b => b.NumberOfChild));
                        hotelresult.Hotel_Search_RQ = HotelSearchDetails;
                        Hotel_RoomDetail_Result roomResult = new Hotel_RoomDetail_Result();
                        roomResult.HotelDetail = new Hotel_Search_Result();
                        roomResult.HotelDetail.HotelName = s.HotelName;
                        roomResult.HotelDetail.Address = s.HotelAddress;
                        roomResult.HotelDetail.HotelChainName = s.HotelChainName;
                        roomResult.HotelDetail.HotelPhone = s.HotelContactNo;
                        // A null HotelRating gives category 0.
                        roomResult.HotelDetail.HotelCategory = Convert.ToInt16(s.HotelRating.GetValueOrDefault());
                        roomResult.RoomList = new List<RoomDetail>();
                        // One RoomDetail per passenger row, in the same order as RoomDetail above.
                        // Its rate basis name is that row's RoomCategory.
                        foreach (var b in BookingPaxList)
                        {
                            RoomDetail bookedRoom = new RoomDetail();
                            bookedRoom.RoomTypeList = new List<RoomType>();
                            bookedRoom.RoomTypeList.Add(new RoomType
                            {
                                RateBasisList = new List<RateBasis>
                                 {
                                    new RateBasis { RateBasisName = b.RoomCategory}
                                 }
                            });
                            roomResult.RoomList.Add(bookedRoom);
                        }
                        hotelresult.Hotel_RoomDetail_Result = roomResult;
                        HotelDetails.HotelResult.Add(hotelresult);
                        HotelDetails.PackageServiceId = d;
                        PackageDetails.SelectedPackage.ServiceResultList.Add(HotelDetails);
                    }
                    else
                    {
                        // Non-flight, non-hotel bookings keep only the id and a name. The name is
                        // the master journeyName, not anything from the child booking.
                        ServiceResult ServicesDetails = new ServiceResult();
                        ServicesDetails.PackageServiceId = d;
                        ServicesDetails.ActivitieResultList = new Cms_Package_ServiceModel();
                        ServicesDetails.ActivitieResultList.Name = ItineraryDetails.journeyName;
                        PackageDetails.SelectedPackage.ServiceResultList.Add(ServicesDetails);
                    }
                    // ServiceDays is the 1-based day of the service within the package. A child
                    // booking starting on the master travel date gives 1, and one starting two
                    // days later gives 3.
                    int ServiceDays = (Convert.ToDateTime(s.TravelDate) - (Convert.ToDateTime(ItineraryDetails.TravelDate))).Days + 1;
                    PackageDetails.SelectedPackage.ServiceInformationList.Add(
                        new Cms_PackageServiceDetail
                        {
                            ServiceType = sService,
                            ServiceDays = ServiceDays,
                            PackageServiceId = d
                        });
                    d += 1;
                }

                // The package price is the master booking's NetAmount, not a sum over the child
                // bookings.
                PackageDetails.SelectedPackage.PackagePriceVariants = new PackagePriceVariants();
                PackageDetails.SelectedPackage.PackagePriceVariants.PackagePrice = ItineraryDetails.NetAmount;
                // Stored under the PackageResult key, which holds the whole SearchPackageModel,
                // including the service lists built above.
                SessionHelper.SetObjectAsJson(En_Session.PackageResult.ToString(), PackageDetails);

                // The passenger request, with any ticket numbers filled in by the flight step, is
                // stored under the PiackageCartNotificationCount key. Readers of that key get a
                // PassengerDetailsRequest.
                SessionHelper.SetObjectAsJson(En_Session.PiackageCartNotificationCount.ToString(), PackagePaxDetails);
                return true;
            }
            catch (Exception)
            {
                // Every failure gives the same false result. The exception is neither logged nor
                // rethrown here, so the caller cannot tell which lookup or conversion failed.
                return false;
            }
        }

    }

}
