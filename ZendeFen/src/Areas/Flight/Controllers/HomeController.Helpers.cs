using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using TalviNex;
using TalviNex.SabreWebservices;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        private STPEntities dbcontext;

        /// <summary>The site's database for this request, opened on first use and closed with the controller.</summary>
        private STPEntities _dbcontext => dbcontext ??= new STPEntities();

        /// <summary>The request's session (objects kept as JSON, see SessionObjectExtensions).</summary>
        private ISession Session => HttpContext.Session;

        /// <summary>True when the signed-in agent may book direct fares.</summary>
        private bool IsDirectFareAgent => GetLoginInfo()?.User?.IsDirectFareAgent == true;

        /// <summary>The signed-in agent and its customers (session LOGIN_RESPONSE).</summary>
        private LoginRS GetLoginInfo()
        {
            return Session.Get<LoginRS>(Constatnts.LOGIN_RESPONSE);
        }

        /// <summary>
        /// Sets each quote's total: the itinerary total plus its markup (MarkupPrice is the markup
        /// per origin-destination option), in the default currency, with its taxes.
        /// </summary>
        private void SetPriceAndFeeInfo(List<PQ_Flight> Quotes)
        {
            string currency = ObbeMex.Shared.Value("Currency_Default");
            foreach (PQ_Flight quote in Quotes)
            {
                decimal markup;
                decimal.TryParse(quote.MarkupPrice, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out markup);
                int options = quote.PricedItinerary?.AirItinerary?.OriginDestinationOptions?.OriginDestinationOption?.Count ?? 1;
                decimal total = (decimal)quote.PriceQuote.ItinTotalFare.TotalFare + markup * options;
                quote.PriceQuote.TotalFare = new TalviNex.SabreWebservices.Air.FareAmount
                {
                    Amount = total,
                    OtherCurrency = new List<TalviNex.SabreWebservices.Air.FareAmount.OtherCurrencyAmount>
                    {
                        new TalviNex.SabreWebservices.Air.FareAmount.OtherCurrencyAmount { CurParam = currency, Amount = total, TaxTotal = (decimal)quote.PriceQuote.ItinTotalFare.Taxes }
                    }
                };
            }
        }

        private void CatchLogs(Exception ex, string Place)
        {
            ZentaVik.Log.Error(Place, ex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dbcontext?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
