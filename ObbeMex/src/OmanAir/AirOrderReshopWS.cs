/*
 * Prices the cancellation of a booked air order. It builds a SOAP OrderReshop request that asks to
 * delete every item listed in objResult.EKOrderItems, sends it through AirCommonWS.GetResponse,
 * and reads the first ReshopOffer in the reply. Each DeleteOfferItem adds to a refund total and,
 * on the non-VOID path, to a penalty total, rounded with the currency's Decimals from the response
 * metadata. When an offer is present, the totals and currency codes are written into
 * objResult.CancelAmount and the HTTP session for later steps to read. The returned status is
 * "VOID", "Cancel" or empty.
 */
#region NameSpaces

using System;
using TalviNex;
using TalviNex.SabreWebservices;
using System.Xml.Linq;
using ZentaVik;
using STPSessionHelper;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http;

#endregion NameSpaces

namespace ObbeMex.Air.OmanAir
{
    /// <summary>
    /// Class to Handle Operations related to Air Order Reshop
    /// </summary>
    public class AirOrderReshopWS
    {
        #region Static Method
        /// <summary>
        /// To Get the Cancelation penelty and payback amount
        /// </summary>
        /// <param name="objResult">Booked Inforamtion</param>
        /// <returns></returns>
        public static string OrderReshop(AirResult objResult)
        {
            // Only passed along with the request to AirCommonWS.GetResponse, to identify this
            // call.
            string _strMethodName = "AirOrderReshop";
            string _strRequest = string.Empty;
            string _strResponse = string.Empty;
            string _strHeader = string.Empty;
            string _strBody = string.Empty;

            // These configured values are read by their enum names through Shared.Value and are
            // placed into the header's iden element and the Party block below.
            string _strUserName = Shared.Value(En_OmanAir_Configuration.OmanAir_UserName.ToString());
            string _strPassword = Shared.Value(En_OmanAir_Configuration.OmanAir_Password.ToString());
            string _strPseudoCity = Shared.Value(En_OmanAir_Configuration.OmanAir_PseudoCity.ToString());
            string _strAgencyName = Shared.Value(En_OmanAir_Configuration.OmanAir_AgencyName.ToString());
            string _strAgencyPassword = Shared.Value(En_OmanAir_Configuration.OmanAir_AgencyPassword.ToString());
            string _strTraceID = Shared.Value(En_OmanAir_Configuration.OmanAir_TraceID.ToString());
            string _strTCName = Shared.Value(En_OmanAir_Configuration.OmanAir_TCName.ToString());
            string _strAgencyID = Shared.Value(En_OmanAir_Configuration.OmanAir_AgencyID.ToString());
            string _strOrderID = string.Empty;

            // The order ID goes into the Query block and names the booking being reshopped.
            _strOrderID = objResult.OrderID;

            // These accumulators keep their defaults when the response lacks the relevant parts,
            // so the session can end up holding "0" and empty currency codes.
            decimal _CancelAmount = 0;
            string _CurrencyCode = string.Empty;

            decimal _PenaltyAmount = 0;
            string _PenaltyCurrencyCode = string.Empty;
            string _Status = string.Empty; 
            try
            {
                // The header carries the credentials as attributes of iden, plus the trace value
                // and the script name that the request runs under.
                _strHeader = @"<SOAP-ENV:Header>  
                            <t:TransactionControl>  
                                <tc>
                                    <iden u='" + _strUserName + @"' p='" + _strPassword + @"' pseudocity='" + _strPseudoCity + @"' agt='" + _strAgencyName + @"' agtpwd='" + _strAgencyPassword + @"' agy='" + _strAgencyID + @"'/>
                                    <trace>" + _strTraceID + @"</trace>
                                    <script engine='FLXDM' name='" + _strTCName + @"'/>
                                </tc>
                            </t:TransactionControl>  
                        </SOAP-ENV:Header>";

                string _strParty = string.Empty;

                // Identifies the sender by pseudo city and agency ID; both values are reused from
                // the header configuration.
                _strParty = @" <Party>                            
                            <Sender>
                                <TravelAgencySender>
                                    <PseudoCity>" + _strPseudoCity + @"</PseudoCity>
                                    <AgencyID>" + _strAgencyID + @"</AgencyID>                                   
                                </TravelAgencySender>
                            </Sender>
                        </Party>";

                // bool.ToString() gives "True", so ToLower is needed to write the lowercase "true"
                // into the attribute.
                bool _bAutoExchRequestInd = true;
                string _strReshopParameters = string.Empty;
                _strReshopParameters = @"<ReshopParameters>
                                        <Notices>
											                <PricingParameters AutoExchRequestInd='" + (_bAutoExchRequestInd.ToString().ToLower()) + @"'/>
                                        </Notices>
                                    </ReshopParameters>";

                string _strDeleteParameters = string.Empty;
                // Each booked item ID becomes one OrderItem element under Delete; an empty list
                // leaves Delete with no children.
                foreach (string strEKOrderItemID in objResult.EKOrderItems)
                {
                    _strDeleteParameters = _strDeleteParameters + @"<OrderItem OrderItemID='" + strEKOrderItemID + @"'/>";
                }
                string _strOrderQuery = string.Empty;
                // Combines the order ID with the delete list, so the request asks what removing
                // those items from the order would cost or refund.
                _strOrderQuery = @"<Query>
                            <OrderID>" + _strOrderID + @"</OrderID>
                            <Reshop>
							    <OrderServicing>
							    	<Delete>
							    		" + _strDeleteParameters + @"
							    	</Delete>
							    </OrderServicing>
						    </Reshop>                            
                          </Query>";


                // The "N" format already yields 32 hex digits with no hyphens, so the Substring
                // keeps the whole GUID as the transaction identifier.
                string _strMessageIDValue = System.Guid.NewGuid().ToString("N").Substring(0, 32);

                // The body wraps one OrderReshopRQ, version 17.2, holding the Party,
                // ReshopParameters and Query blocks in that order.
                _strBody = @"<SOAP-ENV:Body>
		                <ns1:XXTransaction>
			                <REQ>
				                <OrderReshopRQ Version='17.2' TransactionIdentifier='" + _strMessageIDValue + @"'>
					                <Document id='document'/>" + _strParty + _strReshopParameters + _strOrderQuery + @"</OrderReshopRQ>
			                 </REQ>
		                </ns1:XXTransaction>
	                 </SOAP-ENV:Body>";

                // The envelope declares the SOAP-ENV, ns1 and t prefixes that the header and body
                // fragments use.
                _strRequest = @"<SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ns1='http://farelogix.com/ns1' xmlns:t='http://farelogix.com/flx/t'>" + _strHeader + _strBody + "</SOAP-ENV:Envelope>";
                // Attributes are written with single quotes above and switched to double quotes
                // here. Every single quote in the request changes, including any inside inserted
                // configuration values or item IDs.
                _strRequest = _strRequest.Replace("'", "\"");
            }
            catch (Exception ex)
            {
                // Failures while building the request are reported as MethodRequest errors. The
                // GetResponse call below sits outside both try blocks, so its exceptions pass
                // through unwrapped.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.MethodRequest, MethodBase.GetCurrentMethod(), ex, En_Provider.OmanAir.ToString()));
            }

            _strResponse = AirCommonWS.GetResponse(_strMethodName, _strRequest);


            try
            {
                // Removing the ns1:, ns2: and ns3: prefixes lets the code below find elements by
                // plain local name. Envelope and Body keep their SOAP-ENV prefix, so they are
                // found through ns0.
                XDocument _loResult = XDocument.Parse(_strResponse.Replace("ns1:", "").Replace("ns2:", "").Replace("ns3:", ""));

                XNamespace ns0 = "http://schemas.xmlsoap.org/soap/envelope/";
                XElement _loBody = _loResult.Element(ns0 + "Envelope").Element(ns0 + "Body");

                // Parsing goes ahead only when RSP, OrderReshopRS and its Response element are all
                // present; otherwise nothing is stored and the empty status is returned.
                if (_loBody.Element("XXTransactionResponse").Element("RSP") != null && _loBody.Element("XXTransactionResponse").Element("RSP").Element("OrderReshopRS") != null
                    && _loBody.Element("XXTransactionResponse").Element("RSP").Element("OrderReshopRS").Element("Response") != null)
                {                   
                    XElement _ele = _loBody.Element("XXTransactionResponse").Element("RSP").Element("OrderReshopRS");
                    // Only the first ReshopOffer is read; any later offers are ignored.
                    if (_ele.Element("Response").Element("ReshopOffers").Element("ReshopOffer") != null)
                    {                        
                        XElement _eleOrderReshopOffers = _ele.Element("Response").Element("ReshopOffers").Element("ReshopOffer");
                        XElement _eleMetadata = _ele.Element("Response").Element("Metadata");


                        // Elements() returns a sequence rather than null, so this block runs
                        // whenever a ReshopOffer exists. With no DeleteOfferItem children, zero
                        // totals and empty codes are still stored in the session.
                        if (_eleOrderReshopOffers.Elements("DeleteOfferItem") != null)
                        {
                            foreach (XElement _eleDeleteOfferItem in _eleOrderReshopOffers.Elements("DeleteOfferItem"))
                            {                               
                                // The quantity defaults to 1. If any step of the lookup below is
                                // missing or fails to parse, the empty catch keeps that default.
                                int iPTC_QUANTITY = 1;
                                try
                                {
                                    string strOfferItemID = _eleDeleteOfferItem.Attribute("OfferItemID").Value;
                                    // Finds the PTC_Priced entry whose refs attribute exactly
                                    // equals this item's OfferItemID and reads its Priced
                                    // Quantity, for example Quantity="2" gives 2.
                                    iPTC_QUANTITY = Convert.ToInt32((_eleOrderReshopOffers.Element("Parameters").Elements("PTC_Priced")).FirstOrDefault(e => (string)e.Attribute("refs") == strOfferItemID.ToString()).Element("Priced").Attribute("Quantity").Value);

                                }
                                catch { }

                                if (_eleDeleteOfferItem.Element("ReshopDifferential") != null)
                                {
                                    XElement _eleReshopDifferential = _eleDeleteOfferItem.Element("ReshopDifferential");
                                    // A DisclosureRef on the offer chooses the VOID path. Without
                                    // one, the item is priced from ReshopDue and PenaltyAmount
                                    // instead.
                                    if (_eleOrderReshopOffers.Element("DisclosureRef") != null)
                                    {
                                        // When DisclosureRef is present but is not "VOID", this
                                        // item adds nothing and leaves the status unchanged.
                                        if (_eleOrderReshopOffers.Element("DisclosureRef").Value.ToString() == "VOID")
                                        {
                                            _Status = _eleOrderReshopOffers.Element("DisclosureRef").Value.ToString();

                                            // The VOID amount needs the original item's Total and
                                            // its Taxes, because the refund is the full original
                                            // fare including taxes.
                                            if (_eleReshopDifferential.Element("OriginalOrderItem") != null && _eleReshopDifferential.Element("OriginalOrderItem").Element("Total") != null
                                                && _eleReshopDifferential.Element("OriginalOrderItem").Element("Total") != null
                                                && _eleReshopDifferential.Element("OriginalOrderItem").Element("Taxes") != null)
                                            {
                                                // The decimal count stays 0 unless a
                                                // CurrencyMetadata entry has a MetadataKey equal to
                                                // the amount's currency code. If several entries
                                                // match, the last one wins.
                                                int Deci = 0;
                                                if (_eleMetadata.Element("Other") != null && _eleMetadata.Element("Other").Elements("OtherMetadata") != null)
                                                {
                                                    foreach (XElement _eleOtherMetadata in _eleMetadata.Element("Other").Elements("OtherMetadata"))
                                                    {
                                                        if (_eleOtherMetadata.Element("CurrencyMetadatas") != null && _eleOtherMetadata.Element("CurrencyMetadatas").Elements("CurrencyMetadata") != null)
                                                        {
                                                            foreach (XElement eleCurrencyMetadata in _eleOtherMetadata.Element("CurrencyMetadatas").Elements("CurrencyMetadata"))
                                                            {
                                                                if (eleCurrencyMetadata.Attribute("MetadataKey") != null 
                                                                    && eleCurrencyMetadata.Attribute("MetadataKey").Value.ToString() == _eleReshopDifferential.Element("OriginalOrderItem").Element("Total").Element("Amount").Attribute("Code").Value.ToString()
                                                                    && eleCurrencyMetadata.Element("Decimals") != null)
                                                                {
                                                                    Deci = Convert.ToInt32(eleCurrencyMetadata.Element("Decimals").Value.ToString());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The currency code is overwritten for each item, so
                                                // the code of the last item processed is the one
                                                // stored.
                                                _CurrencyCode = _eleReshopDifferential.Element("OriginalOrderItem").Element("Total").Element("Amount").Attribute("Code").Value;
                                                // Example: Amount 100 and Taxes Total 25.5 with
                                                // quantity 2 give (100 + 25.5) * 2 = 251. That value
                                                // goes to SetdecimalPlace with the currency's
                                                // decimals and is then added to the running total
                                                // across items.
                                                _CancelAmount = _CancelAmount + AirOfferPriceWS.SetdecimalPlace((Convert.ToDecimal(_eleReshopDifferential.Element("OriginalOrderItem").Element("Total").Element("Amount").Value) + Convert.ToDecimal(_eleReshopDifferential.Element("OriginalOrderItem").Element("Taxes").Element("Total").Value)) * iPTC_QUANTITY, Deci);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The non-VOID refund comes from the amount due from the
                                        // airline, ReshopDue/ByAirline/Total.
                                        if (_eleReshopDifferential.Element("ReshopDue") != null && _eleReshopDifferential.Element("ReshopDue").Element("ByAirline") != null
                                           && _eleReshopDifferential.Element("ReshopDue").Element("ByAirline").Element("Total") != null)
                                        {
                                            int Deci = 0;
                                            if (_eleMetadata.Element("Other") != null && _eleMetadata.Element("Other").Elements("OtherMetadata") != null)
                                            {
                                                foreach (XElement _eleOtherMetadata in _eleMetadata.Element("Other").Elements("OtherMetadata"))
                                                {
                                                    if (_eleOtherMetadata.Element("CurrencyMetadatas") != null && _eleOtherMetadata.Element("CurrencyMetadatas").Elements("CurrencyMetadata") != null)
                                                    {
                                                        foreach (XElement eleCurrencyMetadata in _eleOtherMetadata.Element("CurrencyMetadatas").Elements("CurrencyMetadata"))
                                                        {
                                                            // Unlike the VOID path, this one checks that the
                                                            // amount has a Code attribute before comparing it
                                                            // with MetadataKey.
                                                            if (eleCurrencyMetadata.Attribute("MetadataKey") != null && _eleReshopDifferential.Element("ReshopDue").Element("ByAirline").Element("Total").Element("Amount").Attribute("Code") != null
                                                                && eleCurrencyMetadata.Attribute("MetadataKey").Value.ToString() == _eleReshopDifferential.Element("ReshopDue").Element("ByAirline").Element("Total").Element("Amount").Attribute("Code").Value.ToString()
                                                                && eleCurrencyMetadata.Element("Decimals") != null)
                                                            {
                                                                Deci = Convert.ToInt32(eleCurrencyMetadata.Element("Decimals").Value.ToString());
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            _CurrencyCode = _eleReshopDifferential.Element("ReshopDue").Element("ByAirline").Element("Total").Element("Amount").Attribute("Code").Value;
                                            // Example: ByAirline Amount 80.5 with quantity 3 gives
                                            // 241.5 before SetdecimalPlace, and that result is
                                            // added to the running refund total.
                                            _CancelAmount = _CancelAmount + AirOfferPriceWS.SetdecimalPlace(Convert.ToDecimal(_eleReshopDifferential.Element("ReshopDue").Element("ByAirline").Element("Total").Element("Amount").Value)*iPTC_QUANTITY, Deci);                                            
                                        }

                                        // Penalty Amount
                                        if (_eleReshopDifferential.Element("PenaltyAmount") != null && _eleReshopDifferential.Element("PenaltyAmount").Element("Total") != null)
                                        {
                                            int Deci = 0;
                                            if (_eleMetadata.Element("Other") != null && _eleMetadata.Element("Other").Elements("OtherMetadata") != null)
                                            {
                                                foreach (XElement _eleOtherMetadata in _eleMetadata.Element("Other").Elements("OtherMetadata"))
                                                {
                                                    if (_eleOtherMetadata.Element("CurrencyMetadatas") != null && _eleOtherMetadata.Element("CurrencyMetadatas").Elements("CurrencyMetadata") != null)
                                                    {
                                                        foreach (XElement eleCurrencyMetadata in _eleOtherMetadata.Element("CurrencyMetadatas").Elements("CurrencyMetadata"))
                                                        {
                                                            // The penalty's decimals are looked up by the
                                                            // penalty's own currency code.
                                                            if (eleCurrencyMetadata.Attribute("MetadataKey") != null && _eleReshopDifferential.Element("PenaltyAmount").Element("Total").Element("Amount").Attribute("Code") != null
                                                                && eleCurrencyMetadata.Attribute("MetadataKey").Value.ToString() == _eleReshopDifferential.Element("PenaltyAmount").Element("Total").Element("Amount").Attribute("Code").Value.ToString()
                                                                && eleCurrencyMetadata.Element("Decimals") != null)
                                                            {
                                                                Deci = Convert.ToInt32(eleCurrencyMetadata.Element("Decimals").Value.ToString());
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            _PenaltyCurrencyCode = _eleReshopDifferential.Element("PenaltyAmount").Element("Total").Element("Amount").Attribute("Code").Value;
                                            // The penalty is added once per item without the
                                            // quantity factor, and it keeps its own currency code,
                                            // separate from the refund's.
                                            _PenaltyAmount = _PenaltyAmount + (AirOfferPriceWS.SetdecimalPlace(Convert.ToDecimal(_eleReshopDifferential.Element("PenaltyAmount").Element("Total").Element("Amount").Value), Deci));                                        
                                        }

                                        // Set for every item on the non-DisclosureRef path, even
                                        // when neither the refund nor the penalty element is
                                        // present.
                                        _Status = "Cancel";
                                    }
                                }
                            }

                            // The summed refund is copied onto the booking object before it is
                            // saved, so the session copy carries the updated CancelAmount.
                            objResult.CancelAmount = Convert.ToDecimal(_CancelAmount.ToString());

                            // The whole booking object is stored as JSON under the booking-result
                            // session key, replacing whatever that key held before.
                            SessionHelper.SetObjectAsJson(En_Session.Session_OmanAirBookResult.ToString(), objResult);
                            // The totals are stored as decimal.ToString() text, so whatever reads
                            // these keys has to parse them back.
                            HttpContextHelper.Current.Session.SetString(En_Session.Session_AirORS_CancellationFee.ToString(), _CancelAmount.ToString());
                            HttpContextHelper.Current.Session.SetString(En_Session.Session_AirORS_PenaltyAmount.ToString(), _PenaltyAmount.ToString());
                            HttpContextHelper.Current.Session.SetString(En_Session.Session_AirORS_PenaltyCurrencyCode.ToString(), _PenaltyCurrencyCode.ToString());
                            HttpContextHelper.Current.Session.SetString(En_Session.Session_AirORS_CurrencyCode.ToString(), _CurrencyCode.ToString());
                        
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.FunctionalError, MethodBase.GetCurrentMethod(), ex, En_Provider.OmanAir.ToString()));
            }

            // Returns "VOID" or "Cancel" from the last item that set a status, or an empty string
            // when no item set one or the response lacked the expected elements.
            return _Status;
        }
        #endregion
    }
}
