/*
 * Builds the add/edit form for a supplier-wise location rule. The active supplier lists for four
 * service types are put in ViewBag first, so both branches get them. When SrNo is 0 the partial
 * view gets an empty model. Otherwise the saved record is fetched and copied into a fresh model,
 * and its selected country and airport values are passed through ViewBag. Stored origin,
 * destination and airline codes are then replaced by display names before the same partial is
 * rendered.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using System.ComponentModel.Design;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        /// <summary>
        /// SrNo 0 selects the add path; any other value is treated as the key of an existing record
        /// to edit.
        /// </summary>
        public ActionResult ManageSupplierLocation(int SrNo)
        {
            // The four supplier lists are loaded before branching because the form needs them
            // whether adding or editing.
            ViewBag.FlightSupplier = ConfigSettingBL.GetActiveSupplier("Flight");
            ViewBag.HotelSupplier = ConfigSettingBL.GetActiveSupplier("Hotel");
            ViewBag.InsuranceSupplier = ConfigSettingBL.GetActiveSupplier("Insurance");
            ViewBag.MeetGreetSupplier = ConfigSettingBL.GetActiveSupplier("MeetGreet");
            SupplierWiseLocationDetail supplierWiseLocationDetail = new SupplierWiseLocationDetail();
            if (SrNo == 0)
            {
                // The add path returns a model with default field values and sets no selection
                // keys in ViewBag.
                return PartialView("SupplierWiseLocation/_AddUpdateSupplierLocation", supplierWiseLocationDetail);
            }
            else
            {
                SupplierWiseLocationDetail location = new SupplierWiseLocationDetail();
                // The fetched record is the source for every value shown on the edit path,
                // including the raw codes converted below.
                location = SupplierLocationBL.FetchById(SrNo);
                ViewBag.SrNo = location.SrNo;
                // Fields are copied one by one, so a property of the record that is not listed
                // here does not reach the form.
                supplierWiseLocationDetail.SrNo = location.SrNo;
                supplierWiseLocationDetail.ServiceType = location.ServiceType;
                supplierWiseLocationDetail.Supplier = location.Supplier;
                supplierWiseLocationDetail.Airline = location.Airline;
                supplierWiseLocationDetail.Origin = location.Origin;
                supplierWiseLocationDetail.Destination = location.Destination;
                supplierWiseLocationDetail.Origin_City = location.Origin_City;
                supplierWiseLocationDetail.Destination_City = location.Destination_City;
                supplierWiseLocationDetail.AppliedTo_Type = location.AppliedTo_Type;
                supplierWiseLocationDetail.IsAllow = location.IsAllow;
                supplierWiseLocationDetail.IsActive = location.IsActive;
                // Each selection key is set only when its value is non-null, so the view gets no
                // entry for a missing selection.
                if (location.OriginCountryCode != null)
                {
                    ViewBag.SelectedOriginCountryValues = location.OriginCountryCode;
                }
                if (location.OriginAirport != null)
                {
                    ViewBag.SelectedOriginAirportValues = location.OriginAirport;
                }
                if (location.DestinationCountryCode != null)
                {
                    ViewBag.SelectedDestinationCountryValues = location.DestinationCountryCode;
                }
                if (location.DestinationAirport != null)
                {
                    ViewBag.SelectedDestinationAirportValues = location.DestinationAirport;
                }
                // The code's length picks the lookup. A three-character value goes to
                // FetchLocationForUpdate, a two-character value such as "IN" goes to the country
                // lookup, and any other length keeps the raw value.
                if (supplierWiseLocationDetail.Origin != null)
                {
                    string Origin = "";
                    string OriginCity = "";
                    if (supplierWiseLocationDetail.Origin.Length == 3)
                    {
                        Origin = SupplierLocationBL.FetchLocationForUpdate(supplierWiseLocationDetail.Origin);
                        supplierWiseLocationDetail.Origin = Origin;
                        // Origin_City is converted by whichever lookup Origin's length chose, not
                        // by its own length.
                        OriginCity = SupplierLocationBL.FetchLocationForUpdate(supplierWiseLocationDetail.Origin_City);
                        supplierWiseLocationDetail.Origin_City = OriginCity;
                    }
                    else if (supplierWiseLocationDetail.Origin.Length == 2)
                    {
                        Origin = VALDEDOR.Air.AirportBL.fatchcountrybyCode(supplierWiseLocationDetail.Origin);
                        supplierWiseLocationDetail.Origin = Origin;
                        OriginCity = VALDEDOR.Air.AirportBL.fatchcountrybyCode(supplierWiseLocationDetail.Origin_City);
                        supplierWiseLocationDetail.Origin_City = OriginCity;
                    }
                }
                //Fetch and Update Name from location code for destination
                if (supplierWiseLocationDetail.Destination != null)
                {
                    string Destination = "";
                    string DestinationCity = "";
                    // Destination uses the same length rule as Origin, and Destination_City again
                    // follows Destination's length.
                    if (supplierWiseLocationDetail.Destination.Length == 3)
                    {
                        Destination = SupplierLocationBL.FetchLocationForUpdate(supplierWiseLocationDetail.Destination);
                        supplierWiseLocationDetail.Destination = Destination;
                        DestinationCity = SupplierLocationBL.FetchLocationForUpdate(supplierWiseLocationDetail.Destination_City);
                        supplierWiseLocationDetail.Destination_City = DestinationCity;
                    }
                    else if (supplierWiseLocationDetail.Destination.Length == 2)
                    {
                        Destination = VALDEDOR.Air.AirportBL.fatchcountrybyCode(supplierWiseLocationDetail.Destination);
                        supplierWiseLocationDetail.Destination = Destination;
                        DestinationCity = VALDEDOR.Air.AirportBL.fatchcountrybyCode(supplierWiseLocationDetail.Destination_City);
                        supplierWiseLocationDetail.Destination_City = DestinationCity;
                    }
                }
                //Fetch and Update Name from location code for Airline 
                if (supplierWiseLocationDetail.Airline != null)
                {
                    string Airline = supplierWiseLocationDetail.Airline.ToString();
                    // Only a two-character airline code is replaced by the AirlineName of the
                    // fetched airline. Longer or shorter values are shown as stored.
                    if (Airline.Length == 2)
                    {
                        Air_Airlines airlines = SupplierLocationBL.FetchAirlineName(supplierWiseLocationDetail.Airline.ToString());
                        string name = airlines.AirlineName.ToString();
                        supplierWiseLocationDetail.Airline = name;
                    }
                }
                //For AppliedTo
                if (supplierWiseLocationDetail.AppliedTo_Type == En_Search_RQ_Type.META.ToString())
                {
                    supplierWiseLocationDetail.AppliedTo_Type = "META";
                }
                else if (supplierWiseLocationDetail.AppliedTo_Type == En_Search_RQ_Type.MOAP.ToString())
                {
                    supplierWiseLocationDetail.AppliedTo_Type = "MOAP";
                }
                // The applied-to list is copied from the fetched record onto both the model and
                // ViewBag, so the view can read it from either.
                supplierWiseLocationDetail.AppliedTo_List = location.AppliedTo_List;
                ViewBag.AppliedTo_List = location.AppliedTo_List;
                // The edit path renders the same partial as the add path, now holding display
                // names in place of codes.
                return PartialView("SupplierWiseLocation/_AddUpdateSupplierLocation", supplierWiseLocationDetail);
            }
        }
    }
}
