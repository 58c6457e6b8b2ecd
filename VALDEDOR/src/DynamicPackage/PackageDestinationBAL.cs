/*
 * Reads destination rows for dropdowns and lookups, creating a new STPEntities context on each
 * call and disposing it before returning. One method filters destinations by the current language
 * id from CommonBL. The other two start from visible packages marked for B2B or Both and resolve
 * each package's location ids to destination rows. Every method catches all exceptions and returns
 * null, so callers must check for null as well as for an empty list.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.DynamicPackage
{
    public static class PackageDestinationBAL
    {
        /// <summary>
        /// To Fetch All Destination For Dropdownlist For X Language
        /// </summary>
        /// <returns></returns>
        public static List<Cms_Destination> FetchAllDestinationByLanguageId()
        {
            try
            {
                int LanguageId = CommonBL.GetLanguageId();
                using (var ctx = new STPEntities())
                {
                    // Only destinations whose LanguageId matches the current language are
                    // returned, in whatever order the database gives.
                    return ctx.Cms_Destination.Where(x => x.LanguageId == LanguageId).ToList();
                }
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// CN_C5 - FOR FETCHING B2B AVAILABLE DESTINATION FOR REGISTERED USER 
        /// </summary>
        /// <returns></returns>
        public static List<SelectListItem> FetchB2BDestination()
        {
            try
            {
                int LanguageId = CommonBL.GetLanguageId();
                using (var ctx = new STPEntities())
                {
                    // A package counts only when it is visible and PackageFor is exactly "B2B" or
                    // "Both"; any other PackageFor value excludes it.
                    var b2bpackages = ctx.Cms_Package.Where(
                     x => x.Visible
                     && (x.PackageFor == "B2B" || x.PackageFor == "Both")
                     );
                    // Each package's DepartureLocationID, not its DestinationId, is matched
                    // against destination ids, so the list holds departure points. ToList brings
                    // the rows into memory before Distinct runs. Distinct then compares the loaded
                    // objects to remove repeats where several packages share a departure, and the
                    // result is sorted by Title.
                    var Destinations = b2bpackages
                        .SelectMany(package => ctx.Cms_Destination
                        .Where(dest => package.DepartureLocationID == dest.DestinationId)).ToList()
                        .Distinct().OrderBy(d => d.Title);
                    // Value holds the id as a string (42 becomes "42") and Text shows the title.
                    return Destinations.Select(d => new SelectListItem { Value = d.DestinationId.ToString(), Text = d.Title }).ToList();
                }
            }
            catch
            {
                return null;
            }
            
        }
        public static List<Cms_Destination> FetchB2BDestinationByDeparture(int DepartureLocation)
        {
            try
            {
                int LanguageId = CommonBL.GetLanguageId();
                using (var ctx = new STPEntities())
                {
                    var b2bpackages = ctx.Cms_Package.Where(
                     x => x.Visible
                     && (x.PackageFor == "B2B" || x.PackageFor == "Both")
                     && x.DepartureLocationID == DepartureLocation
                     );
                    // Here the package's DestinationId is matched instead, which gives the places
                    // reached from the given departure. Packages that share a destination collapse
                    // into one row.
                    var Destinations = b2bpackages
                        .SelectMany(package => ctx.Cms_Destination
                        .Where(dest => package.DestinationId == dest.DestinationId)).ToList()
                        .Distinct().OrderBy(d => d.Title).ToList();
                    return Destinations;
                }
            }
            catch
            {
                return null;
            }

        }
    }
}
