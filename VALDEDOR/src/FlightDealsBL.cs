/*
 * Loads the flight deals for a language through Sp_FlightDeals and converts each deal's starting
 * price before returning the list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
namespace VALDEDOR
{
    public class FlightDealsBL
    {
        public List<Sp_FlightDeals_Result> SelectActiveFlightDeals(int LanguageId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    List<Sp_FlightDeals_Result> ObjFlightDealsList = context.Sp_FlightDeals(LanguageId).ToList();
                    for (int i = 0; i < ObjFlightDealsList.Count; i++)
                    {
                        // Rows with no PriceBaseCurrency keep AmountFrom as returned. For the
                        // others, AmountFrom is overwritten in place with the getPackagePrice
                        // result.
                        if (ObjFlightDealsList[i].PriceBaseCurrency != null)
                        {
                            ObjFlightDealsList[i].AmountFrom = CommonFunctions.getPackagePrice(ObjFlightDealsList[i].PriceBaseCurrency, ObjFlightDealsList[i].AmountFrom);
                        }
                    }

                    return ObjFlightDealsList;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the language id and rethrown, so callers still see the
                // exception.
                Log.Error("Error in SelectActiveFlightDeals LanguageId: " +
                    LanguageId + " FlightDealsBL", ex);

                throw;
            }
        }
    }
}
