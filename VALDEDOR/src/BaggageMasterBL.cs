/*
 * Reads and maintains baggage rules per supplier and route in the BaggageMaster table. It also
 * looks up city, airport, airline and location text for the screens that edit those rules. Every
 * method opens its own STPEntities context in a using block and disposes it before returning, so
 * no state is shared between calls and no live context tracks the entities it returns. For that
 * reason, edit and delete load a row through FetchById in one context and then attach it to a
 * second context before saving. Most methods log through ZentaVik.Log and rethrow, but the two
 * airport lookups log and return null instead.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR
{
    public static class BaggageMasterBL
    {
        /// <summary>
        /// Fetches the all.
        /// </summary>
        /// <returns>List&lt;BaggageMaster&gt;.</returns>
        /// <exception cref="System.Exception"></exception>
        public static List<BaggageMaster> FetchAll()
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Only rows whose IsActive is exactly true are returned. Ordering by key keeps
                    // the list order stable from call to call.
                    return context.BaggageMaster.Where(b => b.IsActive == true).OrderBy(b => b.BaggageMasterId).ToList();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchAll BaggageMasterBL", ex);
                // A bare throw rethrows the original exception with its stack trace after logging,
                // so callers still see the failure.
                throw;
            }
        }

        /// <summary>
        /// Fetches by supplier and country code.
        /// </summary>
        /// <param name="Supllier">The suppler.</param>
        /// <param name="formContry">The origin.</param>
        /// <param name="toCounntry">To destination.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public static List<BaggageMaster> FetchBySupplierAndCountryCode(string Supllier, string formContry, string toCounntry)
        {
            // Baggage rules are resolved in two tiers. Rows that match the supplier, origin and
            // destination exactly win. Only when none exist does it fall back to rows whose origin
            // or destination is null, which act as wildcards. Example: supplier S, from IN, to AE.
            // If an active S/IN/AE row exists, only exact rows come back. Otherwise rows
            // S/null/null, S/IN/null and S/null/AE are returned together, with no preference among
            // them.
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // This is the first tier: an exact match on all three values plus the active
                    // flag. ToList runs the query before the context is disposed.
                    var data = context.BaggageMaster.Where(b => b.Supplier == Supllier && b.FromCountry == formContry && b.ToCountry == toCounntry && b.IsActive == true).ToList();
                    // When neither tier matches, the caller gets an empty list rather than null,
                    // so it can iterate without a check.
                    if (data.Any())
                    {
                        return data;
                    }
                    else if (context.BaggageMaster.Where(b => b.Supplier == Supllier && (((b.FromCountry == null && b.ToCountry == null) || (b.FromCountry == formContry && b.ToCountry == null)) || ((b.FromCountry == null && b.ToCountry == toCounntry))) && b.IsActive == true).Any())
                    {
                        // The fallback predicate is evaluated again here to fetch the rows that
                        // the Any check found. A row with an origin and a null destination matches
                        // only the given origin, and the reverse holds for destination.
                        return context.BaggageMaster.Where(b => b.Supplier == Supllier && (((b.FromCountry == null && b.ToCountry == null) || (b.FromCountry == formContry && b.ToCountry == null)) || ((b.FromCountry == null && b.ToCountry == toCounntry))) && b.IsActive == true).ToList();
                    }
                    else
                        return new List<BaggageMaster>();
                }
            }
            catch (Exception ex)
            {
                // The three input values are written into the log message so a failure can be
                // traced back to its route.
                ZentaVik.Log.Error("Error in FetchBySupplierAndCountryCode Supllier " + Supllier + " formContry " + formContry + " ToCounntry " + toCounntry + "", ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches the by identifier.
        /// </summary>
        /// <param name="BaggageMasterId">The baggage master identifier.</param>
        /// <returns>BaggageMaster.</returns>
        /// <exception cref="System.Exception"></exception>
        public static BaggageMaster FetchById(int BaggageMasterId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // SingleOrDefault returns null when no row has the id and throws when more
                    // than one does. The active flag is not checked, so inactive rows are found
                    // too. EditBaggageMaster and Delete depend on this lookup.
                    return context.BaggageMaster.Where(t => t.BaggageMasterId == BaggageMasterId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in FetchById BaggageMasterId {BaggageMasterId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Fetches the by identifier.
        /// </summary>
        /// <param name="DepartureLocation">The Departure Location identifier.</param>
        /// <returns>BaggageMaster.</returns>
        /// <exception cref="System.Exception"></exception>
        public static BaggageMaster FetchByOrginiCity(string DepartureLocation)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // The parameter is compared with FromCountry, together with a fixed supplier
                    // literal. First throws InvalidOperationException when no active row matches,
                    // and that exception is logged and rethrown. No ordering is applied, so when
                    // several rows match, whichever the database returns first is used.
                    return context.BaggageMaster.Where(t => t.FromCountry == DepartureLocation && t.Supplier == "Spicejet" && t.IsActive == true).First();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchByOrginiCity DepartureLocation " + DepartureLocation, ex);
                throw;
            }
        }
        /// <summary>
        /// Fetches the by identifier.
        /// </summary>
        /// <param name="ArrivalLocation">The Arrival Location identifier.</param>
        /// <returns>BaggageMaster.</returns>
        /// <exception cref="System.Exception"></exception>
        public static BaggageMaster FetchByDestinCity(string ArrivalLocation)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Unlike the origin lookup, FirstOrDefault returns null when nothing matches
                    // instead of throwing. Again, nothing orders the rows when several match.
                    return context.BaggageMaster.Where(t => t.ToCountry == ArrivalLocation && t.Supplier == "Spicejet" && t.IsActive == true).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchByDestinCity ArrivalLocation " + ArrivalLocation, ex);
                throw;
            }
        }
        /// <summary>
        /// Fetches the City Code Origin.
        /// </summary>
        /// <param name="CityCode">The CityCode identifier.</param>
        /// <returns>City.</returns>
        /// <exception cref="System.Exception"></exception>
        public static City FetchCityCodeOrigin(string CityCode)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // First throws when no City row has this code, so an unknown code surfaces as
                    // a logged, rethrown exception rather than as null.
                    return context.City.Where(t => t.CityCode == CityCode).First();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchCityCodeOrigin CityCode " + CityCode, ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches the by city detail by code.
        /// </summary>
        /// <param name="CityCode">The city code.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.Exception"></exception>
        public static string FetchCityDetailByCode(string CityCode)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // The stored procedure is called with the current language id from
                    // CommonBL.GetLanguageId, narrowed to short, and with null as its third
                    // argument. Only the Result column of the first row is returned, or null when
                    // the procedure yields no rows.
                    return context.Usp_CityCode_SupplierLocation(CityCode, (short)CommonBL.GetLanguageId(), null).Select(s => s.Result).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchCityDetailByCode CityCode " + CityCode, ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches the airport location.
        /// </summary>
        /// <param name="Code">The code.</param>
        /// <returns>System.String.</returns>
        public static string FetchLocationForUpdate(string Code)
        {
            using (STPEntities context = new STPEntities())
            {
                // There is no try/catch here, so errors reach the caller unlogged. The method
                // returns the Location of the first row from the search procedure, or null when
                // there is none.
                return context.Usp_Air_SearchLocation(Code, (short)CommonBL.GetLanguageId()).Select(s => s.Location).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetches all grid data.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <returns>JsonResult.</returns>
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities context = new STPEntities())
            {
                int indexresult;
                // The ordered query is passed through GridCommonSettings, which reports the record
                // count through indexresult. ToArray runs the query while the context is still
                // open, because MVC serializes the JsonResult only after this method has returned.
                var rowdata = context.BaggageMaster.OrderBy(c => c.BaggageMasterId).AsQueryable().GridCommonSettings(grid, out indexresult).ToArray();
                // The page count is the record count divided by the page size, rounded up: 45
                // records with PageSize 20 gives 2.25, so total is 3. The row projection renames
                // BaggageMasterId to id and leaves out FareType, even though EditBaggageMaster
                // does copy FareType.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)indexresult / grid.PageSize),
                    page = grid.PageIndex,
                    records = indexresult,
                    rows = (from host in rowdata
                            select new
                            {
                                id = host.BaggageMasterId,
                                host.Supplier,
                                host.FromCountry,
                                host.ToCountry,
                                host.ViaCountry,
                                host.ConnectingAirlineCode,
                                host.BaggageCode,
                                host.BaggageAllowance,
                                host.BaggagePrice,
                                host.Currency,
                                host.IsIncludedBaggage,
                                host.IsActive,
                                host.BrandedFareName,
                                host.Meal,
                                host.Seat,
                                host.OtherService
                            }).ToArray()
                });
            }
        }
        /// <summary>
        /// Fetches the grid Baggage Master.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <returns>JsonResult.</returns>
        public static JsonResult FetchGridBaggageMaster(GridSettings grid)
        {
            // This builds exactly the same JSON shape as FetchGridData from the same query, so a
            // column or paging change made in one is not reflected in the other.
            using (STPEntities context = new STPEntities())
            {
                int indexresult;
                var rowdata = context.BaggageMaster.OrderBy(c => c.BaggageMasterId).AsQueryable().GridCommonSettings(grid, out indexresult).ToArray();
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)indexresult / grid.PageSize),
                    page = grid.PageIndex,
                    records = indexresult,
                    rows = (from host in rowdata
                            select new
                            {
                                id = host.BaggageMasterId,
                                host.Supplier,
                                host.FromCountry,
                                host.ToCountry,
                                host.ViaCountry,
                                host.ConnectingAirlineCode,
                                host.BaggageCode,
                                host.BaggageAllowance,
                                host.BaggagePrice,
                                host.Currency,
                                host.IsIncludedBaggage,
                                host.IsActive,
                                host.BrandedFareName,
                                host.Meal,
                                host.Seat,
                                host.OtherService
                            }).ToArray()
                });
            }
        }

        /// <summary>
        /// Fetches the origin destination list supplier location.
        /// </summary>
        /// <param name="searchtext">The searchtext.</param>
        /// <returns>JsonResult.</returns>
        public static JsonResult FetchOriginDestinationListSupplierLocation(string searchtext)
        {
            using (STPEntities context = new STPEntities())
            {
                // Procedure rows are reduced to their Result strings and materialized before the
                // context closes. The list becomes the JSON body, which is empty when nothing
                // matches.
                var CityName = context.Usp_CityName_SupplierLocation(searchtext, (short)CommonBL.GetLanguageId()).Select(s => s.Result).ToList();
                return new JsonResult(CityName.AsQueryable().ToList());
            }
        }
        /// <summary>
        /// Fetches the airline list supplier location.
        /// </summary>
        /// <param name="searchtext">The searchtext.</param>
        /// <returns>JsonResult.</returns>
        public static JsonResult FetchAirlineListSupplierLocation(string searchtext)
        {
            using (STPEntities context = new STPEntities())
            {
                // ToList materializes the procedure rows first, so the ToString projection runs in
                // memory instead of being translated to SQL.
                var airlinelist = context.Usp_Airline_SupplierLocation(searchtext, (short)CommonBL.GetLanguageId()).ToList().AsQueryable().Select(c => c.Result.ToString()).ToList();
                return new JsonResult(airlinelist.ToList());
            }
        }
        /// <summary>
        /// Fetches the City code.
        /// </summary>
        /// <param name="AirPort">The airport.</param>
        /// <returns>System.String.</returns>
        public static string FetchCityCode(string AirPort)
        {
            string city = "";
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // SingleOrDefault yields null for an unknown airport code. If several airports
                    // share the code it throws, and the catch turns that into a logged null as
                    // well, so callers cannot tell the two cases apart.
                    city = context.Air_Airport.Where(t => t.AirportCode == AirPort).Select(t => t.CityCode).SingleOrDefault();

                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in FetchCityCode AirPort " + AirPort, ex);
                return null;
            }
            return city;
        }
        /// <summary>
        /// Fetches the Country code.
        /// </summary>
        /// <param name="AirPort">The airport.</param>
        /// <returns>System.String.</returns>
		public static string FetchCountryCode(string AirPort)
		{
			string city = "";
			try
			{
				using (STPEntities context = new STPEntities())
				{
					// This is the same lookup as FetchCityCode, but it reads the CountryCode
					// column; the variable named city holds that country code.
					city = context.Air_Airport.Where(t => t.AirportCode == AirPort).Select(t => t.CountryCode).SingleOrDefault();
				}
			}
			catch (Exception ex)
			{
				ZentaVik.Log.Error("Error in FetchCountryCode AirPort " + AirPort, ex);
				return null;
			}
			return city;
		}

		/// <summary>
		/// Fetches the by suppler and branded fares.
		/// </summary>
		/// <param name="Supllier">The Supllier.</param>
		/// <param name="BrandedFaresName">The BrandedFaresName.</param>
		/// <returns>List&lt;BaggageMaster&gt;.</returns>
		/// <exception cref="System.Exception"></exception>
		public static List<BaggageMaster> FetchByBrandedFares(string Supllier, string BrandedFaresName, string formContry, string toCounntry, string viaCountry)
		{
			try
			{
				using (STPEntities context = new STPEntities())
				{
					// Unlike FetchBySupplierAndCountryCode, exact and wildcard route rows come
					// back together from one query, with no preference between them. ViaCountry
					// acts as a wildcard when it is null or empty; otherwise it must equal
					// viaCountry. Example: supplier S, fare F, from IN, to AE, via QA. S/F rows
					// with route IN/AE, null/null, IN/null or null/AE match if their via is empty
					// or QA, while a row with via OM is excluded.
					var data = context.BaggageMaster.Where(b => b.Supplier == Supllier && b.BrandedFareName == BrandedFaresName && b.IsActive == true && (string.IsNullOrEmpty(b.ViaCountry) || b.ViaCountry == viaCountry) && ((b.FromCountry == formContry && b.ToCountry == toCounntry) || (b.FromCountry == null && b.ToCountry == null) || (b.FromCountry == formContry && b.ToCountry == null) || (b.ToCountry == toCounntry && b.FromCountry == null))).ToList();
					// The result is always a list, empty when nothing matches, never null.
					if (data.Any())
					{
						return data;
					}
					else
						return new List<BaggageMaster>();
				}
			}
			catch (Exception ex)
			{
				// Only the supplier and fare name are logged, not the route or via values that
				// also shaped the query.
				ZentaVik.Log.Error("Error in FetchBy Supllier " + Supllier + " BrandedFareName " + BrandedFaresName, ex);
				throw;
			}
		}

		/// <summary>
		/// Fetches the bag Allowence By Branded Fares.
		/// </summary>
		/// <param name="Supllier">The Supllier.</param>
		/// <param name="BrandedFaresName">The BrandedFaresName.</param>
		/// <returns>List&lt;BaggageMaster&gt;.</returns>
		/// <exception cref="System.Exception"></exception>
		public static List<BaggageMaster> FetchByBagAllowenceByBrandedFares(string Supllier, string BrandedFaresName)
		{
			try
			{
				using (STPEntities context = new STPEntities())
				{
					// Only supplier and branded fare name are matched; the route and via columns
					// are ignored, so every active row for that fare is returned whatever its
					// countries.
					var data = context.BaggageMaster.Where(b => b.Supplier == Supllier && b.BrandedFareName == BrandedFaresName && b.IsActive == true).ToList();
					if (data.Any())
					{
						return data;
					}
					else
						return new List<BaggageMaster>();
				}
			}
			catch (Exception ex)
			{
				ZentaVik.Log.Error("Error in FetchBy Supllier " + Supllier + " BrandedFareName " + BrandedFaresName, ex);
				throw;
			}
		}
		/// <summary>
		/// Fetches the Baggage by Supllier.
		/// </summary>
		/// <param name="Supllier">The Supllier.</param>
		/// <returns>List&lt;BaggageMaster&gt;.</returns>
		/// <exception cref="System.Exception"></exception>
		public static List<BaggageMaster> FetchBaggageBySupplier(string Supllier)
		{
			try
			{
				using (STPEntities context = new STPEntities())
				{
					// Only active rows that carry a non-empty BrandedFareName are returned, so
					// route rows without a fare name are excluded.
					var data = context.BaggageMaster.Where(b => b.Supplier == Supllier && b.IsActive == true && !string.IsNullOrEmpty(b.BrandedFareName)).ToList();
					if (data.Any())
					{
						return data;
					}
					else
						return new List<BaggageMaster>();
				}
			}
			catch (Exception ex)
			{
				ZentaVik.Log.Error("Error in FetchBy Supllier " + Supllier, ex);
				throw;
			}
		}

		/// <summary>
		/// Adds the specified object baggage master.
		/// </summary>
		/// <param name="objBaggageMaster">The object baggage master.</param>
		/// <exception cref="System.Exception"></exception>
		public static void Add(BaggageMaster objBaggageMaster)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.BaggageMaster.Add(objBaggageMaster);
                    // The entity is tracked as Added and written by SaveChanges. On failure the
                    // exception is logged and rethrown, and nothing pending survives because the
                    // context is disposed.
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in Add BaggageMasterBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Edits the baggage master.
        /// </summary>
        /// <param name="objBaggageMst">The object baggage MST.</param>
        /// <exception cref="System.Exception"></exception>
        public static void EditBaggageMaster(BaggageMaster objBaggageMst)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // The current row is loaded through FetchById, which uses its own context, so
                    // this context does not track it. If the id matches no row, FetchById returns
                    // null, and the first assignment throws a NullReferenceException that is
                    // logged and rethrown.
                    var update = FetchById(objBaggageMst.BaggageMasterId);
                    // Only the listed columns are copied from the input; the key and any unlisted
                    // column keep their stored values.
                    update.Supplier = objBaggageMst.Supplier;
                    update.FromCountry = objBaggageMst.FromCountry;
                    update.ToCountry = objBaggageMst.ToCountry;
                    update.ViaCountry = objBaggageMst.ViaCountry;
                    update.ConnectingAirlineCode = objBaggageMst.ConnectingAirlineCode;
                    update.BaggageCode = objBaggageMst.BaggageCode;
                    update.BaggageAllowance = objBaggageMst.BaggageAllowance;
                    update.BaggagePrice = objBaggageMst.BaggagePrice;
                    update.Currency = objBaggageMst.Currency;
                    update.IsActive = objBaggageMst.IsActive;
                    update.FareType = objBaggageMst.FareType;
                    update.IsIncludedBaggage = objBaggageMst.IsIncludedBaggage;
                    update.BrandedFareName = objBaggageMst.BrandedFareName;
                    update.Meal = objBaggageMst.Meal;
                    update.Seat = objBaggageMst.Seat;
                    update.OtherService = objBaggageMst.OtherService;
                    // Update attaches the untracked entity and marks every property as modified,
                    // so SaveChanges writes all columns of the row, not just the changed ones.
                    context.BaggageMaster.Update(update);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error("Error in EditBaggageMaster BaggageMasterBL", ex);
                throw;
            }
        }

		/// <summary>
		/// Delete Baggage Master
		/// </summary>
		/// <param name="BaggageMasterId">The BaggageMasterId .</param>
		/// <exception cref="System.Exception"></exception>
		public static void Delete(int BaggageMasterId)
		{
			// Deleting an id that matches no row does nothing. There is no try/catch, so database
			// errors reach the caller unlogged.
			var objBaggageMaster = FetchById(BaggageMasterId);
			if (objBaggageMaster != null)
			{
				using (STPEntities context = new STPEntities())
				{
					// The row came from FetchById's own context, which is already disposed, so it
					// must be attached here before Remove can mark it deleted. SaveChanges then
					// issues the delete.
					context.BaggageMaster.Attach(objBaggageMaster);
					context.BaggageMaster.Remove(objBaggageMaster);
					context.SaveChanges();
				}
			}
		}

		/// <summary>
		/// check Baggage Master
		/// </summary>
		/// <param name="BaggageMasterId">The BaggageMasterId .</param>
		/// <exception cref="System.Exception"></exception>
		public static List<BaggageMaster> checkSupplier(int BaggageMasterId, string Supplier, string FromCountry, string ToCountry, string BaggageAllowance)
		{
			using (STPEntities context = new STPEntities())
			{
				// This returns other rows, excluding the given id, that have the same supplier,
				// origin, destination and allowance, so an empty list means the combination is
				// unique apart from that row. The active flag is not checked, so inactive rows
				// count as matches. An id that matches no row, such as one for a record not yet
				// saved, is compared against every row.
				return context.BaggageMaster.Where(c => c.BaggageMasterId != BaggageMasterId && c.FromCountry == FromCountry && c.ToCountry == ToCountry && c.BaggageAllowance == BaggageAllowance && c.Supplier == Supplier).ToList();
			}
		}

		/// <summary>
		/// Spgets the web service supplier wise location.
		/// </summary>
		/// <returns>List&lt;SpGetWebServiceSupplierWiseLocationResult&gt;.</returns>
		/// <exception cref="System.Exception"></exception>
		public static List<SpGetWebServiceSupplierWiseLocationResult> SpGetWebServiceSupplierWiseLocation()
		{
			try
			{
				using (STPEntities context = new STPEntities())
				{
					// Result blocks until the procedure finishes, so the context is not disposed
					// while the call is still running. A failure inside the task arrives wrapped
					// in an AggregateException, and that wrapper is what gets logged and rethrown.
					return context.Procedures.SpGetWebServiceSupplierWiseLocationAsync().Result;
				}
			}
			catch (Exception ex)
			{
				ZentaVik.Log.Error("Error in SpGetWebServiceSupplierWiseLocation BaggageMasterBL", ex);
				throw;
			}
		}
    }
}
