/*
 * Serves the flight booking steps, using session state keyed by the search request's token.
 * QCAttribute loads QC attribute rows for one traveller ref, caches them as JSON in session and
 * renders a partial view. BookAdd can cache compare results under the token and then always
 * redirects to FlightBook. FlightBook reads the cached air request, baggage sell response and
 * offer-price response for that token. It builds price quotes, applies markups, fetches payment
 * plans and stored cards, and saves the assembled BookModel to session before rendering. Three
 * POST actions count rows for a booking id and answer with JSON.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALDEDOR;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using TalviNex.QCAttributeModel;
using TalviNex.SabreWebservices;
using ZendeFen.Classes;
using ZendeFen.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Constatnts = TalviNex.Constatnts;
using PQ = TalviNex.SabreWebservices.Air.PQ;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        #region QCAttribute(/Flight/Home/QCAttribute)
        /// <summary>
        /// Fills model.QCAttributes from the QCAttributes table when a traveller ref is given,
        /// writes the list to session, and puts passport and date-of-birth lists into ViewBag. The
        /// same model object goes to the partial view on every path, including after an exception,
        /// so the view has to cope with a null QCAttributes list.
        /// </summary>
        public ActionResult QCAttribute(FlightParentDetails model)
        {
            try
            {
                if (!string.IsNullOrEmpty(model.BookingTravelerRef))
                {
                    // The filter is exact string equality on BookingTravelerRef. ToList runs it
                    // once, and the projection below then maps the rows in memory. Duplicate rows
                    // for the same ref are all kept.
                    var attributes = _dbcontext.QCAttributes.Where(x => x.BookingTravelerRef == model.BookingTravelerRef).ToList();

                    // Convert.ToBoolean and Convert.ToInt32 return false and 0 for a null
                    // argument, so absent flags, lengths, corporate ids and sequences reach the
                    // view as false or 0, not null.
                    model.QCAttributes = attributes.Select(attr => new QCAttributeViewModel
                    {
                        AttributeId = attr.AttributeId,
                        CaptionType = attr.CaptionType,
                        CaptionName = attr.CaptionName,
                        CaptionValue = attr.CaptionValue,
                        DefaultUDIDSet = Convert.ToBoolean(attr.DefaultUDIDSet),
                        IsMandatory = Convert.ToBoolean(attr.IsMandatory),
                        HelpText = attr.HelpText,
                        GDSUdid = attr.GDSUdid,
                        MaxLength = Convert.ToInt32(attr.MaxLength),
                        BookingType = attr.BookingType,
                        Service = attr.Service,
                        CorporateId = Convert.ToInt32(attr.CorporateId),
                        AllowNewEntry = Convert.ToBoolean(attr.AllowNewEntry),
                        ExecutionSequence = Convert.ToInt32(attr.ExecutionSequence)
                    }).ToList();
                }

                // The QC attributes are stored in the session even when no traveller ref is given.
                // In that case the value is whatever the model already held, which may be null.
                var qcAttributesJson = JsonConvert.SerializeObject(model.QCAttributes);

                // A null list is written as the JSON text null, and it replaces any earlier
                // session value under this key.
                HttpContext.Session.SetString("QCAttributes", qcAttributesJson);

                // The session return date is read here but not used further.
                var tripType = Session.Get<DateTime?>("ReturnDate");

                // Passport and date-of-birth data reach ViewBag only when a TripDetails entry
                // exists and deserialises to a non-null object. Otherwise the two ViewBag members
                // are never set and read as null in the view.
                var tripDetailJson = HttpContext.Session.GetString("TripDetails");

                if (tripDetailJson != null)
                {
                    var tripDetails = JsonConvert.DeserializeObject<SearchRS>(tripDetailJson);

                    if (tripDetails != null)
                    {
                        var strReq = Session.Get<SearchReq>(Constatnts.SEARCH_REQUEST);
                        // This assumes a search request is in the session. The air request and
                        // passport lookups below are keyed by its token.
                        string guid = strReq.token;
                        var airRQ = Session.Get<InstaflightSearch>($"{guid}_AirRQ");
                        // These two lists use fixed session keys of their own, unlike the air
                        // request, which is looked up by the search token.
                        var PassportDetails = HttpContext.Session.Get<List<PassportDetailsRaw>>(Constatnts.PassportDetailsRawSession_Key);
                        var DOBDetails = HttpContext.Session.Get<List<PassportDetailsRaw>>(Constatnts.DOBRawSession_Key);
                      
                   
                        // The partial view reads these from ViewBag, so a missing session list
                        // reaches the view as null.
                        ViewBag.PassportDetails = PassportDetails;
                        ViewBag.DOBDetails = DOBDetails;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the partial view is still rendered with the model.
                CatchLogs(ex, "account/GetQCAttributeData");
            }
            
            // An app-relative path is used, so view location rules do not change which file
            // renders.
            return PartialView("~/Areas/Flight/Views/Home/_QCAttribute.cshtml", model);
        }
        #endregion

        #region Booking Add Passenger
        /// <summary>
        /// Both routes reach this action. On the shorter one, providerToken is null and the compare
        /// call below is skipped.
        /// </summary>
        [Route("Flight/Home/Booking/Add-Passengers")]
        [Route("Flight/Home/Booking/Add-Passengers/{providerToken}")]
        public async Task<ActionResult> BookAdd(string providerToken)
        {
            // The search request must already be in session, because its token is read below
            // without a null check.
            var strReq = Session.Get<SearchReq>(Constatnts.SEARCH_REQUEST);
            ViewBag.CarResult = false;

            // A blank or whitespace token counts as absent, which matches the check on the session
            // token inside.
            if (!string.IsNullOrWhiteSpace(providerToken))
            {
                // A token in the route is adopted only when the session search has none. The
                // compare results are then cached under that token.
                if (string.IsNullOrWhiteSpace(strReq.token)) strReq.token = providerToken;
                // GetAsync runs with the search request, which now carries the token, and with the
                // current login info. It is awaited on the next line, so the results are in
                // session before either redirect runs.
                Task<Dictionary<ProductType, SearchResponse>> hsRS = new CompareData().GetAsync(strReq, GetLoginInfo());

                // The results go under "<token>_HotelRS". This is the same token prefix that
                // FlightBook uses for its _AirRQ, _AirB2BSell and _OfferPrice entries.
                Session.Put($"{strReq.token}_HotelRS", await hsRS);
            }

            var rq = Session.Get<InstaflightSearch>($"{strReq.token}_AirRQ");
            var bag = Session.Get<GetBookingBagRs>($"{strReq.token}_AirB2BSell");
            // Both branches redirect to FlightBook, so the cached request and bag only decide
            // nothing here.
            if (rq != null || bag != null) return RedirectToAction("FlightBook");

            return RedirectToAction("FlightBook");
        }

        /// <summary>
        /// Builds the booking page from data that earlier steps cached in session. The route's
        /// providerToken segment is not bound to any parameter, so the token always comes from the
        /// session search request.
        /// </summary>
        [Route("Flight/Home/Booking/Confirm-Your-Booking/{providerToken}")]
        [Route("Flight/Home/Booking/Confirm-Your-Booking")]
        public async Task<ActionResult> FlightBook()
        {
            // The search request must be in session, because strReq is read without a null check
            // here and in the rest of the method.
            var strReq = Session.Get<SearchReq>(Constatnts.SEARCH_REQUEST);
            // A search without a token cannot reach its cached results, so the user is sent back
            // to Review.
            if (string.IsNullOrWhiteSpace(strReq.token)) return RedirectToAction("Review");

            /* -----Config ----- */
            var inc = new List<ProductType?>
            {
                (strReq.searchType == Constatnts.AIR_SEARCH_TYPE_FLIGHT) ? ProductType.Flight : ProductType.Mix
            };

            // The login response must be present. Its Customers list and User are read without
            // null checks for the company id, TPA numbers, markup rules, payment plans, wallet and
            // contact details.
            var _iPlus = Session.Get<LoginRS>(Constatnts.LOGIN_RESPONSE);

            int comId = 0;

            // The company id comes from the first customer. If there is none, it comes from the
            // logged-in user's customer id. It stays 0 when neither exists.
            var tcustomer = _iPlus.Customers.FirstOrDefault();

            if (tcustomer == null)
            {
                // The user and its customer id are both read null-conditionally, so a missing
                // customer id leaves comId at 0 on this path.
                var custtid = _iPlus?.User?.CustomerID_PK;

                if (custtid != null)
                {
                    comId = Convert.ToInt32(custtid);
                }
            }
            else
            {
                // Convert.ToInt32 gives 0 for a null argument, so a customer without an id also
                // yields company 0.
                comId = Convert.ToInt32(tcustomer.CustomerID_PK);
            }

            // TPA values are chosen by the exact WLCorporateID string. Only the ids handled in
            // GetTPA give numbers; any other gives a TPANumbers with null fields.
            TPANumbers tpa = GetTPA(_iPlus.User.WLCorporateID);

            ViewBag.TPA = tpa;

            ViewBag.CarResult = false;

            // pqs gets one quote per itinerary option. The markup loop, SetPriceAndFeeInfo, the
            // passenger list, the payment plan items and BookModel all read it. Because pqs[0] is
            // read for passengers and totals, at least one quote has to be built.
            var pqs = new List<PQ_Flight>();

            // The three cached responses share the "<token>_" prefix but use different suffixes.
            // Any of them can be null, and each branch below checks a different combination.
            InstaflightSearch searchRQInFile = Session.Get<InstaflightSearch>($"{strReq.token}_AirRQ");

            GetBookingBagRs bookingBagRs = Session.Get<GetBookingBagRs>($"{strReq.token}_AirB2BSell");

            var offerDetail = Session.Get<SaberFlightSearchResponse>($"{strReq.token}_OfferPrice");

            // Multi-supplier searches build quotes from every supplier's cached results.
            // Single-supplier searches rebuild them from the cached air request.
            if (strReq.IsMultipleSupplier == true)
            {
                // Only an explicit true flag takes this path. Each supplier result's GetPQs output
                // is flattened into one list and tagged with the result's Id as supplier code.
                // Each itinerary's own pricing info becomes the quote.
                var allRS = CommonHelper.GetFlightandBagearchResult(strReq);

                pqs = allRS.SelectMany(kp => kp.GetPQs()
                    .Select(x => new PQ_Flight
                    {
                        SupplierCode = kp.Id,
                        PricedItinerary = x,
                        PriceQuote = x.AirItineraryPricingInfo
                    })).ToList();
            }
            else
            {
                //New Available Seats
                AirCheckPriceChangeRS airCheckPriceChangeRS = null;
                // The price-change path is used only when the offer-price response and its Cus_Res
                // are both present. Otherwise airCheckPriceChangeRS stays null and the baggage
                // path runs instead.
                if (offerDetail != null)
                {
                    if (offerDetail.Cus_Res != null)
                    {
                        // Only the first offer item's price-change result is used.
                        airCheckPriceChangeRS = offerDetail.Cus_Res.AirOffers.OfferItem[0].AirOrderResultChange;
                    }
                }


                // When neither an air request nor a baggage sell response is cached, no quote is
                // added and pqs stays empty.
                if ((searchRQInFile != null || bookingBagRs != null))//New Available Seats
                {

                    // Both arms build the same kind of quote from the air request. They differ
                    // only in where offerDetails comes from and in whether NetFare is copied into
                    // the itinerary total.
                    if (airCheckPriceChangeRS != null)
                    { 

                        // Only the first processing entry of the price-change result is read.
                        var resBagsOfferItem = airCheckPriceChangeRS.AirCheckPriceChangeProcessing[0].FlightOffers.OfferDetails.OfferGroups;

                        List<OfferDetail> offerDetails = new List<OfferDetail>();

                        foreach (var item in resBagsOfferItem)
                        {
                            // An offer group is identified by the sum of its detail OfferIDs.
                            int totalID = item.OfferGroupDetails.Sum(x => x.OfferID);
                            var price = Convert.ToDecimal(item.TotalPrice.TotalPrice);

                            // Each entry pairs the summed id with the group's total. For example,
                            // detail ids 2 and 5 with a total of 85.5 give ID 7 and MarkupPrice
                            // 85.5.
                            offerDetails.Add(new OfferDetail
                            {
                                ID = totalID,
                                MarkupPrice = price,
                            });
                        }

                        // Both the price-change branch and the baggage branch build their quotes
                        // from the cached air request. That request must be present even when only
                        // a baggage or offer response was cached.
                        foreach (AirGroupingDetail v in searchRQInFile.AirGrouping)
                        {
                            // Each air grouping becomes one quote. Fare amounts pass through
                            // AHelper.GetFare, and other fare fields are carried over as they are.
                            // Each passenger fare becomes a passenger type with Quantity 1, keyed
                            // by its traveller ref. When Markup_New is in session, its AdultMarkup
                            // is divided evenly over the grouping's passenger fares, so 30 over 3
                            // fares gives 10 each; without it, AdultMarkup is null. Every tax
                            // entry yields one commission item from WHTTax and one tax item with
                            // seven amounts. The supplier code is the upper-cased CompanyName, or
                            // a fixed ProductSuppliers value when it is blank.
                            pqs.Add(new PQ_Flight
                            {
                                PriceQuote = new TalviNex.SabreWebservices.Air.AirItineraryPricingInfo()
                                {
                                    ItinTotalFare = new TalviNex.SabreWebservices.Air.ItinTotalFareDetail()
                                    {
                                        BaseFare = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.BaseFare),
                                        Taxes = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.Taxes),
                                        TotalFare = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.TotalFare),
                                        EquivFare = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.EquivFare),
                                        TotalFareInfo = v.ItinTotalFare.TotalFareInfo,
                                        MarkupPrices = v.MarkupPrices,
                                        Fees = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.Fees),
                                        FeeDetails = v.ItinTotalFare.FeeDetails,
                                        TransactionFee = v.ItinTotalFare.TransactionFee,
                                        ValueAddedTax = v.ItinTotalFare.ValueAddedTax,
                                        PassengerFare = v.ItinTotalFare.PassengerFare,
                                        taxDetails = v.ItinTotalFare.taxDetails,
                                        NetFare = v.ItinTotalFare.NetFare,
                                    },
                                    FareInfo = new TalviNex.SabreWebservices.Air.FareInfo()
                                    {
                                        IssuingAirl = v.CabinType,
                                    },
                                    TPPassengerType = Session.HasValue(Constatnts.Markup_New) ? v.PassengerFare.Select(y => new TalviNex.SabreWebservices.Air.TPPassengerType()
                                    {
                                        Key = y.BookingTravelerRef,
                                        Quantity = 1,
                                        Code = y.PassengerTypeQuantity.Code,
                                        PassengerType1 = y.PassengerType,
                                        AdultMarkup = ((decimal)(Session.HasValue(Constatnts.Markup_New) ? Session.Get<CustomerMarkup>(Constatnts.Markup_New).AdultMarkup : 0)) / v.PassengerFare.Count(),
                                        NetFare = y.NetFare,
                                        Fare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalFare),
                                        PFBaseFare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.BaseFare),
                                        PFFees = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.Total),
                                        PFTaxes = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalTax),
                                        ExtraMarkup = y.ExtraMarkup,

                                        PGCommType = y.Tax.Select(a => new TalviNex.SabreWebservices.Air.PGCommType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(a.WHTTax.ToString())
                                        }).ToList(),

                                        PGTaxType = y.Tax.Select(b => new TalviNex.SabreWebservices.Air.PGTaxType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(b.GSTTax.ToString()),
                                            Amount1 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP1.ToString()),
                                            Amount2 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP2.ToString()),
                                            Amount3 = TalviNex.SabreWebservices.AHelper.GetFare(b.ZP.ToString()),
                                            Amount4 = TalviNex.SabreWebservices.AHelper.GetFare(b.AU.ToString()),
                                            Amount5 = TalviNex.SabreWebservices.AHelper.GetFare(b.I5.ToString()),
                                            Amount6 = TalviNex.SabreWebservices.AHelper.GetFare(b.YQ.ToString())
                                        }).ToList()

                                    }).ToList() : v.PassengerFare.Select(y => new TalviNex.SabreWebservices.Air.TPPassengerType()
                                    {
                                        Key = y.BookingTravelerRef,
                                        Quantity = 1,
                                        Code = y.PassengerTypeQuantity.Code,
                                        PassengerType1 = y.PassengerType,
                                        AdultMarkup = null,
                                        NetFare = y.NetFare,
                                        Fare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalFare),
                                        PFBaseFare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.BaseFare),
                                        PFFees = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.Total),
                                        PFTaxes = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalTax),
                                        ExtraMarkup = y.ExtraMarkup,
                                        PGCommType = y.Tax.Select(a => new TalviNex.SabreWebservices.Air.PGCommType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(a.WHTTax.ToString())
                                        }).ToList(),

                                        PGTaxType = y.Tax.Select(b => new TalviNex.SabreWebservices.Air.PGTaxType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(b.GSTTax.ToString()),
                                            Amount1 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP1.ToString()),
                                            Amount2 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP2.ToString()),
                                            Amount3 = TalviNex.SabreWebservices.AHelper.GetFare(b.ZP.ToString()),
                                            Amount4 = TalviNex.SabreWebservices.AHelper.GetFare(b.AU.ToString()),
                                            Amount5 = TalviNex.SabreWebservices.AHelper.GetFare(b.I5.ToString()),
                                            Amount6 = TalviNex.SabreWebservices.AHelper.GetFare(b.YQ.ToString())
                                        }).ToList()

                                    }).ToList()
                                },
                                PricedItinerary = new TalviNex.SabreWebservices.Air.PricedItinerary()
                                {
                                    AirItinerary = new TalviNex.SabreWebservices.Air.AirItinerary()
                                    {
                                        OriginDestinationOptions = new TalviNex.SabreWebservices.Air.OriginDestinationOptions
                                        {
                                            OriginDestinationOption = v.FlightSegment.Select(w => new  TalviNex.SabreWebservices.Air.OriginDestinationOption()
                                            {
                                                FlightSegment = new List<TalviNex.SabreWebservices.Air.Flight>()
                                                {
                                                    new TalviNex.SabreWebservices.Air.Flight()
                                                    {
                                                        // Every flight segment becomes its own
                                                        // origin-destination option holding one flight. The
                                                        // option count that later splits markups therefore
                                                        // equals the number of segments. The operating
                                                        // airline's Value repeats its code.
                                                        DepartureDateTime = w.DepartureDateTime,
                                                        ArrivalDateTime = w.ArrivalDateTime,
                                                        RPH = w.RPH,
                                                        InfoSource = w.InfoSource,
                                                        TPAExtensions = w.TPAExtensions,
                                                        OperatingAirline = new TalviNex.SabreWebservices.Air.OperatingAirline()
                                                        {
                                                            Code = w.OperatingAirlineCode,
                                                            FlightNumber = w.OperatingAirlineFlightNumber,
                                                            Value = w.OperatingAirlineCode
                                                        },
                                                        DepartureAirport = new TalviNex.SabreWebservices.Air.DepartureAirport()
                                                        {
                                                            LocationCode = w.DepartureAirport_LocationCd,
                                                            Terminal = w.DepartureAirport_Terminal,
                                                        },
                                                        ArrivalAirport = new TalviNex.SabreWebservices.Air.ArrivalAirport()
                                                        {
                                                            LocationCode = w.ArrivalAirport_LocationCd,
                                                            Terminal = w.ArrivalAirport_Terminal,
                                                        },
                                                        MarketingAirline = new TalviNex.SabreWebservices.Air.MarketingAirline()
                                                        {
                                                            Code = w.Marketing_Airline_Code,
                                                            FlightNumber = w.Marketing_Airline_FlightNumber,
                                                        },
                                                    },
                                                },
                                            }).ToList(),
                                        },
                                    },
                                    TPAExtensions = new TPAExtensions()
                                    {
                                        TripType = new TripType()
                                        {
                                            value = "0"
                                        },
                                        AncillaryServices = v.AncillaryServices?.Select(acs => new TalviNex.SabreWebservices.AncillaryServices
                                        {
                                            Id = acs.Id,
                                            BookingTravelerRef = acs.BookingTravelerRef,
                                            Description = acs.Description,															   		
                                            Price = acs.Price,   														
                                            DepartAirportCode = acs.DepartAirportCode,																	  
                                            ArriveAirportCode = acs.ArriveAirportCode, 																	
                                            OperatingAirlineCode = acs.OperatingAirlineCode,  																									
                                            ItemCode = acs.ItemCode, 																				
                                            ItemName = acs.ItemName, 
                                            ServicesType = acs.ServicesType,
                                            ServicesSubType = acs.ServicesSubType,
                                            SegmentDetails = acs.SegmentDetails,
                                            TotalAmount = acs.TotalAmount,
                                            CharacteristicCode = acs.CharacteristicCode,
                                            QuantityId = acs.QuantityId,
                                            Size = acs.Size,
                                            Size1 = acs.Size1,
                                            Size2 = acs.Size2,
                                            Size3 = acs.Size3,
                                            Size4 = acs.Size4,
                                            seatColumn = acs.seatColumn,
                                            seatRow = acs.seatRow,
                                            seatType = acs.seatType,
                                            IsSelected = acs.IsSelected,
                                            TravelerCode = acs.TravelerCode,
                                            errorCode = acs.errorCode,
                                            errorDesc = acs.errorDesc,
                                            Uren = acs.Uren,
                                            RetryAttempt = acs.RetryAttempt,
                                            ImageURL = acs.ImageURL
                                        }).ToList(),
                                        GetColumn = true,
                                        ItinType = InstaFlightConfig.InstaPCC.ToString().ToUpper().Contains("QR") ? ApplicationSetting.QuickRAPI : "iPlus",
                                        BundledServices = InstaFlightConfig.BundledServices == null ? null : new BundledServices()
                                        {
                                            BundledService = InstaFlightConfig.BundledServices.BundledService == null ? null : new List<BundledService>()
                                            {
                                                new BundledService()
                                                {
                                                    // TripType is always "0" and GetColumn is always
                                                    // true. ItinType is ApplicationSetting.QuickRAPI
                                                    // when InstaPCC contains "QR" in any letter case,
                                                    // and a fixed string otherwise. Bundled services
                                                    // appear only when configured, as one entry copying
                                                    // the configured multi-currency prices.
                                                    // AncillaryServices stays null when the grouping has
                                                    // none.
                                                    MultiCurrencyPrices = InstaFlightConfig.BundledServices.BundledService.MultiCurrencyPrices
                                                }
                                            }
                                        }
                                    }
                                },
                                SupplierCode = string.IsNullOrWhiteSpace(v.CompanyName) ? ProductSuppliers.INT_TBO_AIR.ToString() : v.CompanyName.ToUpper()
                            });
                        }
                    }
                    else
                    {
                        // When there is no price-change result, offers come from the baggage sell
                        // response when one is present.
                        var resBagsOfferItem = bookingBagRs?.Air_SellBaggageResponse.AirSellBaggageProcessing[0].FlightOffers.OfferDetails;

                        List<OfferDetail> offerDetails = new List<OfferDetail>();

                        // When no baggage sell response is cached, resBagsOfferItem is null and
                        // the loop is skipped. The quotes below are still built from the air
                        // request.
                        if (resBagsOfferItem != null)
                        foreach (var item in resBagsOfferItem)
                        {
                            // Here every group inside one offer detail is summed, and the price is
                            // the first group's total. For example, groups with ids 1 and 4 and a
                            // first total of 60 give ID 5 and price 60.
                            int totalID = item.OfferGroups.Sum(x => x.OfferID);
                            var price = Convert.ToDecimal(item.OfferGroups[0].TotalPrice.TotalPrice);

                            offerDetails.Add(new OfferDetail
                            {
                                ID = totalID,
                                MarkupPrice = price,
                            });
                        }

                        // This is the same mapping as the price-change branch, except that NetFare
                        // is not set on the itinerary total. A change to one mapping usually has
                        // to be mirrored in the other.
                        foreach (AirGroupingDetail v in searchRQInFile.AirGrouping)
                        {
                            pqs.Add(new PQ_Flight
                            {
                                PriceQuote = new TalviNex.SabreWebservices.Air.AirItineraryPricingInfo()
                                {
                                    ItinTotalFare = new TalviNex.SabreWebservices.Air.ItinTotalFareDetail()
                                    {
                                        BaseFare = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.BaseFare),
                                        Taxes = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.Taxes),
                                        TotalFare = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.TotalFare),
                                        EquivFare = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.EquivFare),
                                        TotalFareInfo = v.ItinTotalFare.TotalFareInfo,
                                        MarkupPrices = v.MarkupPrices,
                                        Fees = TalviNex.SabreWebservices.AHelper.GetFare(v.ItinTotalFare.Fees),
                                        FeeDetails = v.ItinTotalFare.FeeDetails,
                                        TransactionFee = v.ItinTotalFare.TransactionFee,
                                        ValueAddedTax = v.ItinTotalFare.ValueAddedTax,
                                        PassengerFare = v.ItinTotalFare.PassengerFare,
                                        taxDetails = v.ItinTotalFare.taxDetails
                                    },
                                    FareInfo = new TalviNex.SabreWebservices.Air.FareInfo()
                                    {
                                        IssuingAirl = v.CabinType,
                                    },
                                    TPPassengerType = Session.HasValue(Constatnts.Markup_New) ? v.PassengerFare.Select(y => new TalviNex.SabreWebservices.Air.TPPassengerType()
                                    {
                                        Key = y.BookingTravelerRef,
                                        Quantity = 1,
                                        Code = y.PassengerTypeQuantity.Code,
                                        PassengerType1 = y.PassengerType,
                                        AdultMarkup = ((decimal)(Session.HasValue(Constatnts.Markup_New) ? Session.Get<CustomerMarkup>(Constatnts.Markup_New).AdultMarkup : 0)) / v.PassengerFare.Count(),
                                        NetFare = y.NetFare,
                                        Fare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalFare),
                                        PFBaseFare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.BaseFare),
                                        PFFees = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.Total),
                                        PFTaxes = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalTax),
                                        ExtraMarkup = y.ExtraMarkup,

                                        PGCommType = y.Tax.Select(a => new  TalviNex.SabreWebservices.Air.PGCommType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(a.WHTTax.ToString())
                                        }).ToList(),

                                        PGTaxType = y.Tax.Select(b => new TalviNex.SabreWebservices.Air.PGTaxType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(b.GSTTax.ToString()),
                                            Amount1 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP1.ToString()),
                                            Amount2 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP2.ToString()),
                                            Amount3 = TalviNex.SabreWebservices.AHelper.GetFare(b.ZP.ToString()),
                                            Amount4 = TalviNex.SabreWebservices.AHelper.GetFare(b.AU.ToString()),
                                            Amount5 = TalviNex.SabreWebservices.AHelper.GetFare(b.I5.ToString()),
                                            Amount6 = TalviNex.SabreWebservices.AHelper.GetFare(b.YQ.ToString())
                                        }).ToList()

                                    }).ToList() : v.PassengerFare.Select(y => new TalviNex.SabreWebservices.Air.TPPassengerType()
                                    {
                                        Key = y.BookingTravelerRef,
                                        Quantity = 1,
                                        Code = y.PassengerTypeQuantity.Code,
                                        PassengerType1 = y.PassengerType,
                                        AdultMarkup = null,
                                        NetFare = y.NetFare,
                                        Fare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalFare),
                                        PFBaseFare = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.BaseFare),
                                        PFFees = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.Total),
                                        PFTaxes = TalviNex.SabreWebservices.AHelper.GetFare(y.Fare.TotalTax),
                                        ExtraMarkup = y.ExtraMarkup,
                                        PGCommType = y.Tax.Select(a => new TalviNex.SabreWebservices.Air.PGCommType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(a.WHTTax.ToString())
                                        }).ToList(),

                                        PGTaxType = y.Tax.Select(b => new TalviNex.SabreWebservices.Air.PGTaxType()
                                        {
                                            Amount = TalviNex.SabreWebservices.AHelper.GetFare(b.GSTTax.ToString()),
                                            Amount1 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP1.ToString()),
                                            Amount2 = TalviNex.SabreWebservices.AHelper.GetFare(b.QP2.ToString()),
                                            Amount3 = TalviNex.SabreWebservices.AHelper.GetFare(b.ZP.ToString()),
                                            Amount4 = TalviNex.SabreWebservices.AHelper.GetFare(b.AU.ToString()),
                                            Amount5 = TalviNex.SabreWebservices.AHelper.GetFare(b.I5.ToString()),
                                            Amount6 = TalviNex.SabreWebservices.AHelper.GetFare(b.YQ.ToString())
                                        }).ToList()

                                    }).ToList()
                                },
                                PricedItinerary = new TalviNex.SabreWebservices.Air.PricedItinerary()
                                {
                                    AirItinerary = new TalviNex.SabreWebservices.Air.AirItinerary()
                                    {
                                        OriginDestinationOptions = new TalviNex.SabreWebservices.Air.OriginDestinationOptions
                                        {
                                            OriginDestinationOption = v.FlightSegment.Select(w => new TalviNex.SabreWebservices.Air.OriginDestinationOption()
                                            {
                                                FlightSegment = new List<TalviNex.SabreWebservices.Air.Flight>()
                                                {
                                                    new TalviNex.SabreWebservices.Air.Flight()
                                                    {
                                                        // As above, each segment becomes one option, so the
                                                        // markup split below divides by the segment count.
                                                        DepartureDateTime = w.DepartureDateTime,
                                                        ArrivalDateTime = w.ArrivalDateTime,
                                                        RPH = w.RPH,
                                                        InfoSource = w.InfoSource,
                                                        TPAExtensions = w.TPAExtensions,
                                                        OperatingAirline = new TalviNex.SabreWebservices.Air.OperatingAirline()
                                                        {
                                                            Code = w.OperatingAirlineCode,
                                                            FlightNumber = w.OperatingAirlineFlightNumber,
                                                            Value = w.OperatingAirlineCode
                                                        },
                                                        DepartureAirport = new TalviNex.SabreWebservices.Air.DepartureAirport()
                                                        {
                                                            LocationCode = w.DepartureAirport_LocationCd,
                                                            Terminal = w.DepartureAirport_Terminal,
                                                        },
                                                        ArrivalAirport = new TalviNex.SabreWebservices.Air.ArrivalAirport()
                                                        {
                                                            LocationCode = w.ArrivalAirport_LocationCd,
                                                            Terminal = w.ArrivalAirport_Terminal,
                                                        },
                                                        MarketingAirline = new TalviNex.SabreWebservices.Air.MarketingAirline()
                                                        {
                                                            Code = w.Marketing_Airline_Code,
                                                            FlightNumber = w.Marketing_Airline_FlightNumber,
                                                        },
                                                    },
                                                },
                                            }).ToList(),
                                        },
                                    },
                                    TPAExtensions = new TPAExtensions()
                                    {
                                        TripType = new TripType()
                                        {
                                            value = "0"
                                        },
                                        AncillaryServices = v.AncillaryServices?.Select(acs => new TalviNex.SabreWebservices.AncillaryServices
                                        {
                                            Id = acs.Id,
                                            BookingTravelerRef = acs.BookingTravelerRef,
                                            Description = acs.Description,	
                                            Price = acs.Price,     
                                            DepartAirportCode = acs.DepartAirportCode,										  
                                            ArriveAirportCode = acs.ArriveAirportCode,
                                            OperatingAirlineCode = acs.OperatingAirlineCode,	
                                            ItemCode = acs.ItemCode,												
                                            ItemName = acs.ItemName,
                                            ServicesType = acs.ServicesType,
                                            ServicesSubType = acs.ServicesSubType,
                                            SegmentDetails = acs.SegmentDetails,
                                            TotalAmount = acs.TotalAmount,
                                            CharacteristicCode = acs.CharacteristicCode,
                                            QuantityId = acs.QuantityId,
                                            Size = acs.Size,
                                            Size1 = acs.Size1,
                                            Size2 = acs.Size2,
                                            Size3 = acs.Size3,
                                            Size4 = acs.Size4,
                                            seatColumn = acs.seatColumn,
                                            seatRow = acs.seatRow,
                                            seatType = acs.seatType,
                                            IsSelected = acs.IsSelected,
                                            TravelerCode = acs.TravelerCode,
                                            errorCode = acs.errorCode,
                                            errorDesc = acs.errorDesc,																
                                            Uren = acs.Uren,
                                            RetryAttempt = acs.RetryAttempt,
                                            ImageURL = acs.ImageURL
                                        }).ToList(),
                                        GetColumn = true,
                                        ItinType = InstaFlightConfig.InstaPCC.ToString().ToUpper().Contains("QR") ? ApplicationSetting.QuickRAPI : "iPlus",
                                        BundledServices = InstaFlightConfig.BundledServices == null ? null : new BundledServices()
                                        {
                                            BundledService = InstaFlightConfig.BundledServices.BundledService == null ? null : new List<BundledService>()
                                            {
                                                new BundledService()
                                                {
                                                    MultiCurrencyPrices = InstaFlightConfig.BundledServices.BundledService.MultiCurrencyPrices
                                                }
                                            }
                                        }
                                    }
                                },
                                SupplierCode = string.IsNullOrWhiteSpace(v.CompanyName) ? ProductSuppliers.INT_TBO_AIR.ToString() : v.CompanyName.ToUpper()
                            });
                        }
                    }
                }
            }

            // Each quote gets a MarkupPrice string. When the session markup type is "By user" or
            // "By Fare Range", it comes from MasterMarkup rules. Otherwise it comes from QC markup
            // attributes, and a quote that no attribute matches keeps the MarkupPrice it already
            // had.
            foreach (var p in pqs)
            {
                var passengerTypeTemp = p.PriceQuote.TPPassengerType;

                var adult1 = p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption.FirstOrDefault();
                // Each passenger type code is looked up separately. A type that is missing from
                // the quote gives null.
                var adult = passengerTypeTemp.FirstOrDefault(x => x.Code == "ADT");
                var child = passengerTypeTemp.FirstOrDefault(x => x.Code == "CHD");
                var infant = passengerTypeTemp.FirstOrDefault(x => x.Code == "INF");
                var red = passengerTypeTemp.FirstOrDefault(x => x.Code == "RED");
                var sen = passengerTypeTemp.FirstOrDefault(x => x.Code == "SEN");
                // In single-supplier quotes, IssuingAirl holds the grouping's CabinType. The rule
                // match below compares this one value with both CarrierCode and, through
                // cabinType, FlightClass.
                string issuingAirl = p.PriceQuote?.FareInfo?.IssuingAirl;

                // A missing Markup_New entry gives a null type, which sends the quote to the QC
                // attribute branch.
                string markUpType = Session.HasValue(Constatnts.Markup_New) ? Session.Get<CustomerMarkup>(Constatnts.Markup_New).MasterMarkupType : null;
                var attr = Session.Get<List<TalviNex.QCAttributeModel.QCAttributeViewModel>>(Constatnts.Active_QCAttributes);
                var info_n = attr as List<TalviNex.QCAttributeModel.QCAttributeViewModel>;
                // Only service-1 attributes are used, in execution order. Without a session list
                // no QC markup applies.
                var markup = info_n?.Where(x => x.Service == "1")?.OrderBy(x => x.ExecutionSequence)?.ToList() ?? new List<TalviNex.QCAttributeModel.QCAttributeViewModel>();

                // The corporate id comes from the first customer when there is one, and from the
                // user otherwise. A customer whose CorporateID is null throws on .Value.
                var addCoId = tcustomer == null ? _iPlus.User.CorporateID : tcustomer.CorporateID.Value;

                List<MELTAFEN.Models.MasterMarkup> masterMarkups = new List<MasterMarkup>();

                if (addCoId == 33)
                {
                    // Rules are loaded for this corporate: those with no AddCorpID, an equal
                    // AddCorpID, or an other_AddCorpIds value containing the id's invariant text.
                    // The query runs once for every quote.
                    masterMarkups = _dbcontext.MasterMarkup.Where(x => x.AddCorpID == null || x.AddCorpID == addCoId || x.other_AddCorpIds.Contains(addCoId.ToStringInvariant())).ToList();
                }
                else
                {
                    masterMarkups = _dbcontext.MasterMarkup.Where(x => x.AddCorpID == null || x.AddCorpID == addCoId || x.other_AddCorpIds.Contains(addCoId.ToStringInvariant())).ToList();
                }

                // "By user" and "By Fare Range" markups come from the MasterMarkup table. Every
                // other markup type is taken from the active QC markup attributes.
                if (markUpType == "By user" || markUpType == "By Fare Range")
                {
                    decimal baseFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.BaseFare.Amount);
                    decimal taxFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.Taxes);
                    decimal markupprice = 0;

                    // A null SupplierCode column is compared as an empty string, so it matches
                    // only a quote whose supplier code is empty.
                    var suprement = _dbcontext.MasterSuppliers.Where(x => (x.SupplierCode ?? "") == p.SupplierCode).FirstOrDefault();
                    var airline = _dbcontext.Worldwide_Airlines.Where(a => (a.AirlineCode ?? "") == issuingAirl).FirstOrDefault();
                    // Origin, destination and flight number all come from the first flight of the
                    // first option, which is the first segment.
                    var origin = p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption[0].FlightSegment[0].DepartureAirport.LocationCode;
                    var dest = p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption[0].FlightSegment[0].ArrivalAirport.LocationCode;
                    var airport = _dbcontext.Master_Airports.Where(a => (a.Code ?? "") == origin).FirstOrDefault();
                    var flightNumber = p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption[0].FlightSegment[0].OperatingAirline.FlightNumber;
                    // A departure airport missing from Master_Airports gives country 0. Such a
                    // quote can still match rules whose DepCountry is "0".
                    var origincountry = airport != null ? airport.Country : 0;
                    var fareBasisCode = p.PriceQuote.FareInfo.FareReference;
                    var cabinType = p.PriceQuote.FareInfo.IssuingAirl;

                    // A supplier code missing from MasterSuppliers skips the rule match and sets
                    // MarkupPrice to "0". The rule filter's travel month and date window use the
                    // first segment of the cached air request, not of this quote. Every quote is
                    // therefore tested against one departure date, and the air request must be
                    // cached even for multi-supplier searches.
                    if (suprement != null)
                    {
                        // A rule matches only when its supplier, travel month, cabin, carrier,
                        // departure country and date range all fit. A value of "0" in a column
                        // means any. An empty value in any of these columns excludes the rule.
                        // Only the first matching rule is used.
                        var master = masterMarkups.Where(x => x.SupplierID == suprement.SupplierID
                                                              && x.Status == true
                                                              && x.TravelMonth == searchRQInFile.AirGrouping[0].FlightSegment[0].DepartureDateTime.ToDate().Month
                                                              && (!string.IsNullOrEmpty(x.FlightClass) && (x.FlightClass.Trim() == "0" ? true : x.FlightClass.Trim() == cabinType))
                                                              && (!string.IsNullOrEmpty(x.CarrierCode) && (x.CarrierCode == "0" ? true : x.CarrierCode == issuingAirl))
                                                              && (!string.IsNullOrEmpty(x.DepCountry) && (x.DepCountry == "0" ? true : Convert.ToInt32(x.DepCountry) == origincountry))
                                                              && ((!string.IsNullOrEmpty(x.FromDate) && (x.FromDate == "0" ? true : Convert.ToDateTime(x.FromDate).ToString("dd-MM-yyyy").ToDate().Date <= searchRQInFile.AirGrouping[0].FlightSegment[0].DepartureDateTime.ToDate().Date)
                                                              && (!string.IsNullOrEmpty(x.ToDate) && (x.ToDate == "0" ? true : x.ToDate.ToDate().Date >= searchRQInFile.AirGrouping[0].FlightSegment[0].DepartureDateTime.ToDate().Date)))));

                        // master is a deferred query over the loaded list, so Any and each
                        // FirstOrDefault below run the filter again. With several matches, the
                        // first in MasterMarkup load order wins.
                        if (master.Any())
                        {
                            // MarkUpPrice "F" means a flat amount. Any other value means a
                            // percentage of base fare plus taxes. For example, base 100 + tax 20
                            // at 5 gives 6.
                            markupprice = master.FirstOrDefault().MarkUpPrice == "F" ? (decimal)master.FirstOrDefault().MarkUpValue : (decimal)((baseFare + taxFare) * master.FirstOrDefault().MarkUpValue / 100);
                            // The markup is split evenly across the origin-destination options.
                            // For example, 6 over two options stores "3".
                            p.MarkupPrice = (markupprice / p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption.Count).ToStringInvariant();

                            // With a baggage response cached, the offer-price response is read
                            // again from the same session key before the baggage total is applied.
                            if (bookingBagRs != null)
                            {
                                offerDetail = Session.Get<SaberFlightSearchResponse>($"{strReq.token}_OfferPrice");

                                if (offerDetail != null)
                                {
                                    var offerPrice = offerDetail.Cus_Res.FlightOffers;
                                    var offerGroup = offerPrice.OfferDetails;

                                    foreach (var item in offerGroup)
                                    {
                                        int totalID = item.OfferGroups.Sum(x => x.OfferID);

                                        var offerDetailMarkPrice = new OfferDetail
                                        {
                                            ID = totalID,
                                            MarkupPrice = offerPrice != null ? Convert.ToDecimal(item.OfferGroups[0].TotalPrice.TotalPrice) : markupprice,
                                        };
                                    }
                                }

                                // When a baggage sell response exists, its first offer's total
                                // price replaces the markup computed above.
                                p.MarkupPrice = bookingBagRs.Air_SellBaggageResponse.AirSellBaggageProcessing[0].FlightOffers.OfferDetails[0].OfferGroups[0].TotalPrice.TotalPrice;
                            }
                            else if (offerDetail != null)
                            {
                                var offerPrice = offerDetail.Cus_Res.FlightOffers;
                                // The offer id comes from the first offer item's declared details,
                                // taken from a fresh read of the same session entry.
                                var offerId = Session.Get<SaberFlightSearchResponse>($"{strReq.token}_OfferPrice").Cus_Res.AirOffers.OfferItem[0].DeclaredOfferDetails.OfferID;
                                var offerDetailMarkPrice = new OfferDetail()
                                {
                                    ID = offerId,
                                    MarkupPrice = offerPrice != null ? Convert.ToDecimal(offerPrice.OfferDetails[0].OfferGroups[0].TotalPrice.TotalPrice) : markupprice
                                };

                                // Without a baggage response, the offer-price response's first
                                // offer total becomes the markup. The computed markup is used only
                                // when that response has no flight offers.
                                p.MarkupPrice = Convert.ToString(offerDetailMarkPrice.MarkupPrice);
                            }
                        }
                        else
                        {
                            // A value of "0" is written when no master markup rule matches, so
                            // downstream arithmetic always has a number.
                            p.MarkupPrice = "0";
                        }
                    }
                    else
                    {
                        p.MarkupPrice = "0";
                    }
                }
                else
                {
                    // Attributes run in ExecutionSequence order, and each matching one overwrites
                    // MarkupPrice. The last matching attribute in that order therefore decides the
                    // value.
                    foreach (var markupData in markup)
                    {
                        // These three are reset for each attribute, so the second query block
                        // below always reuses the text, parameter and amount from this same pass.
                        string strSql = string.Empty;
                        object sqlParam = null;
                        decimal master = 0;

                        // Only attributes with CaptionType "Markup" run this block. The GDSUdid
                        // code picks which DynamicUDIDMaster column is read and which attribute
                        // value is the query parameter.
                        if (markupData.CaptionType == "Markup")
                        {
                            if (markupData.GDSUdid == "IP-MCO2024")
                            {
                                // The {0} placeholder becomes a database parameter when
                                // SqlQueryRaw runs, and sqlParam supplies its value. The SQL
                                // returns the key as text and appends "%" unless IsPercentage is
                                // 'No'.
                                strSql = "select Case When IsPercentage='No' Then CONVERT(varchar(max),UDIDValue_Key) ELSE CONVERT(varchar(max),UDIDValue_Key)+'%' END from DynamicUDIDMaster where Corporate='0' and  UDID={0} AND CommenType=0";
                                sqlParam = markupData.GDSUdid;
                                // Only the first returned row counts. A null result becomes "0",
                                // which parses as a flat markup of 0.
                                string masterValue = _dbcontext.Database.SqlQueryRaw<string>(strSql, sqlParam).FirstOrDefault() ?? "0";
                                // The query returns the value with a trailing "%" when it is a
                                // percentage. The sign is stripped for parsing, and the last
                                // character is then checked to pick flat or percent.
                                master = Convert.ToDecimal(masterValue.TrimEnd('%'));

                                decimal baseFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.BaseFare.Amount);
                                decimal taxFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.Taxes);

                                decimal markupprice = 0;
                                // masterValue falls back to "0" when no row is found, so Substring
                                // always has at least one character to read.
                                string ismarkupper = masterValue.Substring(masterValue.Length - 1, 1);

                                // A value without a trailing "%" is a flat amount. For example,
                                // "15" gives 15.
                                if (ismarkupper != "%")
                                {
                                    markupprice = master;
                                }
                                else
                                {
                                    // A percentage markup applies to base fare plus taxes. For
                                    // example, 250 at 2 gives 5.
                                    markupprice = (decimal)((baseFare + taxFare) * master / 100);
                                }

                                // The amount is split over the options, which are the segments.
                                // For example, 15 over 3 segments stores "5".
                                p.MarkupPrice = (markupprice / p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption.Count).ToStringInvariant();
                            }
                            else if (markupData.GDSUdid == "IP-MK01")
                            {
                                // Here the row is found by UDIDSET, with the attribute id as
                                // parameter. Because the WHERE clause fixes CommenType to 0, the
                                // outer CASE always takes its first arm. That gives UDIDSETValue
                                // with "%" appended unless IsPercentage is 'No'.
                                strSql = "select case When CommenType=0 Then Case When IsPercentage='No' Then CONVERT(varchar(max),UDIDSETValue) ELSE CONVERT(varchar(max),UDIDSetvalue)+'%' END ELSE CONVERT(varchar(max),UDIDSetValue_Key) END from DynamicUDIDMaster where Corporate='0' and  UDIDSET={0} AND CommenType=0";
                                sqlParam = markupData.AttributeId;
                                string masterValue = _dbcontext.Database.SqlQueryRaw<string>(strSql, sqlParam).FirstOrDefault() ?? "0";
                                master = Convert.ToDecimal(masterValue.TrimEnd('%'));

                                decimal baseFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.BaseFare.Amount);
                                decimal taxFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.Taxes);

                                decimal markupprice = 0;
                                // For example, "2.5%" ends in "%" and is a percentage of 2.5. "40"
                                // ends in "0" and is a flat 40.
                                string ismarkupper = masterValue.Substring(masterValue.Length - 1, 1);

                                if (ismarkupper != "%")
                                {
                                    markupprice = master;
                                }
                                else
                                {
                                    // For example, base 400 plus taxes 100 at 2.5 gives 12.5.
                                    markupprice = (decimal)((baseFare + taxFare) * master / 100);
                                }

                                p.MarkupPrice = (markupprice / p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption.Count).ToStringInvariant();
                            }
                        }

                        // The query from the markup branch is run again with the same parameters.
                        // The result then overwrites the MarkupPrice already set. strSql stays
                        // empty when CaptionType is not "Markup".
                        if (markupData.GDSUdid == "IP-MK01" || markupData.GDSUdid == "IP-MCO2024")
                        {
                            // When no row is found, this gives "0", so a missing setting means no
                            // markup.
                            string masterType = _dbcontext.Database.SqlQueryRaw<string>(strSql, sqlParam).FirstOrDefault() ?? "0";

                            decimal baseFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.BaseFare.Amount);
                            decimal taxFare = Convert.ToDecimal(p.PriceQuote.ItinTotalFare.Taxes);

                            decimal markupprice = 0;
                            // The flat-or-percent choice comes from this second result, while the
                            // amount is still master, parsed in the first block of this pass.
                            string ismarkupper = masterType.Substring(masterType.Length - 1, 1);

                            if (ismarkupper != "%")
                            {
                                markupprice = master;
                            }
                            else
                            {
                                markupprice = (decimal)((baseFare + taxFare) * master / 100);
                            }

                            // As above, the amount is divided by the option count. For example, a
                            // flat 12 over 2 segments stores "6".
                            p.MarkupPrice = (markupprice / p.PricedItinerary.AirItinerary.OriginDestinationOptions.OriginDestinationOption.Count).ToStringInvariant();
                        }
                    }
                }
            }

            // Prices and fees are set on the quotes after the markups, so they see the final
            // MarkupPrice.
            SetPriceAndFeeInfo(pqs);

            // Passenger placeholders come from the first quote's passenger types, one per
            // traveller key. The actual names are entered later on the page.
            var aPax = pqs[0].PriceQuote.TPPassengerType.Select(x => new APPax()
            {
                TravellerKey = x.Key,
                GivenName = "GivenName",
                MiddleName = "MiddleName",
                SurName = "SurName",
                NamePrefix = "NamePrefix",
                PersonType = x.Code
            }).ToList();

            // cardinfo is replaced by one of the two plan lookups below. Both send one item per
            // placeholder passenger, with Count 1.
            GetPlanRS cardinfo = new GetPlanRS();

            // Agency 32 users, other than agent 58 and corporate 33, get payment plans by
            // corporate. Everyone else gets them by agency. Collection and payment currency are
            // BHD on both paths.
            if (_iPlus.User.AgencyID == 32 && _iPlus.User.AgentUniqueID != 58 && _iPlus.User.CorporateID != 33)
            {
                // The corporate id comes from the first customer when one exists, and from the
                // user otherwise.
                cardinfo = CommonService.GetPGList(new GetPlanRQ()
                {
                    CorporateId = tcustomer == null ? _iPlus.User.CorporateID : tcustomer.CorporateID,
                    Items = new Items()
                    {
                        Item = aPax.Select(x => new Item()
                        {
                            ItemType = x.PersonType,
                            Count = 1,
                            CollectionCurr = (pqs[0].SupplierCode.ToUpper()) == ProductSuppliers.D_LCC.ToStringInvariant() ? "BHD" : "BHD",
                            PaymentCurr = (pqs[0].SupplierCode.ToUpper()) == ProductSuppliers.D_LCC.ToStringInvariant() ? "BHD" : "BHD",
                        }).ToList()
                    }
                }, _iPlus);
            }
            else
            {
                // The agency id comes from the first customer when one exists, and from the user
                // otherwise.
                cardinfo = CommonService.GetPGList(new GetPlanRQ()
                {
                    AgencyId = tcustomer == null ? _iPlus.User.AgencyID : tcustomer.AgencyID,
                    Items = new Items()
                    {
                        Item = aPax.Select(x => new Item()
                        {
                            ItemType = x.PersonType,
                            Count = 1,
                            CollectionCurr = "BHD",
                            PaymentCurr = "BHD"
                        }).ToList()
                    }
                }, _iPlus);
            }

            List<WLCardPaymentModel> cardinfo1 = new List<WLCardPaymentModel>();

            // The login response is read again from the same key. Its User must be an
            // INTLoginDetails, because the as cast gives null otherwise and UserID is read for the
            // wallet balance.
            var _Iplus = Session.Get<LoginRS>(Constatnts.LOGIN_RESPONSE);

            var user = _Iplus.User as INTLoginDetails;

            // Stored cards are loaded only when at least one payment plan is returned.
            if (cardinfo.Plans.Plan.Any())
            {
                string strSql = string.Format(Constatnts.SEARCH_ALLCARDS);
                // The stored card list comes back as JSON text. A null, empty or whitespace result
                // leaves cardinfo1 as an empty list.
                string result = SaberDataAccess.SearchSubmitToDb(strSql);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    cardinfo1 = JsonConvert.DeserializeObject<List<WLCardPaymentModel>>(result);

                    foreach (var val in cardinfo1)
                    {
                        Random random = new Random();
                        int width = random.Next(120, 175);
                        int height = (int)Math.Floor((width * 0.47) + 25);
                        var cardkeywithSize = val.CardUIKey;

                        // Each card's UI key is replaced with the parsed card key. The random
                        // width and height are not used by this call.
                        val.CardUIKey = cardkeywithSize.GetPaymentParam(PaymentParameters.CARD_UI_KEY, out int width_e, out int height_e, out string allow_iframes);
                    }
                }
            }

            // The fee is the session credit-card fee when that key exists, and 0 otherwise.
            ViewBag.CallCenterFee = Session.HasValue(Constatnts.CreditCardFee) ? Session.Get<decimal?>(Constatnts.CreditCardFee) : 0;

            // This object is passed to the view as ViewBag.B2Bxml further down.
            var b2bxml = new B2BxmlCreate("Flight", "");

            // travellerCount is fixed at 5, and Pax is the first placeholder passenger. The QC
            // attributes listed are every Service "1" row plus Service "0" rows whose CaptionType
            // is not "Markup". Because && binds tighter than ||, the CaptionType test applies only
            // to Service "0". The wallet balance is read for the B2C wallet id and the cast user's
            // UserID.
            BookModel bookModel = new BookModel()
            {
                strReq = strReq,

                IsMulRes = strReq.IsMultipleSupplier == true,

                travellerCount = 5,

                AncillaryGetBaggageRS = bookingBagRs,

                Pax = aPax[0],

                AirPQ = new AirPQ()
                {
                    PQ = pqs,
                },

                CardInfo = new CardInfo()
                {
                    FOP = cardinfo
                },

                CardInfo1 = cardinfo1,

                VchrAndQC = new VchrAndQC
                {
                    QCAttributesModel = new QCAttributesModel()
                    {
                        Attributes = _dbcontext.QCAttributes.AsNoTracking().Where(x => x.Service == "1" || x.Service == "0" && x.CaptionType != "Markup").Distinct().OrderBy(x => x.ExecutionSequence).ToList(),
                    }
                },

                UDIDSET = new UDIDSETDefault()
                {
                    QCAttrCoSubId = 0,
                },

                wallet_model = new WalletModel()
                {
                    Balance = WalletService.GetWalletBalance(SiteIds.B2cWalletId, user.UserID),
                },

                passportDetailsRaw = Session.Get<List<PassportDetailsRaw>>(Constatnts.PassportDetailsRawSession_Key),

                dOBDetailsRaw = Session.Get<List<PassportDetailsRaw>>(Constatnts.DOBRawSession_Key),
            };

            var pqModel = new List<PQ>();

            for (int i = 0; i < bookModel.AirPQ.PQ.Count; i++)
            {
                List<PFarePax> pf = new List<PFarePax>();

                pqModel.Add(new PQ()
                {
                    PriceQuote = bookModel.AirPQ.PQ[i].PriceQuote,
                    PricedItinerary = null,
                    SupplierCode = bookModel.AirPQ.PQ[i].SupplierCode
                });
            }

            // Prices are hidden only for no-markup searches, and then only for agents without
            // direct fares or for old requests.
            if (strReq.NoMarkup == true)
            {
                bookModel.HidePrice = (IsDirectFareAgent == false) || strReq.IsOldRequest;
            }
            else
            {
                bookModel.HidePrice = false;
            }

            // These UDID sets come from the company id with 1 as the second argument. The same
            // call with 0 fills WLUDIDSETs_Master_I below.
            bookModel.UDIDSET.WLUDIDSETs = TalviNex.AdminModel.UDIDSETModel.GetUDIDSETs_FromCo(comId, 1).UDIDSETs.ToList();

            var ps = new UDIDSETGS(0, 1);

            // Signed-in users get their company's UDID sets. Anonymous users get company 0.
            if (User.Identity.IsAuthenticated) ps = new UDIDSETGS(comId, 1);

            var us1 = new List<UDIDSETG>();

            // This is the BHD entry of the first quote's total. If there is no BHD entry, it is
            // null, and the ZTRN, ZPER and ZECSC cases below will throw on it.
            var totalFareOtherCurrency = bookModel.AirPQ.PQ[0].PriceQuote.TotalFare.OtherCurrency.FirstOrDefault(x => x.CurParam == "BHD");

            // Both branches store us1, so udIDSETGs is an empty list, not null, when there is no
            // UDID data.
            if (ps.Data.Any())
            {
                // Only non-core entries whose CommenType equals the Selling value are kept. Each
                // kept entry then gets a computed value or null, or it is removed.
                us1 = ps.Data.Where(x => x.IsNonCore == 1 && x.CommenType == Convert.ToInt32(CommenType.Selling)).ToList();

                for (int i = 0; i < us1.Count; i++)
                {
                    if (us1[i].Code == "IP-COMM-ZTRN")
                    {
                        // IP-COMM-ZTRN is set to 0.1% of the BHD tax total. For example, a tax
                        // total of 40.000 gives 0.040.
                        us1[i].Value = ((decimal)totalFareOtherCurrency.TaxTotal * 0.001M).ToStringInvariant();
                    }
                    else if (us1[i].Code == "IP-COMM-ZPER")
                    {
                        // IP-COMM-ZPER is 0.5% of the BHD total plus a flat 0.54. For example, a
                        // total of 200.000 gives 1.000 + 0.54 = 1.540.
                        us1[i].Value = ((decimal)totalFareOtherCurrency.Amount * 0.005M + 0.54M).ToStringInvariant();
                    }
                    else if (us1[i].Code == "IP-COMM-ZECSC")
                    {
                        // IP-COMM-ZECSC is 1% of the BHD tax total. For example, a tax total of
                        // 40.000 gives 0.400.
                        us1[i].Value = ((decimal)totalFareOtherCurrency.TaxTotal * 0.01M).ToStringInvariant();
                    }
                    else if (us1[i].Code == "IP-COMM-ICD" || us1[i].Code == "IP-COMM-HAF" || us1[i].Code == "IP-LCD-710" || us1[i].Code == "IP-MK01" || us1[i].Code == "IP-CCF01")
                    {
                        // These codes are dropped from the selling list. Stepping i back one keeps
                        // the loop from skipping the entry that shifts into this slot after
                        // RemoveAt.
                        us1.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        // Any other non-core selling code is sent to the view with no value.
                        us1[i].Value = null;
                    }
                }

                bookModel.udIDSETGs = us1;
            }
            else
            {
                bookModel.udIDSETGs = us1;
            }

            // The master UDID group and set list use the same company id with 0 as the second
            // argument.
            bookModel.UDIDSET.UDIDSETGSMaster = new UDIDSETGS(comId, 0);

            bookModel.UDIDSET.WLUDIDSETs_Master_I = TalviNex.AdminModel.UDIDSETModel.GetUDIDSETs_FromCo(comId, 0).UDIDSETs.ToList();

            // The contact country code set here is later overwritten with the agent phone.
            bookModel.Pax.d_phoneCountryCode = !string.IsNullOrEmpty(searchRQInFile.AgentPhone) ? searchRQInFile.AgentPhone : _iPlus.User.AgentPhone;

            // Phone and email come from the agent's profile, so the contact details prefilled on
            // the page are the agent's, not a traveller's.
            bookModel.Pax.d_phoneNumber = _iPlus.User.AgentPhone;

            bookModel.Pax.d_email = _iPlus.User.AgentEmailID;

            bookModel.Pax.d_phoneCountryCode = _iPlus.User.AgentPhone;

            // Both values come from static air configuration, not from the session.
            ViewBag.GdrsUrl = SabreAirConfig.GDRUrl;

            ViewBag.isApdataOnline = SabreAirConfig.IsApdataOnline;

            ViewBag.B2Bxml = b2bxml;

            var queuedetails = new List<MELTAFEN.Models.Master_QueueCode>();

            // Queue codes load only when the agent id is set and a User_Config row for it exists
            // with QueueCodeRequired not false. The whole Master_QueueCode table is then sent,
            // unfiltered.
            var useragentId = _iPlus.User.AgentUniqueID;

            if (useragentId != null)
            {
                var userconfig = _dbcontext.User_Config.Where(x => x.AgentID == useragentId).FirstOrDefault();

                if (userconfig != null && userconfig.QueueCodeRequired != false)
                {
                    queuedetails = _dbcontext.Master_QueueCode.ToList();
                }
            }

            ViewBag.queuedata = queuedetails;

            HttpContext.Session.Set(Constatnts.BOOK_MODEL, bookModel);

            HttpContext.Session.Set(Constatnts.APPAX, aPax);

            // The first plan's id is stored, so at least one plan must have been returned.
            HttpContext.Session.Set("PlanId", cardinfo.Plans.Plan[0].PlanId);

            // This is the copy just written to session. The offered price below is read from it,
            // not from bookModel.
            var BookModel = HttpContext.Session.Get<BookModel>(Constatnts.BOOK_MODEL);

            //New Available Seats
            var CheckSeats = Session.Get<InstaflightSearch>($"{strReq.token}_AirB2BSell")?.CheckSeatAvailability;

            // Math.Round without a mode rounds halves to even, so 122.5 becomes 122 and 123.5
            // becomes 124.
            FlightCreditAvailableCheck flightCreditAvailableCheck = new FlightCreditAvailableCheck();
            // When no seat-availability flag is cached, this defaults to false.
            flightCreditAvailableCheck.CheckSeatAvailability = CheckSeats.GetValueOrDefault();
            // The offered price is the first quote's total, rounded to a whole number. For
            // example, 123.456 gives 123.
            flightCreditAvailableCheck.Offeredprice = Math.Round(Convert.ToDecimal(BookModel.AirPQ.PQ[0].PriceQuote.TotalFare.Amount));

            ViewBag.flightCreditAvailableCheck = flightCreditAvailableCheck;
            // No model is passed. The view gets the values set in ViewBag above, and the book
            // model is in session under BOOK_MODEL.
            return View();
        }

        /// <summary>
        /// Returns the TPA numbers by country for corporates 1, 19 and 33. Any other id gets an
        /// empty set with every field null.
        /// </summary>
        private TPANumbers GetTPA(string corporateId)
        {
            var TPA = new TPANumbers();

            // The switch matches the exact string, so values such as " 1" or "01" fall through to
            // the empty set.
            switch (corporateId)
            {
                case "1":
                    TPA = new TPANumbers
                    {
                        BH = "-1167896",
                        KW = "-1151574",
                        OM = "-1167894",
                        QA = "-1156712",
                        SA = "-1338254",
                        AE = "-1156714"
                    };
                    break;


                case "19":
                    TPA = new TPANumbers
                    {
                        BH = "-1345591",
                        KW = "-1345592",
                        OM = "-1345594",
                        QA = "-1345596",
                        SA = "-1345598",
                        AE = "-1345600"
                    };
                    break;
                case "33":
                    TPA = new TPANumbers
                    {
                        BH = "-1405947",
                        KW = "-1405943",
                        OM = "-1405945",
                        QA = "-0290460",
                        SA = "-1405949",
                        AE = "-1405951"
                    };
                    break;
            }

            return TPA;
        }

        /// <summary>
        /// Holds one string per country property. Strings keep the leading minus sign and any
        /// leading zero, as in the QA value for "33".
        /// </summary>
        public class TPANumbers
        {
            public string BH { get; set; }
            public string KW { get; set; }
            public string OM { get; set; }
            public string QA { get; set; }
            public string SA { get; set; }
            public string AE { get; set; }
        }
        #endregion

        #region Credit available check

        /// <summary>
        /// Reports whether a credit request is already recorded for a booking. It counts rows in
        /// vw_Credit_Request with a parameterised query. It always answers with JSON carrying
        /// success and message, for both outcomes and for an empty id.
        /// </summary>
        [HttpPost]
        public ActionResult FlightCreditRequestExists(string bookId)
        {
            if (string.IsNullOrEmpty(bookId))
            {
                // An empty id is rejected before any query, so the count query never runs with no
                // key.
                return Json(new { success = false, message = "Book id is null" });
            }

            bool status=false;
            string message = string.Empty;

            // Declare a string variable for the SQL query
            string sqlQuery = "SELECT COUNT(*) AS Value FROM vw_Credit_Request WHERE BookId = {0}";

            // Use the _dbcontext instance to execute the SQL query 
            int count = this._dbcontext.Database.SqlQueryRaw<int>(sqlQuery, bookId).FirstOrDefault();

            // Determine the status based on the count
            if (count > 0)
            {
                // Any positive count, whether one row or several, gives the same failure answer.
                status = false;
                message = "This booking already have a credit extension request.";
            }

            // If the return value is 0, return a JSON object stating success
            else
            {
                // success is true only when no credit request row exists for the booking. This
                // allows a new request to be raised.
                status=true;
                message = "No credit request exists for the given booking ID.";

            }
            // return Json data containing success or failure and message
            return Json(new { success = status, message = message });
        }

        #endregion

        #region Fix Request Exists Method to check the existance of fix Action in db

        // Accepts a string parameter to an action and returns a JSON object containing the success status and message
        [HttpPost]
        public ActionResult FixRequestExists(string bookId)
        {
            // This is the same pattern as the credit check, but against the FixRequest table. An
            // empty or null id fails at once without querying.
            if (string.IsNullOrEmpty(bookId))
            {
                return Json(new { success = false, message = "Book id is null" });
            }

            bool status =false;
            string message = string.Empty;

            // Declare a string variable for the SQL query
            string sqlQuery = "SELECT COUNT(*) FROM FixRequest WHERE BookId = {0}";

            // Use the _dbcontext instance to execute the SQL query and get the count
            int count = this._dbcontext.Database.SqlQueryRaw<int>(sqlQuery, bookId).FirstOrDefault();

            // One or more FixRequest rows for the id make success false, and the client gets the
            // message below.
            if (count > 0)
            {
                // Code to run if there is at least one row
                status = false;
                message = "This booking already have a fix booking error reported.";
            }

            else
            {
                // success is true only when the FixRequest table has no row for this booking.
                status = true;
                message = "No fix exists for the given booking ID.";

            }
            // return Json data containing success or failure and message
            return Json(new { success = status, message = message });
        }

        #endregion

        #region Complete Stall Request Exists Method to check the existance of CompleteStall Action in db

        // Accepts a string parameter to an action and returns a JSON object containing the success status and message
        [HttpPost]
        public ActionResult CompleteStallRequestExists(string bookId)
        {
            // The same pattern again, against CompleteStallRequest. An empty or null id fails
            // before any query runs.
            if (string.IsNullOrEmpty(bookId))
            {
                return Json(new { success = false, message = "Book id is null" });
            }

            bool status = false;
            string message = string.Empty;


            // Declare a string variable for the SQL query
            string sqlQuery = "SELECT COUNT(*) FROM CompleteStallRequest WHERE BookId = {0}";

            // Use the _dbcontext instance to execute the SQL query and get the count
            int count = this._dbcontext.Database.SqlQueryRaw<int>(sqlQuery, bookId).FirstOrDefault();

            // If the return value is not 0, return a JSON object stating failure and a message
            if (count > 0)
            {
                // Any count above 0 reports an existing stuck-booking issue, with success false.
                status = false;
                message = "This booking already have a stuck booking issue reported.";
            }

            // If the return value is 0, return a JSON object stating success
            else
            {
                // success is true only when no stuck-booking report exists for the booking.
                status = true;
                message = "No stuck booking issue exists for the given booking ID.";

            }
            // return Json data containing success or failure and message
            return Json(new { success = status, message = message });
        }

        #endregion

        #region Generate small sequence id
        private string GenerateID()
        {
            // Guid.ToString() uses the 8-4-4-4-12 layout, so the first 12 characters are eight hex
            // digits, a hyphen and three more hex digits. For example, this gives "S1a2b3c4d-5e6".
            var rno = Guid.NewGuid();
            // The id is "S" followed by the first 12 characters of a GUID. Those characters
            // include one hyphen, so the result is 13 characters long and not globally unique.
            var smallGuid = "S" + rno.ToString().Substring(0, 12);

            return smallGuid;
        }
        #endregion
    }
}
