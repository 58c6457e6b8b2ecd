/*
 * Prices a selected offer with the Babylon supplier and writes the priced details back onto the
 * same AirResult. It builds an IATA_OfferPriceRQ XML string from the AirResult's passengers, offer
 * ID, shopping response ID, owner code and offer items, then posts it through
 * PostMethodGetResponse. It reads the IATA_OfferPriceRS reply for the hold-PNR flag, the repriced
 * offer ID, per-flight baggage text, and per-passenger-type prices with summed totals, then stores
 * the AirResult in session. An Error/DescText in the reply, or any exception while reading it, is
 * rethrown as an exception whose message comes from ErrorHandling.CustomErrorMessage.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using static ObbeMex.Air.Babylon.Babylon_Common;
#endregion

namespace ObbeMex.Air.Babylon
{
    public class Babylon_OfferPrice
    {
        /// <summary>
        /// Mutates and returns the AirResult it is given. Babylon_ListPax and
        /// Babylon_ListOfferItemID must be non-null, since both are enumerated while the request is
        /// built. Price, baggage and session updates only happen when the reply carries
        /// PricedOffer/OfferID and both DataLists lists; otherwise only the hold flag may change.
        /// </summary>
        public static AirResult BabylonOfferPrice(AirResult objAirResult)
        {
            #region Intializing variables
            string strServiceName = "AirOfferPrice";
            // Both configuration values fall back to an empty string, which then yields empty
            // RefVersionNumber and Name elements.
            string strRefVersionNumber = Shared.Value<string>("Babylon_RefVersionNumber", "");
            string strName = Shared.Value<string>("Babylon_Name", "");
            string strReq;
            #endregion

            #region OBVATORequest
            try
            {
                strReq = "<IATA_OfferPriceRQ>";
                strReq += "<MessageDoc>";
                strReq += "<RefVersionNumber>" + strRefVersionNumber + "</RefVersionNumber>";
                strReq += "<Name>" + strName + "</Name>";
                strReq += "</MessageDoc>";
                strReq += "<Party>" + ".." + "</Party>";
                strReq += "<Request>";
                strReq += "<DataLists>";
                strReq += "<PaxList>";
                // Every passenger is declared once in PaxList, and the SelectedOfferItem entries
                // below refer back to these PaxID values.
                foreach (Babylon_Pax objBabylon_Pax in objAirResult.Babylon_ListPax)
                {
                    strReq += "<Pax>";
                    strReq += "<PaxID>" + objBabylon_Pax.PaxID + "</PaxID>";
                    strReq += "<PTC>" + objBabylon_Pax.PTC + "</PTC>";
                    strReq += "</Pax>";
                }
                strReq += "</PaxList>";
                strReq += "</DataLists>";
                strReq += "<PricedOffer>";
                strReq += "<SelectedOffer>";
                strReq += "<OfferRefID>" + objAirResult.Babylon_OfferID + "</OfferRefID>";
                strReq += "<ShoppingResponseRefID>" + objAirResult.Babylon_ShoppingResponseID + "</ShoppingResponseRefID>";
                strReq += "<OwnerCode>" + objAirResult.Babylon_OwnerCode + "</OwnerCode>";
                // One SelectedOfferItem is written per stored offer item ID, in list order.
                foreach (Babylon_OfferItemID objBabylon_SelectedOfferItemID in objAirResult.Babylon_ListOfferItemID)
                {
                    strReq += "<SelectedOfferItem>";
                    strReq += "<OfferItemRefID>" + objBabylon_SelectedOfferItemID.OfferItemID + "</OfferItemRefID>";
                    foreach (Babylon_Pax objBabylon_Pax in objAirResult.Babylon_ListPax)
                    {
                        // An item is linked to every passenger sharing its PTC. With passengers P1
                        // and P2 both ADT, an ADT item gets two PaxRefID elements; an item whose
                        // PTC matches no passenger gets none.
                        if (objBabylon_SelectedOfferItemID.PTC == objBabylon_Pax.PTC)
                        {
                            strReq += "<PaxRefID>" + objBabylon_Pax.PaxID + "</PaxRefID>";
                        }
                    }
                    strReq += "</SelectedOfferItem>";
                }
                strReq += "</SelectedOffer>";
                strReq += "</PricedOffer>";
                strReq += "</Request>";
                strReq += "</IATA_OfferPriceRQ>";
            }
            #endregion
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ResponseParsing, MethodBase.GetCurrentMethod(), ex, En_Provider.Babylon.ToString()));
            }
            // This call sits outside both try blocks, so a transport failure or a reply that is
            // not well-formed XML propagates unwrapped.
            XDocument objRes = XDocument.Parse(PostMethodGetResponse(strReq, strServiceName));
            try
            {
                // A reply whose root is not IATA_OfferPriceRS skips all parsing, and the AirResult
                // is returned unchanged.
                if (objRes.Element("IATA_OfferPriceRS") != null)
                {
                    if (objRes.Element("IATA_OfferPriceRS").Element("Error") != null)
                    {
                        if (objRes.Element("IATA_OfferPriceRS").Element("Error").Element("DescText") != null)
                            throw new Exception(objRes.Element("IATA_OfferPriceRS").Element("Error").Element("DescText").Value.ToString());
                    }
                    if (objRes.Element("IATA_OfferPriceRS").Element("Response") != null)
                    {
                        if (objRes.Element("IATA_OfferPriceRS").Element("Response").Element("AllowedOperations") != null && objRes.Element("IATA_OfferPriceRS").Element("Response").Element("AllowedOperations").Element("HoldPNR") != null)
                        {
                            // The comparison is exact and case-sensitive, so "Y" or "yes" set the
                            // flag to false. When AllowedOperations or HoldPNR is absent,
                            // Babylon_HoldPNR keeps whatever value it had before.
                            if (objRes.Element("IATA_OfferPriceRS").Element("Response").Element("AllowedOperations").Element("HoldPNR").Value.ToString() == "y")
                            {
                                objAirResult.Babylon_HoldPNR = true;
                            }
                            else
                            {
                                objAirResult.Babylon_HoldPNR = false;
                            }
                        }

                        #region REPRICEOFFERID & Baggage

                        // All four parts must be present before anything is written. If any is
                        // missing, RePriceOfferID, baggage, prices and the session copy are all
                        // left as they were.
                        if (objRes.Element("IATA_OfferPriceRS").Element("Response").Element("PricedOffer") != null && objRes.Element("IATA_OfferPriceRS").Element("Response").Element("PricedOffer").Element("OfferID") != null && objRes.Element("IATA_OfferPriceRS").Element("Response").Element("DataLists").Element("BaggageAllowanceList") != null && objRes.Element("IATA_OfferPriceRS").Element("Response").Element("DataLists").Element("PaxList") != null)
                        {
                            XElement objXELBaggageAllowanceList = objRes.Element("IATA_OfferPriceRS").Element("Response").Element("DataLists").Element("BaggageAllowanceList");
                            XElement objXELPaxList = objRes.Element("IATA_OfferPriceRS").Element("Response").Element("DataLists").Element("PaxList");

                            //RepriceOfferID
                            objAirResult.RePriceOfferID = objRes.Element("IATA_OfferPriceRS").Element("Response").Element("PricedOffer").Element("OfferID").Value.ToString();

                            //BAGGAGE
                            foreach (AirResultFromTo objAirResultFromTO in objAirResult.AirResultFromTo)
                            {
                                //Baggage detail pass at flight level not bound level
                                foreach (FlightDetails objFlightDetails in objAirResultFromTO.FlightDetails)
                                {
                                    // Both fields are cleared for each flight, so BaggageDetails
                                    // ends up holding only the last flight's text, or empty if
                                    // that flight matched no allowance.
                                    objFlightDetails.BaggageAllowance = string.Empty;
                                    objAirResult.BaggageDetails = string.Empty;
                                    // Flights are tied to PricedOffer/BaggageAllowance entries
                                    // through this segment reference, not through bound or leg
                                    // order.
                                    string PaxSegmentRefID = objFlightDetails.Babylon_PaxSegmentRefID;

                                    #region BaggageAllowance
                                    XElement objOfferElem = objRes.Element("IATA_OfferPriceRS").Element("Response").Element("PricedOffer");
                                    string BaggageAllowanceRefID = null;
                                    string BaggageAllowance = "";
                                    foreach (XElement objBaggageAllowance in objOfferElem.Elements("BaggageAllowance"))
                                    {
                                        // Each PaxSegmentRefID equal to the flight's value counts
                                        // as a match. A reference listed twice in one association
                                        // therefore appends that allowance text twice.
                                        foreach (XElement objPaxSegmentRefID in objBaggageAllowance.Element("BaggageFlightAssociations").Elements("PaxSegmentRefID").Where(c => c.Value == PaxSegmentRefID))
                                        {

                                            #region GetBaggageAllowanceRefID
                                            // Only the BaggageAllowanceRefID of the entry
                                            // currently being matched is used in the lookup below.
                                            BaggageAllowanceRefID = objBaggageAllowance.Element("BaggageAllowanceRefID").Value;

                                            string PTC = "";
                                            if (objBaggageAllowance.Element("PaxRefID") != null)
                                            {
                                                string PaxRefID = objBaggageAllowance.Element("PaxRefID").Value;
                                                // The passenger type comes from the DataLists
                                                // PaxList entry with the referenced PaxID. If
                                                // several entries match, the last one wins; with no
                                                // PaxRefID, the PTC stays empty.
                                                foreach (XElement objPax in objXELPaxList.Elements("Pax").Where(c => c.Element("PaxID").Value == PaxRefID))
                                                {
                                                    PTC = objPax.Element("PTC").Value;
                                                }
                                            }
                                            #endregion

                                            #region GetFreeBaggage
                                            if (BaggageAllowanceRefID != null)
                                            {
                                                // The reference is resolved against
                                                // DataLists/BaggageAllowanceList by
                                                // BaggageAllowanceID. Each matching list entry
                                                // contributes one text fragment.
                                                foreach (XElement objBaggageAllowanceList in objXELBaggageAllowanceList.Elements("BaggageAllowance").Where(c => c.Element("BaggageAllowanceID").Value == BaggageAllowanceRefID))
                                                {
                                                    string BASM = "";
                                                    string BAPC = "";
                                                    // XElement.Value concatenates all descendant text,
                                                    // so a structured WeightAllowance or PieceAllowance
                                                    // is flattened into one string.
                                                    if (objBaggageAllowanceList.Element("WeightAllowance") != null)
                                                    {
                                                        BASM = objBaggageAllowanceList.Element("WeightAllowance").Value;
                                                    }
                                                    if (objBaggageAllowanceList.Element("PieceAllowance") != null)
                                                    {
                                                        BAPC = objBaggageAllowanceList.Element("PieceAllowance").Value;
                                                    }

                                                    // The fragment is built as PTC, then weight, then
                                                    // pieces, each part separated by " | ", skipping any
                                                    // empty part. PTC ADT with weight 20 and pieces 1
                                                    // gives "ADT | Weight: 20 | Pieces: 1".
                                                    string strBABMeta = $"{PTC}";
                                                    if (!string.IsNullOrEmpty(BASM))
                                                    {
                                                        strBABMeta = strBABMeta + " | " + $"Weight: {BASM}";
                                                    }
                                                    if (!string.IsNullOrEmpty(BAPC))
                                                    {
                                                        strBABMeta = strBABMeta + " | " + $"Pieces: {BAPC}";
                                                    }

                                                    // Fragments are joined with a leading space. Two
                                                    // allowances on one flight give " ADT | Weight: 20
                                                    // CNN | Pieces: 1".
                                                    BaggageAllowance = BaggageAllowance + " " + strBABMeta;
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                    // A flight with no matched allowance keeps the empty string
                                    // set at the start of its loop.
                                    if (!string.IsNullOrEmpty(BaggageAllowance))
                                    {
                                        objFlightDetails.BaggageAllowance = BaggageAllowance;
                                        objAirResult.BaggageDetails = objFlightDetails.BaggageAllowance;
                                    }
                                    #endregion
                                }
                            }
                            #endregion

                            #region PriceInfo

                            // The list is rebuilt from the reply and replaces any earlier
                            // PriceInfo array below.
                            List<PriceInfo> lstPriceInfo = new List<PriceInfo>();
                            XElement objPricedOffer = objRes.Element("IATA_OfferPriceRS").Element("Response").Element("PricedOffer");

                            // The totals are reset first because the loop below only adds to them.
                            // Repeated pricing of the same AirResult would otherwise accumulate.
                            objAirResult.EquivPrice = 0;
                            objAirResult.TaxFee = 0;
                            objAirResult.TotalPrice = 0;
                            foreach (XElement objOfferItem in objPricedOffer.Elements("OfferItem"))
                            {
                                if (objOfferItem != null)
                                {
                                    PriceInfo objPriceInfo = new PriceInfo();
                                    // RePriceOfferItemID is read unconditionally, so an OfferItem
                                    // without OfferItemID throws and is wrapped by the catch
                                    // below.
                                    objPriceInfo.RePriceOfferItemID = objOfferItem.Element("OfferItemID").Value.ToString();
                                    if (objOfferItem.Elements("FareDetail") != null)
                                    {
                                        XElement objFareDetail = objOfferItem.Element("FareDetail");

                                        // CREATING (OFFERITEM)PASSENGERTYPE - NOTE ONE OFFERITEM CAN CONTAIN MANY PAXTYPE AS WE HAVE REQUEST ONLY ONE PASSENGERTYPE FOR ONE OFFERITEM. SO IT REPLACES WITH FIRST PAXREFID PASSEDIN OFFERITEM SERVICE.
                                        string PaxType = objOfferItem.Element("Service").Element("PaxType").Value;
                                        // The passenger count is the number of PaxRefID elements
                                        // under Service. Amounts in FareDetail are treated as
                                        // per-passenger and multiplied by this count.
                                        int PaxQty = objOfferItem.Element("Service").Elements("PaxRefID").Count();
                                        // Only CHD is remapped, to CNN. Every other PaxType string
                                        // is kept exactly as received.
                                        if (PaxType == "CHD")
                                        {
                                            PaxType = "CNN";
                                        }
                                        objPriceInfo.PaxType = PaxType;
                                        objPriceInfo.PaxQty = PaxQty;

                                        //PRICE
                                        if (objFareDetail.Element("FarePriceType").Element("Price") != null)
                                        {
                                            XElement objPrice = objFareDetail.Element("FarePriceType").Element("Price");
                                            if (objPrice != null)
                                            {
                                                if (objPrice.Element("BaseAmount").Attribute("CurCode").Value.ToString() != null)
                                                {
                                                    objPriceInfo.Currency = objPrice.Element("BaseAmount").Attribute("CurCode").Value.ToString();
                                                }
                                                // Zero amounts are skipped, leaving the PriceInfo
                                                // default. Convert.ToDecimal uses the invariant
                                                // culture, so decimal separators do not depend on
                                                // server culture.
                                                if (objPrice.Element("BaseAmount").Value != null && Convert.ToDecimal(objPrice.Element("BaseAmount").Value, CultureInfo.InvariantCulture) != 0)
                                                {
                                                    objPriceInfo.EquivPrice = Convert.ToDecimal(objPrice.Element("BaseAmount").Value, CultureInfo.InvariantCulture);
                                                }
                                                if (objPrice.Element("TaxSummary").Element("TotalTaxAmount").Value != null && Convert.ToDecimal(objPrice.Element("TaxSummary").Element("TotalTaxAmount").Value, CultureInfo.InvariantCulture) != 0)
                                                {
                                                    objPriceInfo.TaxFee = Convert.ToDecimal(objPrice.Element("TaxSummary").Element("TotalTaxAmount").Value, CultureInfo.InvariantCulture);
                                                }
                                                // Example: BaseAmount 100 and TotalTaxAmount 25.50
                                                // with two PaxRefID give TotalPrice 125.50 and
                                                // NetPrice 251.00, and add 200, 51 and 251 to the
                                                // AirResult's EquivPrice, TaxFee and TotalPrice.
                                                objPriceInfo.TotalPrice = objPriceInfo.EquivPrice + objPriceInfo.TaxFee;
                                                objPriceInfo.NetPrice = Convert.ToDecimal(objPriceInfo.TotalPrice * objPriceInfo.PaxQty);

                                                //ADD PAXTYPE PRICE           
                                                objAirResult.EquivPrice = objAirResult.EquivPrice + (objPriceInfo.EquivPrice * objPriceInfo.PaxQty);
                                                objAirResult.TaxFee = objAirResult.TaxFee + (objPriceInfo.TaxFee * objPriceInfo.PaxQty);
                                                objAirResult.TotalPrice = objAirResult.TotalPrice + (objPriceInfo.TotalPrice * objPriceInfo.PaxQty);
                                            }
                                        }
                                    }
                                    // The item is added even when it has no Price element, in
                                    // which case its amounts keep their defaults and nothing is
                                    // added to the AirResult totals.
                                    lstPriceInfo.Add(objPriceInfo);
                                }
                            }

                            objAirResult.PriceInfo = lstPriceInfo.ToArray();
                            #endregion

                            // The session copy is written only on this path, after the prices,
                            // baggage and RePriceOfferID have all been updated.
                            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.ResponseParsing, MethodBase.GetCurrentMethod(), ex, En_Provider.Babylon.ToString()));
            }
            return objAirResult;
        }
    }
}
