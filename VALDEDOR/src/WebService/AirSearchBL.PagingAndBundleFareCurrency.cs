using System;
using System.Collections.Generic;
using System.Linq;
using TalviNex;
using TalviNex.SabreWebservices;

namespace VALDEDOR.WebService
{
    public static partial class AirSearchBL
    {
        /// <summary>
        /// Cuts one page of En_PageSize.RecordsPerPage results out of the list for the result
        /// listing, which keeps the whole list in Results. The list is paged in the order given:
        /// callers sort it first (FetchSortingResult, FilterAirFare), so SortOrder and SortColum
        /// name that order and change nothing here. A page past the last one shows the last page.
        /// </summary>
        public static FlightResult_View_Model ResultPaging(List<AirResult> lstAirResult, int PageNumber = 1, string SortOrder = "", string SortColum = "")
        {
            List<AirResult> results = lstAirResult ?? new List<AirResult>();
            int pageSize = (int)En_PageSize.RecordsPerPage;
            int totalPages = (int)Math.Ceiling(results.Count / (double)pageSize);
            int currentPage = Math.Max(1, Math.Min(PageNumber, totalPages));

            FlightResult_View_Model model = new FlightResult_View_Model();
            model.Results = results;
            model.PageSize = pageSize;
            model.TotalRecords = results.Count;
            model.TotalPages = totalPages;
            // Results linked to a cheaper parent by FilterAirFare's grouping show under it.
            model.TotalGroups = results.Count(r => r.ParentAirResultId == null);
            model.RequestedPage = PageNumber;
            model.CurrentPage = currentPage;
            model.PageResult = results.Skip((currentPage - 1) * pageSize).Take(pageSize).ToList();
            model.CurrentRecords = model.PageResult.Count;
            model.DisplayRecordsCount = (currentPage - 1) * pageSize + model.CurrentRecords;
            return model;
        }

        /// <summary>
        /// Converts the bundle fares of each result, which the supplier prices in its own
        /// currency, to the base currency, field by field as SetCurrencyConvertToAirResult does
        /// for the result itself; a bundle with no currency keeps its amounts.
        /// </summary>
        public static void SetCurrencyConvertToAirResultBundleFare(List<AirResult> objAirResult)
        {
            foreach (AirResult airResult in objAirResult)
            {
                if (airResult.BundleFareDetailsList == null)
                {
                    continue;
                }
                foreach (BundleFareDetails bundle in airResult.BundleFareDetailsList.Where(b => !string.IsNullOrEmpty(b.Currency)))
                {
                    decimal mult = CurrencyMasterBL.FetchConversionRateFromBaseCurrency(bundle.Currency);
                    bundle.NetPrice = bundle.NetPrice * mult;
                    bundle.AvgPrice = bundle.AvgPrice * mult;
                    bundle.Price = bundle.Price * mult;
                    foreach (PriceInfo priceInfo in bundle.PriceInfo ?? new PriceInfo[0])
                    {
                        priceInfo.TaxFee = priceInfo.TaxFee * mult;
                        priceInfo.YQ = priceInfo.YQ * mult;
                        priceInfo.K7 = priceInfo.K7 * mult;
                        priceInfo.ServiceFee = priceInfo.ServiceFee * mult;
                        priceInfo.NetPrice = priceInfo.NetPrice * mult;
                        priceInfo.TotalPrice = priceInfo.TotalPrice * mult;
                        priceInfo.EquivPrice = priceInfo.EquivPrice * mult;
                    }
                }
            }
        }
    }
}
