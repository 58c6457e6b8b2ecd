/*
 * Clears one passenger's extra-baggage choice on one leg of a booking kept in session, then
 * recomputes the booking's baggage and fare totals. The search parameters give the passenger count
 * that sizes the per-leg amount and code arrays. The air result from session holds those arrays,
 * the supplier string and the price lines. The chosen slot is zeroed first, then a branch picked
 * by the supplier string clears it again and sums each leg's amounts. The combined baggage total
 * is written into the BAG price lines, a BAG line is appended if none exists yet, and NetPrice is
 * rebuilt as the non-BAG fare sum plus baggage.
 */
using System;
using System.Linq;
using TalviNex;
using MELTAFEN;
using System.Reflection;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using ZentaVik;

namespace VALDEDOR.Air
{
    public static partial class AirSubAgentFeeBL
    {
        /// <summary>
        /// Clears the extra-baggage charge of one passenger on one leg and reprices the booking. f
        /// selects the leg: 0 is outbound (BagAmount, PreSelectedBagCode) and 1 is return
        /// (BagAmount1, PreSelectedBagCode1). Any other f changes no passenger slot, but the totals
        /// are still recomputed. _paxindex is the passenger's position in the per-leg arrays. The
        /// method returns the updated AirResult and does not write it back to the session itself.
        /// </summary>
        public static TalviNex.SabreWebservices.AirResult CalculateBaggageToggle(string BagDecription, string Bagcode, int f, int _paxindex)
        {
            // Accumulates only the non-BAG price lines, each as fare plus agency fee times
            // quantity. Baggage is kept out of it and added once, when NetPrice is set at the end.
            decimal totalbagamt = 0;
            // Starts as the sum of the outbound array and later has the return total added into
            // it, so after that step it holds all baggage for the booking.
            decimal totalbaggageonward = 0;
            // Stays 0 when the return array is null, when the supplier branch sums only the
            // outbound leg, or when no supplier branch matches.
            decimal totalbaggagereturn = 0;
            // The search parameters and the air result both come from session JSON. If either key
            // is missing, the dereferences that follow fail before the try block, so no error is
            // logged for them.
            TalviNex.SabreWebservices.AirSearch searchParameter = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(TalviNex.En_Session.SEARCH_PARAMETERS.ToString());
            // PaxType[0] is read as the adult count without checking its type. At least one
            // PaxType entry must exist, or this throws.
            int adtQty = searchParameter.PaxType[0].Qty;
            // Stays 0 when there is only one passenger type or the second type is not CHD, so only
            // adults size the arrays.
            int chdQty = 0;
            // The child count is taken only when the second passenger type is CHD. Otherwise
            // children are taken as 0 and the arrays are sized on adults alone.
            if (searchParameter.PaxType.Length > 1 && searchParameter.PaxType[1].Type == TalviNex.En_PaxType.CHD)
            {
                // Example: PaxType [ADT qty 2, CHD qty 1] sets chdQty to 1 and gives arrays of
                // length 3, while [ADT qty 2] alone keeps chdQty at 0 and gives length 2.
                chdQty = searchParameter.PaxType[1].Qty;
            }
            // Supplier, the two leg amount arrays, the two code arrays, PriceInfo, IsBaggae,
            // NetPrice and TotalBaggageAmt of this object are what the rest of the method reads
            // and changes.
            TalviNex.SabreWebservices.AirResult objAirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.AIR_RESULT.ToString());




            // The per-leg arrays hold one slot per adult and child, and infants get no slot. With
            // 2 adults and 1 child the length is 3, so _paxindex must be 0 to 2 or the writes
            // below throw IndexOutOfRangeException. These fresh arrays are used only when the
            // leg's array is still null. An existing array is kept as it is, with its original
            // length.
            decimal[] BagAmount = new decimal[adtQty + chdQty];
            // Every entry starts null, which is the same value the clear below writes for the
            // chosen passenger, so a newly created leg starts with no preselected codes at all.
            string[] PreSelectedBagCode = new string[adtQty + chdQty];
            // The outbound arrays are created only when the outbound leg is being toggled, and the
            // return arrays only when the return leg is. A leg that was never touched stays null,
            // and the summing blocks below skip null arrays, so that leg adds 0.
            if (objAirResult.BagAmount == null && f == 0)
            {
                // f holds one value, so at most one of these two creation blocks runs per call,
                // and the outbound and return legs never receive the same fresh arrays in one
                // call.
                objAirResult.BagAmount = BagAmount;
                // The code array is created only alongside the amount array, keyed on BagAmount
                // being null. When BagAmount already exists, PreSelectedBagCode must exist too, or
                // the clear below throws NullReferenceException.
                objAirResult.PreSelectedBagCode = PreSelectedBagCode;
            }
            if (objAirResult.BagAmount1 == null && f == 1)
            {
                // With f == 1 on a booking whose return arrays were never set, this creates them.
                // A one-way booking toggled with f == 1 therefore gains an all-zero return array
                // that sums to 0.
                objAirResult.BagAmount1 = BagAmount;
                // The same pairing rule as on the outbound leg applies: PreSelectedBagCode1 must
                // already exist whenever BagAmount1 does.
                objAirResult.PreSelectedBagCode1 = PreSelectedBagCode;
            }
            // The slot is zeroed here before any supplier check. So even a supplier with no branch
            // below ends with this passenger's charge cleared. For such a supplier, though,
            // neither total is accumulated, so both totals stay 0.
            if (f == 0)
            {
                // These writes come before the try, so an out-of-range _paxindex or a null array
                // throws here and is neither logged nor wrapped by the catch.
                objAirResult.BagAmount[_paxindex] = Convert.ToDecimal(0);
                objAirResult.PreSelectedBagCode[_paxindex] = null;
            }
            if (f == 1)
            {
                // The return slot is cleared the same way. For f == 0 this block is skipped and
                // the return arrays are left exactly as loaded, null or not.
                objAirResult.BagAmount1[_paxindex] = Convert.ToDecimal(0);
                objAirResult.PreSelectedBagCode1[_paxindex] = null;
            }
            // The incoming description and code are overwritten here. Every supplier branch then
            // sets its own values, so the error log shows these values and not what the caller
            // passed.
            BagDecription = "";
            Bagcode = "";
            // From here on, any exception is logged with the current description and code and then
            // rethrown as a new exception. Failures before this point reach the caller unchanged.
            try
            {
                // In this branch and the next three, the code is set to "No Bag" just above its
                // check. So the else path always runs, zeroing the slot and clearing the
                // preselected code.
                if (objAirResult.Supplier == TalviNex.En_Provider.Sabre.ToString())
                {

                    BagDecription = "";
                    Bagcode = "No Bag";

                    // Values of f other than 0 and 1 match neither arm of this chain, so for them
                    // the branch only sums the arrays as loaded.
                    if (f == 0)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                        }
                        else
                        {
                            // Writes the same 0 that the early block stored, so the slot value is
                            // unchanged by this line.
                            objAirResult.BagAmount[_paxindex] = 0;
                        }
                        // The code slot was already set to null before the try. Repeating it
                        // leaves both the amount and the code for this passenger cleared.
                        objAirResult.PreSelectedBagCode[_paxindex] = null;
                    }

                    else if (f == 1)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                            objAirResult.BagAmount1[_paxindex] = Convert.ToDecimal(BagDecription.Replace(" AED", ""));
                        }
                        else
                        {
                            // As on the outbound leg, this repeats the zero already written into
                            // the return slot.
                            objAirResult.BagAmount1[_paxindex] = 0;
                        }

                        // Keeps the return code slot null alongside its zero amount.
                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    // The outbound array is summed in full, so charges kept for other passengers
                    // are still included after this passenger is cleared.
                    if (objAirResult.BagAmount != null)
                    {
                        // Example: outbound [40, 0, 25] after passenger 1 is cleared sums to 65.
                        // The cleared slot contributes 0 and the others keep their charges.
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    // The return array is summed the same way, but only when the return arrays
                    // exist.
                    if (objAirResult.BagAmount1 != null)
                    {
                        // This check is separate from the outbound one, so a booking that has only
                        // return arrays still gets its return total.
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
               
                else if (objAirResult.Supplier == TalviNex.En_Provider.T_SABRE.ToString())
                {
                    // The statements are the same as in the Sabre branch, with a different
                    // supplier string. Any change to how a slot is cleared or summed has to be
                    // repeated in each such copy.
                    BagDecription = "";
                    Bagcode = "No Bag";

                    if (f == 0)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                        }
                        else
                        {
                            // Re-zeroes the outbound slot for this supplier, matching the early
                            // clear.
                            objAirResult.BagAmount[_paxindex] = 0;
                        }
                        objAirResult.PreSelectedBagCode[_paxindex] = null;
                    }

                    else if (f == 1)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                            objAirResult.BagAmount1[_paxindex] = Convert.ToDecimal(BagDecription.Replace(" AED", ""));
                        }
                        else
                        {
                            objAirResult.BagAmount1[_paxindex] = 0;
                        }

                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    // Summing follows the clear, so the total already leaves out the passenger
                    // just cleared. Example: [30, 30] with passenger 0 cleared becomes [0, 30] and
                    // sums to 30.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }               
               
                else if (objAirResult.Supplier == TalviNex.En_Provider.AIRINDIA.ToString())
                {
                    // AIRINDIA runs the Sabre steps unchanged: "No Bag" forces the zero arm, and
                    // the code slot for the toggled leg ends null.
                    BagDecription = "";
                    Bagcode = "No Bag";

                    if (f == 0)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                        }
                        else
                        {
                            objAirResult.BagAmount[_paxindex] = 0;
                        }
                        objAirResult.PreSelectedBagCode[_paxindex] = null;
                    }

                    else if (f == 1)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                            objAirResult.BagAmount1[_paxindex] = Convert.ToDecimal(BagDecription.Replace(" AED", ""));
                        }
                        else
                        {
                            objAirResult.BagAmount1[_paxindex] = 0;
                        }

                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    // Both leg arrays are summed whatever f is, so toggling one leg still yields
                    // the full baggage for both legs.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.FEEDBACKNDC.ToString())
                {
                    // FEEDBACKNDC runs the same statements as the Sabre branch.
                    BagDecription = "";
                    Bagcode = "No Bag";

                    if (f == 0)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                        }
                        else
                        {
                            objAirResult.BagAmount[_paxindex] = 0;
                        }
                        objAirResult.PreSelectedBagCode[_paxindex] = null;
                    }

                    else if (f == 1)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                            objAirResult.BagAmount1[_paxindex] = Convert.ToDecimal(BagDecription.Replace(" AED", ""));
                        }
                        else
                        {
                            objAirResult.BagAmount1[_paxindex] = 0;
                        }

                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    // The return sum is skipped when BagAmount1 is null, leaving
                    // totalbaggagereturn at 0 for a booking whose return leg was never toggled.
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.Jazeera.ToString())
                {
                    // Jazeera follows the same clear-and-sum steps as Sabre.
                    BagDecription = "";
                    Bagcode = "No Bag";

                    if (f == 0)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                        }
                        else
                        {
                            objAirResult.BagAmount[_paxindex] = 0;
                        }
                        objAirResult.PreSelectedBagCode[_paxindex] = null;
                    }

                    else if (f == 1)
                    {
                        if (Bagcode != "No Bag")
                        {
                            BagDecription = BagDecription.Replace(Bagcode + " - ", "");
                            objAirResult.BagAmount1[_paxindex] = Convert.ToDecimal(BagDecription.Replace(" AED", ""));
                        }
                        else
                        {
                            objAirResult.BagAmount1[_paxindex] = 0;
                        }

                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    // Example: BagAmount1 holding [15, 0] gives a return total of 15, which is
                    // later added into the onward total.
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.BESTWAY.ToString())
                {
                    // For this supplier the code is set to empty, so the conditional always yields
                    // 0 and no split is attempted.
                    BagDecription = "";
                    Bagcode = "";
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = Bagcode != "" ? Convert.ToDecimal(Bagcode.Split('-').Last()) : 0;
                        // The stored outbound code is cleared with a literal null here, rather
                        // than copied from Bagcode as in the branches further down.
                        objAirResult.PreSelectedBagCode[_paxindex] = null;

                    }
                    else if (f == 1)
                    {
                        // The return leg is handled the same way: 0 goes into BagAmount1 at
                        // _paxindex and its code is set to null.
                        objAirResult.BagAmount1[_paxindex] = Bagcode != "" ? Convert.ToDecimal(Bagcode.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    // The outbound array is summed even when f == 1, so outbound charges for every
                    // passenger stay in the total.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.GoAir.ToString())
                {
                    // The code is set to "0", so the conditional always yields 0 and the
                    // description is never parsed.
                    BagDecription = "";
                    Bagcode = "0";
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = Bagcode != "0" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        // GoAir also clears the outbound code with a literal null, independent of
                        // the Bagcode value.
                        objAirResult.PreSelectedBagCode[_paxindex] = null;

                    }
                    else if (f == 1)
                    {
                        // For the return slot, the fixed "0" code again selects the zero arm of
                        // the conditional.
                        objAirResult.BagAmount1[_paxindex] = Bagcode != "0" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = null;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.Indigo.ToString())
                {
                    // The description is set to "No Bag", so the conditional yields 0. The
                    // selected code is then cleared through the null in Bagcode.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        // Bagcode is null at this point, so this assignment is what clears the
                        // outbound preselected code for the passenger.
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        // Likewise for the return leg, the null in Bagcode becomes the stored
                        // return code.
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }


                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.FlyJinnah.ToString())
                {
                    // FlyJinnah repeats the Indigo steps: a fixed "No Bag" description, a null
                    // code, a zero amount, and then both legs are summed.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }


                    // Example: outbound [0, 60] after clearing passenger 0 adds 60 to the onward
                    // total.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.AirAsia_LowCost.ToString())
                {
                    // AirAsia_LowCost uses the Indigo steps without change.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }


                    // Summing happens after the slot is written, so the zero just stored is part
                    // of the outbound total.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.AIRARABIA.ToString())
                {
                    // AIRARABIA uses the Indigo steps. The Split arm of the conditional is not
                    // reached, because the description is fixed just above.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }


                    // Every slot of the outbound array is added, including slots of passengers
                    // this call did not touch.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.OMANAIRWAYS.ToString())
                {
                    // This supplier handles only the outbound leg. With f == 1 only the early
                    // zeroing of the return slot applies, and the return array is never summed.
                    // The return total therefore stays 0 for this supplier.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        // For this supplier only the outbound conditional is present, and its "No
                        // Bag" description yields 0.
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        // Clears the outbound code through the null in Bagcode.
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    
                    
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.Flynas.ToString() ||
                     objAirResult.Supplier == TalviNex.En_Provider.FLYNASMARINER.ToString())
                {
                    // Two supplier strings, Flynas and FLYNASMARINER, share this branch, so both
                    // follow the Indigo steps.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        // Return-leg zeroing applies to either of the two Flynas supplier strings.
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }


                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.BAGGAGEINRESULT.ToString())
                {
                    // BAGGAGEINRESULT follows the Indigo steps: the amount becomes 0 and the code
                    // becomes null for the toggled leg.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        // The return amount slot for this passenger is set to 0, the same value
                        // the early clear wrote.
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.Amadeus.ToString())
                {
                    // Amadeus follows the same fixed "No Bag" and null-code steps as Indigo.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // The outbound array is summed only when it exists; a booking never toggled on
                    // the outbound leg adds 0 here.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.WORLDSPAN.ToString())
                {
                    // WORLDSPAN runs the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        // The description was fixed to "No Bag" two lines up, so this conditional
                        // stores 0 for the passenger.
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.NESPRESS.ToString())
                {
                    // NESPRESS follows the Indigo steps: zero amount, null code, then both legs
                    // summed.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // Example: outbound [25, 25, 0] adds 50 to totalbaggageonward.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.SalamAir.ToString())
                {
                    // SalamAir runs the same statements as the Indigo branch.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // The outbound total is built from the stored array, not from any price line,
                    // so it reflects every passenger's current amount.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.FlyDubai.ToString())
                {
                    // FlyDubai follows the Indigo steps with the description fixed to "No Bag".
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // Only non-null arrays are summed, so a leg never created contributes nothing.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.FlyaDeal.ToString())
                {
                    // FlyaDeal uses the same fixed values as the Indigo branch.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        // This conditional yields 0 here because the description equals "No Bag".
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.MARINERLIVE.ToString())
                {
                    // MARINERLIVE follows the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // The outbound sum here includes every passenger's stored amount, with this
                    // passenger now at 0.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.SAMARMARINER.ToString())
                {
                    // SAMARMARINER follows the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // Example: outbound [10, 0] sums to 10 after this passenger is cleared.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.FLYDUBAI_GROUP.ToString())
                {
                    // FLYDUBAI_GROUP runs the same statements as the FlyDubai branch, under its
                    // own supplier string.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // Both leg totals are built the same way as in the other branches, so the
                    // merge below treats every supplier alike.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.AIRARABIAMARINER.ToString())
                {
                    // AIRARABIAMARINER follows the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        // The return slot gets 0 and its code gets the null held in Bagcode.
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.VIRGINATLANTIC.ToString())
                {
                    // VIRGINATLANTIC follows the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // The outbound total is recomputed from scratch on every call, so repeated
                    // toggles never build up stale sums.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.RoyalJordanian.ToString())
                {
                    // RoyalJordanian follows the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // This sum runs after the slot write in the same branch, so the returned total
                    // matches the arrays stored on the result.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.FAREPORTAL.ToString())
                {
                    // This branch does not reset the description and code first, so it works with
                    // the values set before the try. When the description is not "No Bag", the
                    // amount is taken from the matching SSRcode in leg f's listExtraServices. The
                    // stored code is Bagcode rather than null.
                    if (f == 0)
                    {
                        // The lookup indexes AirResultFromTo with f, so entry 0 serves the
                        // outbound leg. It needs that entry to have a non-null listExtraServices
                        // with an item whose SSRcode equals Bagcode. If no item matches,
                        // FirstOrDefault returns null, reading Amount throws, and the catch logs
                        // and rethrows.
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(objAirResult.AirResultFromTo[f].listExtraServices.Where(c=> c.SSRcode== Bagcode).FirstOrDefault().Amount) : 0;
                        // The stored outbound code is whatever Bagcode holds in this branch, which
                        // is the value it was given before the try.
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        // Here f is 1, so AirResultFromTo must have at least two entries, or this
                        // line throws and the catch handles it.
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(objAirResult.AirResultFromTo[f].listExtraServices.Where(c => c.SSRcode == Bagcode).FirstOrDefault().Amount) : 0;
                        // The return code slot receives Bagcode here, just as on the outbound leg.
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.EGYPTAIR.ToString())
                {
                    // EGYPTAIR follows the Indigo steps unchanged.
                    BagDecription = "No Bag";
                    Bagcode = null;

                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }

                    // Example: outbound [0, 45] after clearing passenger 0 gives an onward total
                    // of 45.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }
                else if (objAirResult.Supplier == TalviNex.En_Provider.SMARTFLYER.ToString() ||
                objAirResult.Supplier == TalviNex.En_Provider.HawaiianAirlines.ToString() ||
                objAirResult.Supplier == TalviNex.En_Provider.INDIA.ToString() ||
                objAirResult.Supplier == TalviNex.En_Provider.DALLAS.ToString() ||
                objAirResult.Supplier == TalviNex.En_Provider.NIRAVNDC.ToString() ||
                objAirResult.Supplier == TalviNex.En_Provider.EMIRATES_NDC.ToString() ||                
                objAirResult.Supplier == TalviNex.En_Provider.AIRSIALOWFARE.ToString())              
                {
                    // Seven supplier strings share this branch, and all of them follow the Indigo
                    // steps: zero amount, null code, then both legs summed.
                    BagDecription = "No Bag";
                    Bagcode = null;
                    if (f == 0)
                    {
                        objAirResult.BagAmount[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode[_paxindex] = Bagcode;

                    }
                    else if (f == 1)
                    {
                        objAirResult.BagAmount1[_paxindex] = BagDecription != "No Bag" ? Convert.ToDecimal(BagDecription.Split('-').Last()) : 0;
                        objAirResult.PreSelectedBagCode1[_paxindex] = Bagcode;
                    }


                    // This is the last supplier branch; a supplier matching none of them reaches
                    // the merge below with both totals at 0.
                    if (objAirResult.BagAmount != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount)  // loop Bag Amount
                        {
                            totalbaggageonward += bagamt;
                        }
                    }
                    if (objAirResult.BagAmount1 != null)
                    {
                        foreach (var bagamt in objAirResult.BagAmount1)  // loop Bag Amount
                        {
                            totalbaggagereturn += bagamt;
                        }
                    }
                }




                // The onward total is reused as the grand baggage total from here on. For example,
                // outbound [50, 0] and return [30, 20] give 50 + 50 = 100.
                totalbaggageonward += totalbaggagereturn;
                // Every existing BAG line is set to the combined baggage total, not just the
                // first. Net, total and equivalent prices are kept equal.
                foreach (var pinfo in objAirResult.PriceInfo.Where(c => c.PaxType == TalviNex.En_PaxType.BAG.ToString()))
                {
                    // If no BAG line exists yet, this loop does nothing and the block below may
                    // append one. Example: a total of 100 sets NetPrice, TotalPrice and EquivPrice
                    // of each BAG line to 100.
                    pinfo.NetPrice = totalbaggageonward;
                    pinfo.TotalPrice = totalbaggageonward;
                    pinfo.EquivPrice = totalbaggageonward;
                }

                // IsBaggae records that a BAG price line already exists, and it stops a second one
                // being appended on later toggles. A BAG line is added only when the total is
                // above zero. When the total is 0 and no line exists, the price list is left
                // unchanged.
                if (objAirResult.IsBaggae == false && totalbaggageonward > 0)
                {
                    // priceInfos starts as a reference to the current PriceInfo array. PriceInfo
                    // must be non-null, which the Where above already requires.
                    TalviNex.SabreWebservices.PriceInfo[] priceInfos = objAirResult.PriceInfo;
                    // Array.Resize allocates a new array, so the result must be assigned back to
                    // objAirResult.PriceInfo, or the added line would be lost.
                    Array.Resize(ref priceInfos, priceInfos.Length + 1);
                    // The new BAG line goes at the last index. Example: with ADT and CHD lines the
                    // array grows from 2 to 3, and the BAG line takes index 2 with PaxQty 1.
                    priceInfos[priceInfos.Length - 1] = new TalviNex.SabreWebservices.PriceInfo()
                    {
                        PaxType = TalviNex.En_PaxType.BAG.ToString(),
                        PaxQty = 1,
                        EquivPrice = totalbaggageonward,
                        NetPrice = totalbaggageonward,
                    };
                    objAirResult.PriceInfo = priceInfos;
                    // Once IsBaggae is set, the BAG line is kept. A later call whose total is 0
                    // leaves it in place, and the update loop above sets its prices to 0.
                    objAirResult.IsBaggae = true;
                }

                // Only non-BAG lines are summed here, because baggage is added once, separately,
                // at the next step. Including the BAG line would count baggage twice. Each line
                // contributes (TotalPrice + AgencyFee) * PaxQty.
                foreach (var pinfo in objAirResult.PriceInfo.Where(c => c.PaxType != TalviNex.En_PaxType.BAG.ToString()))
                {
                    // Both TotalPrice and AgencyFee are multiplied by PaxQty, so a line with
                    // PaxQty 0 adds nothing to the fare sum.
                    totalbagamt += (pinfo.TotalPrice + pinfo.AgencyFee) * pinfo.PaxQty;

                }
                // Worked example: an adult line at 500 + 20 fee with quantity 2 gives 1040, and a
                // child line at 400 + 20 fee with quantity 1 gives 420. That makes 1460; with 100
                // of baggage, NetPrice = 1560.
                objAirResult.NetPrice = totalbagamt + totalbaggageonward;
                // TotalBaggageAmt stores the same combined total that was written into the BAG
                // price lines.
                objAirResult.TotalBaggageAmt = totalbaggageonward;
                // The returned object is the one loaded from session, with every change above
                // applied to it.
                return objAirResult;
            }
            catch (Exception ex)
            {
                // The log line records the description and code in use at the point of failure,
                // with the original exception. The rethrown exception carries a message built from
                // the BAL type and this method, so callers see a new exception.
                Log.Error("Error in CalculateBaggageToggle BagDescritption " + BagDecription + " BagCode " + Bagcode + "", ex);
                // new Exception(string) sets no InnerException, so the original exception's
                // details reach only the log line and not the caller.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, MethodBase.GetCurrentMethod(), ex));
            }
        }
   }
}
