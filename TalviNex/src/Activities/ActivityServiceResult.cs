/*
 * Defines the activity search and booking result model and deep-copies it. ActivityServiceResult
 * is the root and holds two child lists. TourDetails holds TourDetailServiceResult items, each
 * with image and review lists. TourOptionServices holds TourOptionService items, each with
 * PriceInfo entries and TourOptionTransferService items, which in turn hold TourTimeSlot entries.
 * Every class has an empty constructor for setting properties one by one, plus a copy constructor
 * that copies its scalar values and rebuilds each non-null child list by copy-constructing every
 * element. Copying the root therefore copies the whole tree, and changing a list or nested object
 * on the copy leaves the source untouched.
 */
using System;

using System.Collections.Generic;


using System.Linq;



namespace TalviNex.Activities

{
    /// <summary>
    /// Root of the activity tree. The plain properties describe one activity service, and the two
    /// lists carry per-language details and bookable options.
    /// </summary>
    public class ActivityServiceResult

    {

        public int ServiceId { get; set; }

        public int ServiceTypeId { get; set; }

        public int NewBookingId { get; set; }

        public string ServiceType { get; set; }

        public string ProviderId { get; set; }

        public string ProviderDestinationId { get; set; }

        public string ProviderCountryId { get; set; }

        public string TourReferenceNo { get; set; }

        /// <summary>
        /// UniqueNo is an int, while NewSuperPNRNo and TRNo below are long. A copy keeps each value
        /// at its own width, so moving values between them needs an explicit conversion where a
        /// long may not fit.
        /// </summary>
        public int UniqueNo { get; set; }

        public string TicketURL { get; set; }

        public string Name { get; set; }

        public string SeoFriendlyName { get; set; }

        public string ShortDescription { get; set; }

        public int ReviewCount { get; set; }

        public int StarRating { get; set; }

        public long NewSuperPNRNo { get; set; }

        public string Duration { get; set; }

        public string ImagePath { get; set; }

        public string ImageTitle { get; set; }

        public string ProviderCityTourType { get; set; }

        public string CancellationPolicyRemark { get; set; }

        /// <summary>
        /// Flag copied as-is. TourOptionTransferService carries its own IsSlot, and nothing in this
        /// file keeps the two in step.
        /// </summary>
        public bool IsSlot { get; set; }

        public bool OnlyChild { get; set; }

        public int ContractId { get; set; }

        public bool IsRecommended { get; set; }

        public bool IsPrivate { get; set; }

        public bool SendMailForItinerary { get; set; }

        /// <summary>
        /// Each amount in this group is a decimal, so copies keep exact values with no
        /// floating-point rounding.
        /// </summary>
        public decimal ProviderPrice { get; set; }

        public decimal ProviderDiscount { get; set; }

        public int ProviderRewardPoints { get; set; }

        public string ProviderPointRemark { get; set; }

        public decimal Price { get; set; }

        public string CurrencyCode { get; set; }

        public string Confirm_BookingCode { get; set; }

        public decimal TotalPrice { get; set; }

        public decimal NetPrice { get; set; }

        public decimal ServiceFee { get; set; }



        /// <summary>
        /// ExcRate is stored beside the prices, but nothing in this class applies it; any
        /// conversion using it happens in the code that reads these values.
        /// </summary>
        public decimal ExcRate { get; set; }

        /// <summary>
        /// A DateTime is a value type, so the copy constructor duplicates it, and left unset it is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime TravelDate { get; set; }

        public long TRNo { get; set; }

        public bool BookingCheck { get; set; }

        public string Supplier { get; set; }

        public string LongDescription { get; set; }

        /// <summary>
        /// The five Tab groups each hold a name, a description and an IsVisible flag. They are
        /// separate properties rather than a list, so adding a sixth tab means adding three
        /// properties here and three assignments in the copy constructor.
        /// </summary>
        public string Tab1Name { get; set; }

        public string Tab1Description { get; set; }

        public bool Tab1IsVisible { get; set; }

        public string Tab2Name { get; set; }

        public string Tab2Description { get; set; }

        public bool Tab2IsVisible { get; set; }

        public string Tab3Name { get; set; }

        public string Tab3Description { get; set; }

        public bool Tab3IsVisible { get; set; }

        public string Tab4Name { get; set; }

        public string Tab4Description { get; set; }

        public bool Tab4IsVisible { get; set; }

        public string Tab5Name { get; set; }

        public string Tab5Description { get; set; }

        public bool Tab5IsVisible { get; set; }

        public string ManualSupplier { get; set; }

        public decimal NetDiscount { get; set; }

        public decimal AvgPrice { get; set; }

        public decimal CouponAmount { get; set; }

        public bool IsNoCreditLimitCheck { get; set; }

        /// <summary>
        /// Null unless set. The copy constructor leaves it null when the source list is null, so
        /// readers must check for null as well as for empty.
        /// </summary>
        public List<TourDetailServiceResult> TourDetails { get; set; }

        public List<TourOptionService> TourOptionServices { get; set; }



        /// <summary>
        /// Leaves every property at its default: null strings and lists, zero numbers, false flags
        /// and DateTime.MinValue.
        /// </summary>
        public ActivityServiceResult()

        {

        }



        /// <summary>
        /// Deep copy. Scalars and strings are assigned directly, which is enough because strings
        /// are immutable. Lists are rebuilt so the copy shares no list or child object with the
        /// source. The argument must not be null, since its members are read straight away and a
        /// null argument throws NullReferenceException. A property added to the class is only
        /// carried over if an assignment for it is added here too.
        /// </summary>
        public ActivityServiceResult(ActivityServiceResult activityServiceResult)

        {

            ServiceId = activityServiceResult.ServiceId;

            ServiceTypeId = activityServiceResult.ServiceTypeId;

            NewBookingId = activityServiceResult.NewBookingId;

            ServiceType = activityServiceResult.ServiceType;

            ProviderId = activityServiceResult.ProviderId;

            ProviderDestinationId = activityServiceResult.ProviderDestinationId;

            ProviderCountryId = activityServiceResult.ProviderCountryId;

            TourReferenceNo = activityServiceResult.TourReferenceNo;

            UniqueNo = activityServiceResult.UniqueNo;

            TicketURL = activityServiceResult.TicketURL;

            Name = activityServiceResult.Name;

            SeoFriendlyName = activityServiceResult.SeoFriendlyName;

            ShortDescription = activityServiceResult.ShortDescription;

            ReviewCount = activityServiceResult.ReviewCount;

            StarRating = activityServiceResult.StarRating;

            NewSuperPNRNo = activityServiceResult.NewSuperPNRNo;

            Duration = activityServiceResult.Duration;

            ImagePath = activityServiceResult.ImagePath;

            ImageTitle = activityServiceResult.ImageTitle;

            ProviderCityTourType = activityServiceResult.ProviderCityTourType;

            CancellationPolicyRemark = activityServiceResult.CancellationPolicyRemark;

            IsSlot = activityServiceResult.IsSlot;

            OnlyChild = activityServiceResult.OnlyChild;

            ContractId = activityServiceResult.ContractId;

            IsRecommended = activityServiceResult.IsRecommended;

            IsPrivate = activityServiceResult.IsPrivate;

            SendMailForItinerary = activityServiceResult.SendMailForItinerary;

            ProviderPrice = activityServiceResult.ProviderPrice;

            ProviderDiscount = activityServiceResult.ProviderDiscount;

            Price = activityServiceResult.Price;

            CurrencyCode = activityServiceResult.CurrencyCode;

            Confirm_BookingCode = activityServiceResult.Confirm_BookingCode;

            TotalPrice = activityServiceResult.TotalPrice;

            ServiceFee = activityServiceResult.ServiceFee;

            TravelDate = activityServiceResult.TravelDate;

            TRNo = activityServiceResult.TRNo;

            BookingCheck = activityServiceResult.BookingCheck;

            ProviderPointRemark = activityServiceResult.ProviderPointRemark;

            ProviderRewardPoints = activityServiceResult.ProviderRewardPoints;

            NetPrice = activityServiceResult.NetPrice;

            Supplier = activityServiceResult.Supplier;

            ExcRate = activityServiceResult.ExcRate;

            LongDescription = activityServiceResult.LongDescription;

            Tab1Name = activityServiceResult.Tab1Name;

            Tab1Description = activityServiceResult.Tab1Description;

            Tab1IsVisible = activityServiceResult.Tab1IsVisible;

            Tab2Name = activityServiceResult.Tab2Name;

            Tab2Description = activityServiceResult.Tab2Description;

            Tab2IsVisible = activityServiceResult.Tab2IsVisible;

            Tab3Name = activityServiceResult.Tab3Name;

            Tab3Description = activityServiceResult.Tab3Description;

            Tab3IsVisible = activityServiceResult.Tab3IsVisible;

            Tab4Name = activityServiceResult.Tab4Name;

            Tab4Description = activityServiceResult.Tab4Description;

            Tab4IsVisible = activityServiceResult.Tab4IsVisible;

            Tab5Name = activityServiceResult.Tab5Name;

            Tab5Description = activityServiceResult.Tab5Description;

            Tab5IsVisible = activityServiceResult.Tab5IsVisible;

            ManualSupplier = activityServiceResult.ManualSupplier;

            NetDiscount = activityServiceResult.NetDiscount;

            AvgPrice = activityServiceResult.AvgPrice;

            CouponAmount = activityServiceResult.CouponAmount;

            IsNoCreditLimitCheck = activityServiceResult.IsNoCreditLimitCheck;

            // A null source list is skipped, so the copy's list stays null rather than becoming
            // empty; an empty source list gives an empty new list.
            if (activityServiceResult.TourDetails != null)

            {

                List<TourDetailServiceResult> tourDetailService = new List<TourDetailServiceResult>();

                for (int i = 0; i < activityServiceResult.TourDetails.Count(); i++)

                {

                    // Each element goes through TourDetailServiceResult's own copy constructor,
                    // which copies its images and reviews too. A null element would throw there.
                    // For a source with 2 details, the new list gets 2 fresh objects in the same
                    // order.
                    tourDetailService.Add(new TourDetailServiceResult(activityServiceResult.TourDetails[i]));

                }

                // Assigned only after the loop, so the property never points at a half-built list.
                TourDetails = tourDetailService;

            }

            // Same null-skip and per-element copy as the details above. The elements' copy
            // constructors go on down to PriceInfo, TourOptionTransferService and TourTimeSlot, so
            // this one block copies the whole option branch.
            if (activityServiceResult.TourOptionServices != null)

            {

                List<TourOptionService> tourOptionService = new List<TourOptionService>();

                for (int i = 0; i < activityServiceResult.TourOptionServices.Count(); i++)

                {

                    tourOptionService.Add(new TourOptionService(activityServiceResult.TourOptionServices[i]));

                }

                TourOptionServices = tourOptionService;

            }

        }

    }



    /// <summary>
    /// Descriptive content for an activity, keyed by LanguageId. Most fields are free text held as
    /// strings, including ages, coordinates and start time, so no format is enforced here.
    /// </summary>
    public class TourDetailServiceResult

    {

        public int LanguageId { get; set; }

        public string TourDescription { get; set; }

        public string DeparturePoint { get; set; }

        public string TourShotDescription { get; set; }

        public string RalvivioToursAdvantage { get; set; }

        public string Inclusion { get; set; }

        public string WhatsInThisTour { get; set; }

        public string ImportantInformation { get; set; }

        public string ItenararyDescription { get; set; }

        public string TourLanguage { get; set; }

        public string UsefulInformation { get; set; }

        public string FaqDetails { get; set; }

        public string TermsAndConditions { get; set; }

        public string CancellationPolicyName { get; set; }

        public string CancellationPolicyDescription { get; set; }

        public string ChildCancellationPolicyName { get; set; }

        public string ChildCancellationPolicyDescription { get; set; }

        public string ChildAge { get; set; }

        public string InfantAge { get; set; }

        /// <summary>
        /// InfantCount is an int, while ChildAge and InfantAge beside it are strings.
        /// </summary>
        public int InfantCount { get; set; }

        /// <summary>
        /// Latitude and Longitude are strings, so they must be parsed before any numeric use.
        /// </summary>
        public string Latitude { get; set; }

        public string Longitude { get; set; }



        public string StartTime { get; set; }

        public string VideoUrl { get; set; }

        public string GoogleMapUrl { get; set; }

        public string TourExclusion { get; set; }

        public string HowToRedeem { get; set; }





        /// <summary>
        /// Both lists stay null unless assigned. The copy constructor below copies them element by
        /// element when present.
        /// </summary>
        public List<TourImagesResult> TourImages { get; set; }

        public List<TourReview> TourReviews { get; set; }



        public TourDetailServiceResult()

        {



        }



        /// <summary>
        /// Copies every scalar and rebuilds the image and review lists from fresh element copies. A
        /// null argument or a null list element throws NullReferenceException.
        /// </summary>
        public TourDetailServiceResult(TourDetailServiceResult tourDetailServiceResult)

        {

            LanguageId = tourDetailServiceResult.LanguageId;

            TourDescription = tourDetailServiceResult.TourDescription;

            DeparturePoint = tourDetailServiceResult.DeparturePoint;

            TourShotDescription = tourDetailServiceResult.TourShotDescription;

            RalvivioToursAdvantage = tourDetailServiceResult.RalvivioToursAdvantage;

            Inclusion = tourDetailServiceResult.Inclusion;

            WhatsInThisTour = tourDetailServiceResult.WhatsInThisTour;

            ImportantInformation = tourDetailServiceResult.ImportantInformation;

            ItenararyDescription = tourDetailServiceResult.ItenararyDescription;

            TourLanguage = tourDetailServiceResult.TourLanguage;

            UsefulInformation = tourDetailServiceResult.UsefulInformation;

            FaqDetails = tourDetailServiceResult.FaqDetails;

            TermsAndConditions = tourDetailServiceResult.TermsAndConditions;

            CancellationPolicyName = tourDetailServiceResult.CancellationPolicyName;

            CancellationPolicyDescription = tourDetailServiceResult.CancellationPolicyDescription;

            ChildCancellationPolicyName = tourDetailServiceResult.ChildCancellationPolicyName;

            ChildCancellationPolicyDescription = tourDetailServiceResult.ChildCancellationPolicyDescription;

            ChildAge = tourDetailServiceResult.ChildAge;

            InfantAge = tourDetailServiceResult.InfantAge;

            InfantCount = tourDetailServiceResult.InfantCount;

            Latitude = tourDetailServiceResult.Latitude;

            Longitude = tourDetailServiceResult.Longitude;

            StartTime = tourDetailServiceResult.StartTime;

            VideoUrl = tourDetailServiceResult.VideoUrl;

            GoogleMapUrl = tourDetailServiceResult.GoogleMapUrl;

            TourExclusion = tourDetailServiceResult.TourExclusion;

            HowToRedeem = tourDetailServiceResult.HowToRedeem;

            // Null source lists are left null on the copy; non-null ones, empty included, get a
            // new list of the same length and order.
            if (tourDetailServiceResult.TourImages != null)

            {

                List<TourImagesResult> tourImages = new List<TourImagesResult>();

                for (int i = 0; i < tourDetailServiceResult.TourImages.Count(); i++)

                {

                    tourImages.Add(new TourImagesResult(tourDetailServiceResult.TourImages[i]));

                }

                TourImages = tourImages;

            }

            // Reviews are copied with TourReview's copy constructor, so editing a review on the
            // copy does not reach the source.
            if (tourDetailServiceResult.TourReviews != null)

            {

                List<TourReview> tourReviews = new List<TourReview>();

                for (int i = 0; i < tourDetailServiceResult.TourReviews.Count(); i++)

                {

                    tourReviews.Add(new TourReview(tourDetailServiceResult.TourReviews[i]));

                }

                TourReviews = tourReviews;

            }

        }



    }



    /// <summary>
    /// One image entry for a tour, with its path, caption and three placement markers.
    /// </summary>
    public class TourImagesResult

    {



        public string TourId { get; set; }

        public string ImagePath { get; set; }

        public string ImageCaptionName { get; set; }

        /// <summary>
        /// The three Is...Image markers are ints, not bools, so nothing in this class limits them
        /// to 0 and 1; callers must apply their own convention.
        /// </summary>
        public int IsFrontImage { get; set; }

        public int IsBannerImage { get; set; }

        public int IsBannerRotateImage { get; set; }



        public TourImagesResult()

        {



        }



        /// <summary>
        /// Flat copy of six values; with no nested lists, a field-by-field copy already fully
        /// separates the two objects.
        /// </summary>
        public TourImagesResult(TourImagesResult tourImagesResult)

        {

            TourId = tourImagesResult.TourId;

            ImagePath = tourImagesResult.ImagePath;

            ImageCaptionName = tourImagesResult.ImageCaptionName;

            IsFrontImage = tourImagesResult.IsFrontImage;

            IsBannerImage = tourImagesResult.IsBannerImage;

            IsBannerRotateImage = tourImagesResult.IsBannerRotateImage;

        }

    }



    /// <summary>
    /// One guest review. Every field, Rating and VisitMonth included, is a string, so sorting or
    /// averaging ratings needs parsing first.
    /// </summary>
    public class TourReview

    {

        public string Id { get; set; }

        public string TourId { get; set; }

        public string ReviewId { get; set; }

        public string ReviewTitle { get; set; }

        public string ReviewContent { get; set; }

        public string VisitMonth { get; set; }

        public string Rating { get; set; }

        public string ImagePath { get; set; }

        public string GuestName { get; set; }



        public TourReview()

        {



        }



        /// <summary>
        /// Field-by-field copy. Since all fields are strings, the result is independent of the
        /// source.
        /// </summary>
        public TourReview(TourReview tourReview)

        {

            Id = tourReview.Id;

            TourId = tourReview.TourId;

            ReviewId = tourReview.ReviewId;

            ReviewTitle = tourReview.ReviewTitle;

            ReviewContent = tourReview.ReviewContent;

            VisitMonth = tourReview.VisitMonth;

            Rating = tourReview.Rating;

            ImagePath = tourReview.ImagePath;

            GuestName = tourReview.GuestName;

        }

    }



    /// <summary>
    /// One bookable option of an activity, with its pricing totals, flags, per-passenger price
    /// lines and transfer choices.
    /// </summary>
    public class TourOptionService

    {

        public string TourId { get; set; }

        public string TourOptionId { get; set; }

        public string OptionName { get; set; }

        public string ChildAge { get; set; }

        public string InfantAge { get; set; }

        public string OptionDescription { get; set; }

        public string CancellationPolicy { get; set; }

        public string CancellationPolicyDescription { get; set; }

        public string ChildPolicyDescription { get; set; }

        public string Duration { get; set; }

        public string TimeZone { get; set; }

        public bool IsWithoutAdult { get; set; }

        /// <summary>
        /// IsTourGuide is an int, whereas the other Is... members of this class are bools.
        /// </summary>
        public int IsTourGuide { get; set; }

        public bool CompulsoryOptions { get; set; }

        public bool IsHideRateBreakup { get; set; }

        public bool IsHourly { get; set; }

        public bool IsSelect { get; set; }

        public bool IsAvailability { get; set; }

        public string SelectTransferId { get; set; }

        /// <summary>
        /// TourDate defaults to DateTime.MinValue when unset, and copies keep whatever value is
        /// present.
        /// </summary>
        public DateTime TourDate { get; set; }

        public string Currency { get; set; }

        public int ServiceUniqueId { get; set; }

        public string TourBookingId { get; set; }

        public decimal TotalPrice { get; set; }

        public decimal NetPrice { get; set; }

        public decimal NetDiscount { get; set; }

        public decimal ServiceFee { get; set; }

        public string TourCode { get; set; }

        public decimal CouponAmount { get; set; }

        public decimal AvgPrice { get; set; }

        /// <summary>
        /// MinimumPax is an int here, but TourOptionTransferService stores a field of the same name
        /// as a string, so comparing them needs a conversion.
        /// </summary>
        public int MinimumPax { get; set; }

        /// <summary>
        /// Nullable, so "not set" (null) stays apart from 0; the copy keeps null as null.
        /// </summary>
        public int? ExecutionSequence { get; set; }

        public bool DisableServiceFee { get; set; }



        /// <summary>
        /// The property shares its name with its element type. Inside this class, PriceInfo alone
        /// refers to the property, and the type is reached through the List&lt;PriceInfo&gt;
        /// generic and the constructor call.
        /// </summary>
        public List<PriceInfo> PriceInfo { get; set; }

        public List<TourOptionTransferService> TourOptionTransferServices { get; set; }



        public TourOptionService()

        {

        }



        /// <summary>
        /// Copies the scalars, then rebuilds PriceInfo and TourOptionTransferServices. Each
        /// transfer copy goes on to copy its time slots, so the result shares no mutable object
        /// with the source.
        /// </summary>
        public TourOptionService(TourOptionService tourOptionService)

        {

            TourId = tourOptionService.TourId;

            TourOptionId = tourOptionService.TourOptionId;

            OptionName = tourOptionService.OptionName;

            ChildAge = tourOptionService.ChildAge;

            InfantAge = tourOptionService.InfantAge;

            OptionDescription = tourOptionService.OptionDescription;

            CancellationPolicy = tourOptionService.CancellationPolicy;

            CancellationPolicyDescription = tourOptionService.CancellationPolicyDescription;

            ChildPolicyDescription = tourOptionService.ChildPolicyDescription;

            Duration = tourOptionService.Duration;

            TimeZone = tourOptionService.TimeZone;

            IsWithoutAdult = tourOptionService.IsWithoutAdult;

            IsTourGuide = tourOptionService.IsTourGuide;

            CompulsoryOptions = tourOptionService.CompulsoryOptions;

            IsHideRateBreakup = tourOptionService.IsHideRateBreakup;

            IsHourly = tourOptionService.IsHourly;

            IsSelect = tourOptionService.IsSelect;

            IsAvailability = tourOptionService.IsAvailability;

            SelectTransferId = tourOptionService.SelectTransferId;

            TourDate = tourOptionService.TourDate;

            Currency = tourOptionService.Currency;

            ServiceUniqueId = tourOptionService.ServiceUniqueId;

            TourBookingId = tourOptionService.TourBookingId;

            TotalPrice = tourOptionService.TotalPrice;

            NetPrice = tourOptionService.NetPrice;

            NetDiscount = tourOptionService.NetDiscount;

            ServiceFee = tourOptionService.ServiceFee;

            TourCode = tourOptionService.TourCode;

            CouponAmount = tourOptionService.CouponAmount;

            AvgPrice = tourOptionService.AvgPrice;

            MinimumPax = tourOptionService.MinimumPax;

            ExecutionSequence = tourOptionService.ExecutionSequence;

            DisableServiceFee = tourOptionService.DisableServiceFee;

            // Null price lists stay null. Otherwise each line is copied through PriceInfo's copy
            // constructor, keeping order, for example one adult line and one child line give two
            // new lines.
            if (tourOptionService.PriceInfo != null)

            {

                List<PriceInfo> priceInfo = new List<PriceInfo>();

                for (int i = 0; i < tourOptionService.PriceInfo.Count(); i++)

                {

                    priceInfo.Add(new PriceInfo(tourOptionService.PriceInfo[i]));

                }

                PriceInfo = priceInfo;

            }

            // Transfers are copied the same way, and each transfer copy rebuilds its own
            // TourTimeSlot list.
            if (tourOptionService.TourOptionTransferServices != null)

            {

                List<TourOptionTransferService> tourOptionTransferService = new List<TourOptionTransferService>();

                for (int i = 0; i < tourOptionService.TourOptionTransferServices.Count(); i++)

                {

                    tourOptionTransferService.Add(new TourOptionTransferService(tourOptionService.TourOptionTransferServices[i]));

                }

                TourOptionTransferServices = tourOptionTransferService;

            }

        }

    }



    /// <summary>
    /// One price line for a group of passengers: a currency, a passenger count and type, and a set
    /// of decimal amounts. Nothing in this class works out any amount from the others; each is
    /// stored exactly as given.
    /// </summary>
    public class PriceInfo

    {

        public string Currency { get; set; }

        public int PaxQty { get; set; }

        public string PaxType { get; set; }

        /// <summary>
        /// EquivPrice, OrignalPrice, TaxPrice, TotalPrice and NetPrice are independent settable
        /// values; changing one does not update the rest.
        /// </summary>
        public decimal EquivPrice { get; set; }

        public decimal OrignalPrice { get; set; }

        public decimal TaxPrice { get; set; }

        public decimal TotalPrice { get; set; }

        public decimal ServiceFee { get; set; }

        public decimal NetPrice { get; set; }

        /// <summary>
        /// The Orginal... fees are stored apart from ServiceFee and GrossServiceFee, so changes to
        /// the current fees leave them untouched.
        /// </summary>
        public decimal OrginalServiceFee { get; set; }

        public decimal GrossServiceFee { get; set; }

        public decimal AdditionalFee { get; set; }

        public decimal OrginalGrossServiceFee { get; set; }

        public decimal MarkupFee { get; set; }

        public decimal AutoDiscount { get; set; }

        public decimal OfflinePaxBankCharge { get; set; }

        public decimal AgencyFee { get; set; }

        public decimal ManualDiscount { get; set; }

        public decimal SubAgentFee { get; set; }



        public PriceInfo()

        {



        }



        /// <summary>
        /// Copies every amount along with the currency, count and type. There are no nested
        /// references, so the copy is fully separate.
        /// </summary>
        public PriceInfo(PriceInfo priceInfo)

        {

            Currency = priceInfo.Currency;

            PaxQty = priceInfo.PaxQty;

            PaxType = priceInfo.PaxType;

            EquivPrice = priceInfo.EquivPrice;

            TaxPrice = priceInfo.TaxPrice;

            TotalPrice = priceInfo.TotalPrice;

            ServiceFee = priceInfo.ServiceFee;

            NetPrice = priceInfo.NetPrice;

            OrginalServiceFee = priceInfo.OrginalServiceFee;

            OrignalPrice = priceInfo.OrignalPrice;

            GrossServiceFee = priceInfo.GrossServiceFee;

            AdditionalFee = priceInfo.AdditionalFee;

            OrginalGrossServiceFee = priceInfo.OrginalGrossServiceFee;

            MarkupFee = priceInfo.MarkupFee;

            AutoDiscount = priceInfo.AutoDiscount;

            OfflinePaxBankCharge = priceInfo.OfflinePaxBankCharge;

            AgencyFee = priceInfo.AgencyFee;

            ManualDiscount = priceInfo.ManualDiscount;

            SubAgentFee = priceInfo.SubAgentFee;

        }

    }



    /// <summary>
    /// One transfer choice for a tour option, with adult, child and infant prices, each paired with
    /// an ...OrignalPrice value, plus timing, availability flags and time slots.
    /// </summary>
    public class TourOptionTransferService

    {

        public string TourId { get; set; }

        public string TourOptionId { get; set; }

        public string TransferId { get; set; }

        public string TransferName { get; set; }

        public decimal AdultPrice { get; set; }

        public decimal AdultOrignalPrice { get; set; }

        public decimal ChildPrice { get; set; }

        public decimal ChildOrignalPrice { get; set; }

        public decimal InfantPrice { get; set; }

        public decimal InfantOrignalPrice { get; set; }

        /// <summary>
        /// WithoutDiscountAmount and FinalAmount are plain stored values; this class works out
        /// neither from the per-passenger prices.
        /// </summary>
        public decimal WithoutDiscountAmount { get; set; }

        public decimal FinalAmount { get; set; }

        /// <summary>
        /// StartTime and DepartureTime are free-form strings, so no time format is enforced.
        /// </summary>
        public string StartTime { get; set; }

        public string DepartureTime { get; set; }

        public bool DisableChild { get; set; }

        public bool DisableInfant { get; set; }

        public bool AllowTodaysBooking { get; set; }

        public bool IsSlot { get; set; }

        public bool IsDefaultTransfer { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Stored as a string here, unlike the int MinimumPax on TourOptionService.
        /// </summary>
        public string MinimumPax { get; set; }



        /// <summary>
        /// The property shares its name with its element type. Within this class, TourTimeSlot
        /// alone means the property, so the constructor below names the type through the generic
        /// and the new call.
        /// </summary>
        public List<TourTimeSlot> TourTimeSlot { get; set; }



        public TourOptionTransferService()

        {



        }



        /// <summary>
        /// Copies the scalar fields, the three ...OrignalPrice values included, then rebuilds the
        /// time slot list. The argument and each slot element must be non-null.
        /// </summary>
        public TourOptionTransferService(TourOptionTransferService tourOptionTransferService)

        {

            TourId = tourOptionTransferService.TourId;

            TourOptionId = tourOptionTransferService.TourOptionId;

            TransferId = tourOptionTransferService.TransferId;

            TransferName = tourOptionTransferService.TransferName;

            AdultPrice = tourOptionTransferService.AdultPrice;

            ChildPrice = tourOptionTransferService.ChildPrice;

            InfantPrice = tourOptionTransferService.InfantPrice;

            WithoutDiscountAmount = tourOptionTransferService.WithoutDiscountAmount;

            FinalAmount = tourOptionTransferService.FinalAmount;

            StartTime = tourOptionTransferService.StartTime;

            DepartureTime = tourOptionTransferService.DepartureTime;

            DisableChild = tourOptionTransferService.DisableChild;

            DisableInfant = tourOptionTransferService.DisableInfant;

            AllowTodaysBooking = tourOptionTransferService.AllowTodaysBooking;

            IsSlot = tourOptionTransferService.IsSlot;

            IsDefaultTransfer = tourOptionTransferService.IsDefaultTransfer;

            IsSelected = tourOptionTransferService.IsSelected;

            MinimumPax = tourOptionTransferService.MinimumPax;

            AdultOrignalPrice = tourOptionTransferService.AdultOrignalPrice;

            InfantOrignalPrice = tourOptionTransferService.InfantOrignalPrice;

            ChildOrignalPrice = tourOptionTransferService.ChildOrignalPrice;

            // A null slot list stays null on the copy. Otherwise every slot is copied in order
            // through TourTimeSlot's copy constructor.
            if (tourOptionTransferService.TourTimeSlot != null)

            {

                List<TourTimeSlot> tourTimeSlot = new List<TourTimeSlot>();

                for (int i = 0; i < tourOptionTransferService.TourTimeSlot.Count(); i++)

                {

                    tourTimeSlot.Add(new TourTimeSlot(tourOptionTransferService.TourTimeSlot[i]));

                }

                TourTimeSlot = tourTimeSlot;

            }

        }

    }



    /// <summary>
    /// One selectable time slot for a tour. TimeSlot is a free-form string, and IsDynamicPrice is a
    /// flag stored for each slot.
    /// </summary>
    public class TourTimeSlot

    {

        public string TourId { get; set; }

        public string TimeSlotId { get; set; }

        public string TimeSlot { get; set; }

        public bool IsDynamicPrice { get; set; }



        public TourTimeSlot()

        {



        }



        /// <summary>
        /// Copies the four values. All are strings or a bool, so the copy shares nothing mutable
        /// with the source.
        /// </summary>
        public TourTimeSlot(TourTimeSlot tourTimeSlot)

        {

            TourId = tourTimeSlot.TourId;

            TimeSlotId = tourTimeSlot.TimeSlotId;

            TimeSlot = tourTimeSlot.TimeSlot;

            IsDynamicPrice = tourTimeSlot.IsDynamicPrice;

        }

    }

}
