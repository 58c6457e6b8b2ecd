/*
 * Reads and rewrites insurance product price bands through an Entity Framework context.
 * FetchPriceDetails filters by product and, when one is given, by area. Update takes an ordered
 * list of bands, derives each band's start day from the previous band's end, sets the last band to
 * 365 days when it is annual, and saves every edit in one SaveChanges call. Each method opens and
 * disposes its own context.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Insurance
{
    public class InsPriceDetailsBL
    {
        public static List<Ins_Product_PriceDetails> FetchPriceDetails(string enumProductName, string strAreaCovered)
        {
            using (STPEntities db = new STPEntities())
            {
                // A null or empty area returns the product's rows for every area.
                if (!string.IsNullOrEmpty(strAreaCovered))
                    return db.Ins_Product_PriceDetails.Where(c => c.ProductName == enumProductName && c.Area == strAreaCovered).ToList();
                else
                    return db.Ins_Product_PriceDetails.Where(c => c.ProductName == enumProductName).ToList();
            }
        }

        public static void Update(IList<Ins_Product_PriceDetails> lstInsProductDetails)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    Ins_Product_PriceDetails insPrice = new Ins_Product_PriceDetails();
                    int FromDays = 0;
                    for (int i = 0; i < lstInsProductDetails.Count; i++)
                    {
                        if (i == 0)
                        {
                            FromDays = 0;
                        }
                        else
                        {
                            // Each band starts one day after the previous band ends: if the
                            // previous ToDays is 30, FromDays is 31. The first band starts at 0.
                            FromDays = Convert.ToInt16(lstInsProductDetails[i - 1].ToDays) + 1;
                        }
                        insPrice = new Ins_Product_PriceDetails();
                        insPrice.Area = lstInsProductDetails[i].Area;
                        insPrice.Amount = lstInsProductDetails[i].Amount;
                        insPrice.FromDays = Convert.ToInt16(FromDays);
                        insPrice.ToDays = lstInsProductDetails[i].ToDays;
                        insPrice.ProductPriceId = lstInsProductDetails[i].ProductPriceId;
                        // Only the final item can be annual, and only its own flag is checked.
                        if (i == lstInsProductDetails.Count - 1 && lstInsProductDetails[lstInsProductDetails.Count - 1].IsAnnual)
                        {
                            //365 because end date should be inclusive while performing calculations
                            insPrice.ToDays = 365;
                            insPrice.IsAnnual = true;
                        }
                        else
                        {
                            insPrice.IsAnnual = false;
                        }
                        // The stub is attached with IsAnnual opposite to the new value, so
                        // SetValues sees that flag as changed and marks it modified.
                        Ins_Product_PriceDetails ProdDetails = new Ins_Product_PriceDetails { ProductPriceId = insPrice.ProductPriceId, IsAnnual = !insPrice.IsAnnual };
                        db.Ins_Product_PriceDetails.Attach(ProdDetails);
                        db.Entry(ProdDetails).CurrentValues.SetValues(insPrice);
                    }
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Update Insurance.InsPriceDetailsBL", ex);
                // A bare throw rethrows the original exception after logging it.
                throw;
            }
        }
    }
}
