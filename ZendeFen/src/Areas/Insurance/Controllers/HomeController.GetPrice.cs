/*
 * Computes the displayed price of a chosen travel-insurance product and records the choice in the
 * session for later booking steps. GetPrice works out the active supplier, either from the search
 * request stored in the session or from configuration flags, and then runs supplier-specific
 * branches. Each branch looks up the quote among the session's search results, adds any chosen
 * extensions to the base price and fills an Ins_Selected_Product. The search request, the selected
 * product and the chosen quote are written back to the session before InsSearchBL.GetPrice is
 * called, because that call reads the search request from the session. The result is returned as a
 * string using the configured decimal format.
 */
#region NameSpaces
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR.Admin;
using VALDEDOR.Insurance;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Insurance;
using STPSessionHelper;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
#endregion
namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController : BaseController
    {
        #region API Actions
        /// <summary>
        /// Gets the price.
        /// </summary>
        /// <param name="selectedProduct">The selected product.</param>
        /// <param name="areaOfCover">The area of cover.</param>
        /// <param name="emergencyMedical">The emergency medical.</param>
        /// <param name="travelInconvenience">The travel inconvenience.</param>
        /// <param name="terrorism">The terrorism.</param>
        /// <param name="adventureSport">The adventure sport.</param>
        /// <param name="selectedAdventuresport">The selected adventuresport.</param>
        /// <param name="AgentFee">The agent fee.</param>
        /// <param name="Opration">The opration.</param>
        /// <param name="txtdata">The text data.</param>
        /// <param name="basePrice">The base price.</param>
        /// <param name="golfCover">The golf cover.</param>
        /// <param name="terrorismExtension">The terrorism extension.</param>
        /// <param name="hazardousSports">The hazardous sports.</param>
        /// <param name="winterSports">The winter sports.</param>
        /// <param name="rentalCarExcessExtension">The rental car excess extension.</param>
        /// <param name="excessWaiver">The excess waiver.</param>
        /// <param name="businessCover">The business cover.</param>
        /// <param name="Worldwide">The worldwide.</param>
        /// <param name="Covid19Cash">The covid19 cash.</param>
        /// <param name="Covid19Cashconsecutivestay">The covid19 cashconsecutivestay.</param>
        /// <param name="Regular">The regular.</param>
        /// <param name="Standard">The standard.</param>
        /// <param name="Policy">The policy.</param>
        /// <param name="Provider">The provider.</param>
        /// <param name="Covid19Protection">The covid19 protection.</param>
        /// <param name="Wintersportscover">The wintersportscover.</param>
        /// <param name="PersonalAccidentCover">The personal accident cover.</param>
        /// <param name="LiabilityTypeCover">The liability type cover.</param>
        /// <returns></returns>
        public string GetPrice(string selectedProduct, string areaOfCover, string emergencyMedical, string travelInconvenience, string terrorism, string adventureSport, string selectedAdventuresport,
            decimal AgentFee, string Opration, string txtdata, string basePrice, string golfCover, string terrorismExtension, string hazardousSports, string winterSports, string rentalCarExcessExtension,
            string excessWaiver, string businessCover, string Worldwide, string Covid19Cash, string Covid19Cashconsecutivestay, string Regular, string Standard, string Policy = null, string Provider = "", string Covid19Protection = "",
            string Wintersportscover = "", string PersonalAccidentCover = "", string LiabilityTypeCover = "", string winterSportsExtension = "", string covid19extension = "")
        {
            // Exactly one flag is normally set from the stored supplier name. With no stored
            // supplier, TuneProtect is tested on its own while the remaining suppliers form an
            // else-if chain, so at most TuneProtect plus the first other active supplier can both
            // be true.
            bool isAXA = false, isAIG = false, isISA = false, isIxdalinTakaful = false, isTuneProtect = false, isWIS = false, isGIG = false, isOriental = false, isQIC = false;
            // The search request saved by the earlier search step; later branches read Duration,
            // Destination, BookingType and VisaInsPlanCode from it and write selections back to
            // it.
            Ins_Search_RQ objSearch = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            // The stored supplier must match an En_InsuranceSupplier name exactly, because the
            // comparison is case-sensitive; an unknown name leaves every flag false.
            if (objSearch != null && !string.IsNullOrEmpty(objSearch.Supplier))
            {
                if (objSearch.Supplier == En_InsuranceSupplier.TuneProtect.ToString())
                {
                    isTuneProtect = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.AXA.ToString())
                {
                    isAXA = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.AIG.ToString())
                {
                    isAIG = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.ISA.ToString())
                {
                    isISA = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.IxdalinTakaful.ToString())
                {
                    isIxdalinTakaful = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.WIS.ToString())
                {
                    isWIS = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.GIG.ToString())
                {
                    isGIG = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.Oriental.ToString())
                {
                    isOriental = true;
                }
                else if (objSearch.Supplier == En_InsuranceSupplier.QIC.ToString())
                {
                    isQIC = true;
                }
            }
            else
            {
                // A configuration value counts as active only when it reads exactly "1".
                if (Convert.ToString(ObbeMex.Shared.Value("TuneProtect_IsActive")) == "1")
				{
                    isTuneProtect = true;
                }
                
                // This chain starts again after the TuneProtect test, so AXA is considered even
                // when TuneProtect is active; the order of the chain decides which single other
                // supplier wins.
                if (Convert.ToString(ObbeMex.Shared.Value("AXA_IsActive")) == "1")
                {
                    isAXA = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("AIG_IsActive")) == "1")
                {
                    isAIG = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("ISA_IsActive")) == "1")
                {
                    isISA = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("IxdalinTakaful_IsActive")) == "1")
                {
                    isIxdalinTakaful = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("WIS_IsActive")) == "1")
                {
                    isWIS = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("GIG_IsActive")) == "1")
                {
                    isGIG = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("Oriental_IsActive")) == "1")
                {
                    isOriental = true;
                }
                else if (Convert.ToString(ObbeMex.Shared.Value("QIC_IsActive")) == "1")
                {
                    isQIC = true;
                }
            }
            // Quotes from the last search, read from the session; every branch below picks its
            // selectedQuote from this list.
            List<Ins_Product_Quotation> InsProducts = SessionHelper.GetObjectFromJson<List<Ins_Product_Quotation>>(En_Session.SearchResult.ToString());
            // A blank quote is the starting value, so a supplier branch that finds no match leaves
            // this placeholder or null, depending on the lookup.
            Ins_Product_Quotation selectedQuote = new Ins_Product_Quotation();
            Ins_Selected_Product SelectedProduct = new Ins_Selected_Product();
            String PlanCode = "";
            // A .NET custom numeric format used for the returned string; an empty setting falls
            // back to "0.00", so 1234.5 is returned as "1234.50".
            var DecimalPrecision = ObbeMex.Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(DecimalPrecision))
            {
                DecimalPrecision = "0.00";
            }
            // TuneProtect and Oriental pass a plan code or a prefixed name in selectedProduct,
            // which is not an En_Ins_Product member, so they parse the product later. For all
            // other suppliers the parse ignores case and throws if the name matches no member.
            if (!isTuneProtect && !isOriental)
            {
                SelectedProduct.Product = (En_Ins_Product)Enum.Parse(typeof(En_Ins_Product), selectedProduct, true);
            }
            // When no provider is passed, each true flag overwrites Provider in turn, so the last
            // one in this order wins. AXA sets nothing here and Provider stays empty, so AXA never
            // enters the provider-keyed blocks below.
            if (string.IsNullOrEmpty(Provider))
            {
                if (isAIG)
                {
                    Provider = En_InsuranceSupplier.AIG.ToString();
                }
                if (isTuneProtect)
                {
                    Provider = En_InsuranceSupplier.TuneProtect.ToString();
                }
                if (isWIS)
                {
                    Provider = En_InsuranceSupplier.WIS.ToString();
                }
                if (isGIG)
                {
                    Provider = En_InsuranceSupplier.GIG.ToString();
                }
                if (isOriental)
                {
                    Provider = En_InsuranceSupplier.Oriental.ToString();
                }
                if (isISA)
                {
                    Provider = En_InsuranceSupplier.ISA.ToString();
                }
                if (isQIC)
                {
                    Provider = En_InsuranceSupplier.QIC.ToString();
                }
            }

            // AIG keeps add-ons as separate products in the same ProductGroup as the chosen plan.
            // The base product is chosen by name first, then replaced by the combined or single
            // add-on variant when terrorism or adventureSport is "true".
            if (Provider.ToUpper() == "AIG")
            {
                selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                // Both add-ons together map to one combined product; testing the pair first keeps
                // it from being caught by the single-add-on cases below.
                if (terrorism == "true" && adventureSport == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "terrorismwintersports" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                }
                else if (terrorism == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "terrorism" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                }
                else if (adventureSport == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "wintersports" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                }
                // The quote's OriginalBasePrice replaces the price from the client, and its
                // PlanCode is saved on the search request so the later price call sees it.
                if (selectedQuote != null)
                {
                    basePrice = selectedQuote.OriginalBasePrice.ToString();
                    PlanCode = selectedQuote.PlanCode;
                    objSearch.PlanCode = PlanCode;
                    SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objSearch);
                    SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
                }
                // AIG is always priced as worldwide with medical and inconvenience cover; area "1"
                // becomes Worldwide in the AXA/AIG area mapping that follows.
                areaOfCover = "1"; //worldwide
                emergencyMedical = "true";
                travelInconvenience = "true";

            }
            // AXA keeps the client's basePrice and only records the quote matched by exact product
            // name.
            if (isAXA)
            {
                selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
            }

            // AXA and AIG send area codes "0" to "3"; an empty or unknown code leaves AreaOfCover
            // at its default.
            if (isAXA || isAIG)
            {
                if (areaOfCover != "")
                {
                    if (areaOfCover == "0")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.WorldWide_Excluding_USACanada;
                    }
                    else if (areaOfCover == "1")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.Worldwide;
                    }
                    else if (areaOfCover == "3")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.MiddleEast_Europe_USACanada;
                    }
                    else if (areaOfCover == "2")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.Europe;
                    }
                }
            }
            else if (isIxdalinTakaful)
            {
                // IxdalinTakaful sends enum-style area names rather than numeric codes; an unknown
                // name leaves the area unset.
                if (areaOfCover != null)
                {
                    if (areaOfCover == "WorldWide_Excluding_USACanada")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.WorldWide_Excluding_USACanada;
                    }
                    else if (areaOfCover == "WorldWide_Including_USACanada")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.WorldWide_Including_USACanada;
                    }
                    else if (areaOfCover == "MiddleEast_Europe")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.MiddleEast_Europe;
                    }
                }
                // The product name must match exactly; the quote's BasePrice then replaces the
                // client's base price.
                selectedQuote = InsProducts.Where(x => (x.ProductName == (selectedProduct))).FirstOrDefault();
                basePrice = selectedQuote.BasePrice.ToString();
            }
            else if (isTuneProtect)
            {
                string extensionProduct;
                // For visa bookings, VisaInsPlanCode holds a comma-separated list of product
                // codes. The first search result whose ProductCode is in that list supplies the
                // plan code that replaces the client's selection, and the supplier is fixed to
                // TuneProtect.
                if (objSearch.BookingType != null && objSearch.BookingType == "Visa")
                {
                    var VisaInsPlanCodes = objSearch.VisaInsPlanCode.Split(',');
                    if (InsProducts.Any(b => VisaInsPlanCodes.Contains(b.ProductCode)))
                    {
                        var SelectedPlan = InsProducts.FirstOrDefault(b => VisaInsPlanCodes.Contains(b.ProductCode));
                        objSearch.Supplier = "TuneProtect";
                        if (SelectedPlan != null)
                        {
                            selectedProduct = SelectedPlan.PlanCode;
                        }
                    }
                }
                extensionProduct = string.Empty;
                // From here on selectedProduct is treated as a plan code rather than a product
                // name.
                PlanCode = selectedProduct;
                // This one code is rewritten with a space before matching; the lookup below
                // removes all spaces from both sides, so only codes that differ in characters
                // other than spaces fail to match.
                if (PlanCode == "AE2-API-OUTBOUND-SILVERPLUS")
                {
                    PlanCode = "AE2-API-OUTBOUND-SILVER PLUS";
                }
                selectedQuote = InsProducts.Where(x => x.PlanCode.Replace(" ", "") == PlanCode.Replace(" ", "")).FirstOrDefault();
                // Upsell quotes use their whole product name as the extension. Other quotes take
                // the first word after the first hyphen, so "Plan - Gold Cover" gives "Gold". A
                // name without a hyphen, or without a word after it, throws.
                if (selectedQuote.GroupName != null && selectedQuote.GroupName == "Upsell")
                {
                    extensionProduct = selectedQuote.ProductName;
                }
                else
                {
                    extensionProduct = selectedQuote.ProductName.Split('-')[1].Split(' ')[1];
                }
                // TuneProtect is always priced as worldwide cover, whatever areaOfCover says.
                SelectedProduct.AreaOfCover = En_Ins_AreaCovered.Worldwide;
                basePrice = selectedQuote.BasePrice.ToString();
                // Because extensionProduct was set to ProductName for upsell quotes, this
                // condition holds exactly when the quote is in the "Upsell" group. Those quotes
                // carry upsell codes and age limits instead of an En_Ins_Product.
                if (selectedQuote.GroupName != null && selectedQuote.GroupName == "Upsell" && selectedQuote.ProductName == extensionProduct)
                {
                    SelectedProduct.UpsellProduct = selectedQuote.ProductName;
                    SelectedProduct.UpsellPlanCode = selectedQuote.UpsellPlanCode;
                    SelectedProduct.Upsell = "Upsell";
                    SelectedProduct.MaxAge = selectedQuote.UpsellMaxage;
                    SelectedProduct.MinAge = selectedQuote.UpsellMinage;
                }
                else
                {
                    // The extracted word must name an En_Ins_Product member, ignoring case, or the
                    // parse throws.
                    SelectedProduct.Product = (En_Ins_Product)Enum.Parse(typeof(En_Ins_Product), extensionProduct, true);
                }
                // The supplier's amounts and codes are copied unchanged onto the selection for
                // later steps. Duration must be an integer string or Int32.Parse throws.
                SelectedProduct.Price = selectedQuote.BasePrice;
                SelectedProduct.PlanCode = selectedQuote.PlanCode;
				SelectedProduct.SSRFeeCode = selectedQuote.ProductCode;
				SelectedProduct.DurationId = Int32.Parse(selectedQuote.Duration);
				SelectedProduct.PassengerPremiumAmount = selectedQuote.AdultPrice;
				SelectedProduct.TuneProtect_TotalAmount = selectedQuote.TuneProtect_TotalAmount;
				SelectedProduct.TuneProtect_TotalPremiumAmount = selectedQuote.TuneProtect_TotalPremiumAmount;
				SelectedProduct.PlanOTAChargeType = selectedQuote.PlanOTAChargeType;
				SelectedProduct.CommissionAMT = selectedQuote.CommissionAMT;
                SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
            }
            else if (isGIG)
            {
                // The context is disposed when the block ends; the price row is read inside it.
                using (STPEntities oDbcontext = new STPEntities())
                {
                    // Without an area code the client's basePrice is used unchanged.
                    if (!string.IsNullOrEmpty(areaOfCover))
                    {
                        SelectedProduct.CoverCode = areaOfCover;
                        // Picks the first GIG price row whose inclusive FromDays–ToDays range
                        // contains the trip duration and whose product and area match. If no row
                        // matches, the client's basePrice is kept.
                        var objGIGProduct = oDbcontext.Ins_Product_PriceDetails.Where(c => (c.FromDays <= objSearch.Duration) && (c.ToDays >= objSearch.Duration) && c.ProductName == SelectedProduct.Product.ToString() && ((c.Area == areaOfCover)) && (c.Service_Provider == "GIG")).FirstOrDefault();
                        if (objGIGProduct != null)
                            basePrice = objGIGProduct.Amount.ToString();
                        // Adds 10 percent of the base price: 200 gives 20, and the stored base
                        // price becomes 220.
                        decimal VatRate = Convert.ToDecimal(Convert.ToDecimal(basePrice) * (Convert.ToDecimal(10) / Convert.ToDecimal(100)));
                        basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(VatRate));
                    }
                }
            }
            else if (isOriental)
            {
                // Oriental product keys look like "<trip type>_<product>", e.g. "SingleTrip_Gold"
                // gives trip type "SingleTrip" and product "Gold". A key without "_" gives the
                // same text for both parts.
                if (InsProducts != null && selectedProduct != null)
                {
                    string sProduct = selectedProduct.Split("_").FirstOrDefault();
                    selectedProduct = selectedProduct.Split("_").LastOrDefault();
                    selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                    if (selectedQuote != null)
                    {
                        // Only "SingleTrip" maps to the single-trip label; every other prefix is
                        // treated as the annual multi-trip label. The label must equal a benefit's
                        // BenifitName_Lang, or the lookup below returns null and the next line
                        // throws.
                        if (sProduct == "SingleTrip")
                        {
                            sProduct = "Single Trip";
                        }
                        else
                        {
                            sProduct = "Annual Multi Trip (92 days per trip)";
                        }
                        // Used as a direct multiplier on the annual extension amounts below, so
                        // the configured value is applied as a fraction, not a percentage.
                        decimal VatPercentage = Convert.ToDecimal(ObbeMex.Shared.Value("Oriental_VATPercentage"));
                        var CoverBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName_Lang == sProduct).FirstOrDefault();
                        // The base price, cover code and total amount all come from the benefit
                        // that matches the trip label. SrName must hold a decimal string for
                        // Oriental_TotalAmount.
                        basePrice = CoverBenifit.Benifit_Value.ToString();
                        string CoverCode = CoverBenifit.GroupName_Lang.ToString();
                        if (basePrice != null)
                        {
                            SelectedProduct.Product = (En_Ins_Product)Enum.Parse(typeof(En_Ins_Product), selectedProduct, true);
                            SelectedProduct.Price = Convert.ToDecimal(basePrice);
                            SelectedProduct.PlanCode = selectedQuote.PlanCode;
                            SelectedProduct.ProductCode = selectedQuote.ProductCode;
                            SelectedProduct.BasePrice = Convert.ToDecimal(basePrice);
                            SelectedProduct.Oriental_TotalAmount = Convert.ToDecimal(CoverBenifit.SrName.ToString());
                            SelectedProduct.CoverCode = CoverCode;
                        }
                        // Each extension below adds to the running basePrice string and records
                        // its flag and id, and only when its benefit exists on the quote. Single
                        // trips add the benefit's own Benifit_Value. Annual trips use the cover
                        // amounts worked out above instead.
                        if (winterSports == "true")
                        {
                            var WinterSportsBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName == "Winter_sports_cover").FirstOrDefault();
                            if (WinterSportsBenifit != null)
                            {
                                // For annual trips the running total grows by the cover's
                                // BasePrice, so 100 becomes 200 when this is the first extension
                                // added.
                                if (sProduct == "Annual Multi Trip (92 days per trip)")
                                {
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + SelectedProduct.BasePrice);
                                    SelectedProduct.Is_winterSports = true;
                                    SelectedProduct.winterSportsId = WinterSportsBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_Amount = SelectedProduct.Oriental_TotalAmount;
                                }
                                else
                                {
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(WinterSportsBenifit.Benifit_Value));
                                    SelectedProduct.Is_winterSports = true;
                                    SelectedProduct.winterSportsId = WinterSportsBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_Amount = Convert.ToDecimal(WinterSportsBenifit.SrName.ToString());
                                }
                            }
                        }
                        if (terrorismExtension == "true")
                        {
                            var TerrorismExtensionBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName == "Terrorism_Extension").FirstOrDefault();
                            if (TerrorismExtensionBenifit != null)
                            {
                                // Annual trips charge a quarter of Oriental_TotalAmount, rounded
                                // to two places away from zero, plus that amount times
                                // VatPercentage. With 101.30 and 0.05: 25.325 rounds to 25.33, tax
                                // is 1.2665, and 26.5965 is added.
                                if (sProduct == "Annual Multi Trip (92 days per trip)")
                                {
                                    var Terroriumamount = SelectedProduct.Oriental_TotalAmount * Convert.ToDecimal(0.25);
                                    Terroriumamount = Math.Round(Terroriumamount, 2, MidpointRounding.AwayFromZero);
                                    decimal Taxrate = (Terroriumamount) * VatPercentage;
                                    decimal Totaltamountwithtax = Terroriumamount + Taxrate;

                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(Totaltamountwithtax));
                                    SelectedProduct.Is_TerrorismExtension = true;
                                    SelectedProduct.TerrorismExtensionId = TerrorismExtensionBenifit.GroupName_Lang;
                                    // Oriental_amount (lower-case a) is a separate member from
                                    // Oriental_Amount set by the winter-sports and rental-car
                                    // blocks.
                                    SelectedProduct.Oriental_amount = Convert.ToDecimal(Terroriumamount);
                                }
                                else
                                {
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(TerrorismExtensionBenifit.Benifit_Value));
                                    SelectedProduct.Is_TerrorismExtension = true;
                                    SelectedProduct.TerrorismExtensionId = TerrorismExtensionBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_amount = Convert.ToDecimal(TerrorismExtensionBenifit.SrName.ToString());
                                }
                            }
                        }
                        if (rentalCarExcessExtension == "true")
                        {
                            var RentalCarExcessExtensionBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName == "Rental_Car_Excess_Extension").FirstOrDefault();
                            if (RentalCarExcessExtensionBenifit != null)
                            {
                                // Same as winter sports: annual trips add the cover BasePrice
                                // again and reuse Oriental_TotalAmount as the extension amount.
                                if (sProduct == "Annual Multi Trip (92 days per trip)")
                                {
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + SelectedProduct.BasePrice);
                                    SelectedProduct.Is_rentalCarExcessExtension = true;
                                    SelectedProduct.rentalCarExcessExtensionId = RentalCarExcessExtensionBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_Amount = SelectedProduct.Oriental_TotalAmount;
                                }
                                else
                                {
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(RentalCarExcessExtensionBenifit.Benifit_Value));
                                    SelectedProduct.Is_rentalCarExcessExtension = true;
                                    SelectedProduct.rentalCarExcessExtensionId = RentalCarExcessExtensionBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_Amount = Convert.ToDecimal(RentalCarExcessExtensionBenifit.SrName.ToString());
                                }
                            }
                        }
                        if (golfCover == "true")
                        {
                            var GolfCoverExtensionBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName == "Golf_Cover_Extension").FirstOrDefault();
                            if (GolfCoverExtensionBenifit != null)
                            {
                                // Same quarter-plus-tax formula as the terrorism extension, based
                                // on Oriental_TotalAmount.
                                if (sProduct == "Annual Multi Trip (92 days per trip)")
                                {
                                    var Golfamount = SelectedProduct.Oriental_TotalAmount * Convert.ToDecimal(0.25);
                                    Golfamount = Math.Round(Golfamount, 2, MidpointRounding.AwayFromZero);
                                    decimal Taxrate = (Golfamount) * VatPercentage;
                                    decimal Totaltamountwithtax = Golfamount + Taxrate;
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(Totaltamountwithtax));
                                    SelectedProduct.Is_GulfCover = true;
                                    SelectedProduct.GulfCoverId = GolfCoverExtensionBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_amount = Convert.ToDecimal(Golfamount);
                                }
                                else
                                {
                                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(GolfCoverExtensionBenifit.Benifit_Value));
                                    SelectedProduct.Is_GulfCover = true;
                                    SelectedProduct.GulfCoverId = GolfCoverExtensionBenifit.GroupName_Lang;
                                    SelectedProduct.Oriental_amount = Convert.ToDecimal(GolfCoverExtensionBenifit.SrName.ToString());
                                }
                            }
                        }
                        // Only the chosen base quote is stored in the session; the extensions are
                        // carried on SelectedProduct.
                        SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
                    }
                }
            }
            else if (isISA)
            {
                // ISA takes the client's basePrice and only stores the matching quote, which may
                // be null. Its IDs and duration are copied after pricing.
                if (InsProducts != null)
                {
                    selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                }
                SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
            }
            else if (isQIC)
            {
                if (InsProducts != null && selectedProduct != null)
                {
                    // Only the part after the last "_" is used as the product name, so
                    // "Annual_Gold" becomes "Gold".
                    selectedProduct = selectedProduct.Split("_").LastOrDefault();
                    selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                    if(selectedQuote !=null)
                    {
                        // The first benefit named as either extension supplies a default
                        // CoverCode. An extension the user actually selects overwrites it below,
                        // and the Covid extension wins when both are selected.
                        List<string> benefitNames = new List<string> { "Covid 19 extension", "Winter Sports Extension" };
                        var Qicboth = selectedQuote.BenifitDetails.Where(c => benefitNames.Contains(c.BenifitName_Lang)).FirstOrDefault();
                        if (Qicboth != null)
                        {
                            var QicProductcode = Qicboth.GroupName_Lang.ToString();
                            SelectedProduct.CoverCode = QicProductcode;
                        }
                        // The quote's BasePrice replaces the client's base price before any
                        // extension is added.
                        basePrice = selectedQuote.BasePrice.ToString();
                        if (basePrice != null)
                        {
                            SelectedProduct.Product = (En_Ins_Product)Enum.Parse(typeof(En_Ins_Product), selectedProduct, true);
                            SelectedProduct.Price = Convert.ToDecimal(basePrice);
                            SelectedProduct.PlanCode = selectedQuote.PlanCode;
                            SelectedProduct.ProductCode = selectedQuote.ProductCode;
                        }
                        // Extension prices are added to the running total: base 300 plus a 45
                        // winter extension gives "345". If the benefit is missing, the
                        // winter-sports flag and id are cleared.
                        if (winterSportsExtension == "true" && InsProducts[0].BenifitDetails!=null)
                        {
                            var QicWSBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName == "Winter Sports Extension").FirstOrDefault();
                            if (QicWSBenifit != null && QicWSBenifit.BenifitName == "Winter Sports Extension")
                            {
                                basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(QicWSBenifit.Benifit_Value));
                                SelectedProduct.Is_winterSports = true;
                                SelectedProduct.winterSportsId = QicWSBenifit.GroupName_Lang;
                                SelectedProduct.CoverCode = QicWSBenifit.GroupName_Lang;
                            }
                            else
                            {
                                SelectedProduct.Is_winterSports = false;
                                SelectedProduct.winterSportsId = null;
                            }
                        }
                        if (covid19extension == "true" && InsProducts[0].BenifitDetails!=null)
                        {
                            var QicCovidBenifit = selectedQuote.BenifitDetails.Where(c => c.BenifitName == "Covid 19 extension").FirstOrDefault();
                            if (QicCovidBenifit != null && QicCovidBenifit.BenifitName == "Covid 19 extension")
                            {
                                basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + Convert.ToDecimal(QicCovidBenifit.Benifit_Value));
                                SelectedProduct.Is_Covidextention = true;
                                SelectedProduct.covidextentionId = QicCovidBenifit.GroupName_Lang;
                                SelectedProduct.CoverCode = QicCovidBenifit.GroupName_Lang;
                            }
                            else
                            {
                                SelectedProduct.Is_Covid19Protection = false;
                                SelectedProduct.Is_Covid19Protection = null;
                            }
                        }
                        SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
                    }
                   
                }
            }
            else
            {
                // All other suppliers send numeric area ids, and only these four are mapped. Any
                // other id, or an empty one, leaves AreaOfCover unset.
                if (areaOfCover != "")
                {
                    if (areaOfCover == "162")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.MiddleEast;
                    }
                    else if (areaOfCover == "393")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.Worldwide;
                    }
                    else if (areaOfCover == "264")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.MiddleEast_Europe_USACanada;

                    }
                    else if (areaOfCover == "265")
                    {
                        SelectedProduct.AreaOfCover = En_Ins_AreaCovered.MiddleEast_Europe_Excluding_USACanada;
                    }
                }
            }

            // WIS add-ons are separate products grouped under the chosen product. Each selected
            // add-on replaces selectedQuote with its own product and adds that BasePrice, so base
            // 100 with golf 15 and winter 20 gives "135" and then "155". An add-on product that is
            // missing makes the addition throw.
            if (Provider.ToUpper() == "WIS")
            {
                selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                if (golfCover == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "golf cover" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + selectedQuote.BasePrice);
                    SelectedProduct.Is_GulfCover = true;
                    SelectedProduct.GulfCoverId = selectedQuote.ProductCode;
                }
                if (terrorismExtension == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "terrorism extension" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + selectedQuote.BasePrice);
                    SelectedProduct.Is_TerrorismExtension = true;
                    SelectedProduct.TerrorismExtensionId = selectedQuote.ProductCode;
                }
                if (hazardousSports == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "hazardous sports" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + selectedQuote.BasePrice);
                    SelectedProduct.Is_hazardousSports = true;
                    SelectedProduct.hazardousSportsId = selectedQuote.ProductCode;
                }
                if (winterSports == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "winter sports" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + selectedQuote.BasePrice);
                    SelectedProduct.Is_winterSports = true;
                    SelectedProduct.winterSportsId = selectedQuote.ProductCode;
                }
                if (excessWaiver == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "excess waiver" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + selectedQuote.BasePrice);
                    SelectedProduct.Is_excessWaiver = true;
                    SelectedProduct.excessWaiverId = selectedQuote.ProductCode;
                }
                if (businessCover == "true")
                {
                    selectedQuote = InsProducts.Where(p => (p.ProductName.ToLower() == "business cover" && p.ProductGroup.ToLower() == selectedProduct.ToLower())).FirstOrDefault();
                    basePrice = Convert.ToString(Convert.ToDecimal(basePrice) + selectedQuote.BasePrice);
                    SelectedProduct.Is_businessCover = true;
                    SelectedProduct.businessCoverId = selectedQuote.ProductCode;
                }
                // selectedQuote is now the last add-on matched, or the base product when no add-on
                // was chosen, so its PlanCode is the one saved.
                if (selectedQuote != null)
                {
                    PlanCode = selectedQuote.PlanCode;
                    objSearch.PlanCode = PlanCode;
                    SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objSearch);
                    SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
                }
            }

            // Runs after the GIG database pricing above and replaces the stored quote with the one
            // matched by exact product name. GIG covers, product code, duration and price are
            // copied onto the selection, and Duration must parse as an integer.
            if (Provider.ToUpper() == "GIG")
            {
                selectedQuote = InsProducts.Where(p => p.ProductName == selectedProduct).FirstOrDefault();
                SessionHelper.SetObjectAsJson(En_Session.InsProduct.ToString(), selectedQuote);
                SelectedProduct.GIG_Covers = selectedQuote.GIG_Covers;
                SelectedProduct.ProductCode = selectedQuote.ProductCode;
                SelectedProduct.DurationId = Int32.Parse(selectedQuote.Duration);
                SelectedProduct.GIG_Price = selectedQuote.BasePrice;
                // This product name always gets emergency medical cover, overriding the client's
                // flag.
                if (selectedQuote.ProductName == En_Ins_Product.TuneProtect_Essential.ToString())
                {
                    emergencyMedical = "true";
                }
                // Two-letter country codes; a destination in this list marks the trip as inbound.
                string[] inboundCountryCodes = { "AE", "BH", "QA", "OM" };
                if (inboundCountryCodes.Contains(objSearch.Destination))
                {
                    SelectedProduct.Is_InboundTravel = true;
                }
            }
            // For QIC only a destination of "QA" counts as inbound.
            if (Provider.ToUpper() == "QIC")
            {
                string[] inboundCountryCodes = { "QA" };
                if (inboundCountryCodes.Contains(objSearch.Destination))
                {
                    SelectedProduct.Is_InboundTravel = true;
                }
            }
            // TuneProtect skips these flags entirely. For everyone else an empty string means "not
            // chosen" and becomes null. Other text goes through Convert.ToBoolean: "true" and
            // "false" in any case are accepted, a null string gives false, and anything else
            // throws FormatException.
            if (!isTuneProtect)
            {
                if (emergencyMedical == "")
                {
                    SelectedProduct.Is_EmergencyMedicalType = null;
                }
                else
                {
                    SelectedProduct.Is_EmergencyMedicalType = Convert.ToBoolean(emergencyMedical);
                }

                if (travelInconvenience == "")
                {
                    SelectedProduct.Is_TravelInconvenienceType = null;
                }
                else
                {
                    SelectedProduct.Is_TravelInconvenienceType = Convert.ToBoolean(travelInconvenience);
                }
                if (terrorism == "")
                {
                    SelectedProduct.Is_TerrorismCoverages = null;
                }
                else
                {
                    SelectedProduct.Is_TerrorismCoverages = Convert.ToBoolean(terrorism);
                }
                if (Covid19Protection == "")
                {
                    SelectedProduct.Is_Covid19Protection = null;
                }
                else
                {
                    SelectedProduct.Is_Covid19Protection = Convert.ToBoolean(Covid19Protection);
                }
                if (PersonalAccidentCover == "")
                {
                    SelectedProduct.Is_PersonalAccident = null;
                }
                else
                {
                    SelectedProduct.Is_PersonalAccident = Convert.ToBoolean(PersonalAccidentCover);
                }
                if (LiabilityTypeCover == "")
                {
                    SelectedProduct.Is_LiabilityType = null;
                }
                else
                {
                    SelectedProduct.Is_LiabilityType = Convert.ToBoolean(LiabilityTypeCover);
                }
                // Adventure sport needs selectedAdventuresport as an integer id when the flag is
                // present; a null id converts to 0.
                if (adventureSport == "")
                {
                    SelectedProduct.Is_AdventureSportExtension = null;
                    SelectedProduct.AdventureValue = 0;
                }
                else
                {
                    SelectedProduct.Is_AdventureSportExtension = Convert.ToBoolean(adventureSport);
                    SelectedProduct.AdventureValue = Convert.ToInt32(selectedAdventuresport);
                }
                // Any non-empty Policy clears both flags first, so "In" or "Out" sets exactly one
                // and any other value leaves both false.
                if (!string.IsNullOrEmpty(Policy))
                {
                    objSearch.Is_InPolicy = objSearch.Is_OutPolicy = false;
                    if (Policy == "In")
                    {
                        objSearch.Is_InPolicy = true;
                    }
                    if (Policy == "Out")
                    {
                        objSearch.Is_OutPolicy = true;
                    }
                }
            }
            // The search request must be saved with the selection before pricing, because
            // InsSearchBL.GetPrice is given the copy read back from the session.
            objSearch.SelectedProduct = SelectedProduct;
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objSearch);
            var price = 0.0m;
            // A fresh quote carries the final base price and plan code into the pricing call.
            // ProductName comes from selectedQuote, so every path must have matched a quote by
            // this point.
            Ins_Product_Quotation priceQuote = new Ins_Product_Quotation(selectedProduct);
            priceQuote.BasePrice = Convert.ToDecimal(basePrice);
            priceQuote.OriginalBasePrice = Convert.ToDecimal(basePrice);
            priceQuote.PlanCode = PlanCode;
            priceQuote.ProductName = selectedQuote.ProductName;
            // Only TuneProtect visa bookings pass the product code to pricing.
            if (isTuneProtect && objSearch.BookingType != null && objSearch.BookingType == "Visa")
            {
                priceQuote.ProductCode = selectedQuote.ProductCode;
            }
            // A null operation is passed as an empty string.
            if (Opration == null)
            {
                Opration = "";
            }
            price = InsSearchBL.GetPrice(SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()), priceQuote, AgentFee, Opration, true);
            // The request is read back from the session, so the fields set below go onto that
            // stored copy.
            objSearch = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
            priceQuote.Price = price;
            // Looks up the display name for the chosen adventure-sport key; an unknown or null key
            // gives null.
            SelectedProduct.AdventureName = priceQuote.AdventureSport.Where(c => c.Key == selectedAdventuresport).Select(c => c.Value).FirstOrDefault();
            // Only one product is priced here, so the minimum and maximum are both that price and
            // their descriptions are cleared.
            objSearch.minprice = price;
            objSearch.minpricedescription = "";
            objSearch.maxprice = price;
            objSearch.maxpricedescription = "";
            if (isISA)
            {
                // For these ISA product names the price quote takes the quote's own name. Other
                // names are already the same, since priceQuote.ProductName was copied from
                // selectedQuote above.
                string[] isaProductNames = { "Covid19Cash", "Covid19Cashconsecutivestay", "Standard", "StandardFamily", "Regular", "Covid19Essential", "Covid19UAEInbound" };
                if (isaProductNames.Contains(selectedQuote.ProductName))
                {
                    priceQuote.ProductName = selectedQuote.ProductName;
                }
                // Copies the area, period and product ids, and the duration, from every search
                // result whose name matches onto the search request.
                for (int i = 0; i < InsProducts.Count; i++)
                {
                    if (priceQuote.ProductName == InsProducts[i].ProductName)
                    {
                        objSearch.CoverageAreasId = InsProducts[i].CoverageAreasId;
                        objSearch.PeriodTypeId = InsProducts[i].PeriodTypeId;
                        objSearch.PeriodValueId = InsProducts[i].PeriodValueId;
                        objSearch.Product_Id = InsProducts[i].Product_Id;
                        objSearch.SelectedProduct.DurationId = InsProducts[i].DurationId;
                        objSearch.Duration = InsProducts[i].DurationId;
                        // Each pass takes the first area value of one search result and finds an
                        // area of the matched product whose value contains it. Each pass
                        // overwrites CoverageAreaValue, so only the last search result's match, or
                        // null, remains.
                        foreach (var item in InsProducts)
                        {
                            var areavalue = item.AreaOfCover.ToDictionary(c => c.Key).Values.FirstOrDefault().Value;
                            string CoveageareaValue = InsProducts[i].AreaOfCover.Where(d => d.Value.Contains(areavalue)).Select(d => d.Value).FirstOrDefault();
                            objSearch.CoverageAreaValue = CoveageareaValue;
                        }
                    }
                }
                // The stored ISA quote takes the duration and final prices, so later steps that
                // read the quote see the same amounts.
                selectedQuote.DurationId = objSearch.SelectedProduct.DurationId;
                selectedQuote.Duration = objSearch.SelectedProduct.DurationId.ToString();
                selectedQuote.Price = price;
                selectedQuote.BasePrice = Convert.ToDecimal(basePrice);
                selectedQuote.OriginalBasePrice = Convert.ToDecimal(basePrice);
            }
            // A null value is replaced so the session always receives a string under "amount".
            if (txtdata == null)
            {
                txtdata = "";
            }
            SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objSearch);
            HttpContext.Session.SetString("amount", txtdata);
            price = Convert.ToDecimal(price);
            // Formatted with the configured pattern; with "0.00", a price of 99.5 is returned as
            // "99.50".
            return price.ToString(DecimalPrecision);
        }
        #endregion
    }
}
