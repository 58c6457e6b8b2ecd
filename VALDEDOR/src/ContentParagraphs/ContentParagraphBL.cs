/*
 * Reads and writes content paragraphs and branch location rows through STPEntities. Every method
 * opens its own context and disposes it before returning, so any entity handed back is no longer
 * tracked. Paragraph lookups filter by group or key and, except in FetchContentByKey, by language.
 * Group updates stamp the session user and current time on each row. Branch location behaves as a
 * single record: the row with the lowest Id is overwritten, or one is inserted when the table is
 * empty.
 */
using Microsoft.AspNetCore.Http;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VALDEDOR.ContentParagraphs
{
  public static  class ContentParagraphBL
    {
        /// <summary>
        /// Read from the current request's session on each access.
        /// </summary>
        public static int languageId => Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LanguageId.ToString()));

    
        public static List<ContentParagraph> FetchGrpContentList(string GroupName, int LanguageId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Both conditions must match exactly; a group with no rows in that language gives
                // an empty list, not null.
                List<ContentParagraph> lstCP = context.ContentParagraph.Where(i => i.Group == GroupName && i.LanguageId == LanguageId).ToList();

                return lstCP;
            }
        }

        /// <summary>
        /// Returns "Success", or the message of the first exception thrown. Each item is saved in
        /// its own context with its own SaveChanges, so items before a failing one stay saved.
        /// </summary>
        public static string UpdateGrpContentList(List<ContentParagraph> lstGroupData)
        {
            string Msg = string.Empty;
            try
            {
                foreach (var item in lstGroupData)
                {
                    ContentParagraph objcp = new ContentParagraph();                  

                    using (STPEntities context1 = new STPEntities())
                    {
                        // This lookup only checks that the Id exists; items whose Id is not found
                        // are skipped without error.
                        objcp = context1.ContentParagraph.Where(c => c.Id == item.Id).FirstOrDefault();
                    }

                    using (STPEntities context = new STPEntities())
                    {
                        if (objcp != null)
                        {
                            // From here on the incoming item itself is stamped and passed to
                            // Update, so every property it carries is written to the row.
                            objcp = item;
                            objcp.ModifiedBy = HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()).ToString();
                            objcp.ModifiedOn = DateTime.Now;
                            context.ContentParagraph.Update(item);
                            context.SaveChanges();
                        }
                    }
                }
                Msg = "Success";
            }
            catch (Exception ex)
            {
                Msg = ex.Message.ToString();
            }
            return Msg;
        }

        public static ContentParagraph FetchContentByKey(string Key)
        {
            using (STPEntities context = new STPEntities())
            {
                // No language filter here, so when a key exists in several languages the first row
                // the store returns is used; null if none.
                ContentParagraph objCP = context.ContentParagraph.Where(i => i.Key == Key).FirstOrDefault();
                return objCP; 
            }
        }

        public static ContentParagraph FetchContentByKey_Cms(string Key, int LanguageId)
        {
            using (STPEntities context = new STPEntities())
            {
                // Narrows the key match to one language; null when that pair does not exist.
                ContentParagraph objCP = context.ContentParagraph.Where(i => i.Key == Key && i.LanguageId == LanguageId).FirstOrDefault();
                context.Dispose();
                return objCP;
            }
        }

        public static List<Cms_BranchLocation> FetchBranchLocation()
        {
            using (STPEntities context = new STPEntities())
            {
                List<Cms_BranchLocation> lstCP = context.Cms_BranchLocation.ToList();

                return lstCP;
            }
        }

        public static void UpdateBranchLocation(string latitude, string longitude)
        {
            using (STPEntities context = new STPEntities())
            {
                Cms_BranchLocation objcp = new Cms_BranchLocation();
                // Ordering by Id makes the lowest-Id row the one that is overwritten.
                objcp = context.Cms_BranchLocation.OrderBy(c => c.Id).FirstOrDefault();

                if (objcp != null)
                {
                    objcp.Latitude = latitude;
                    objcp.Longitude = longitude;
                }
                else
                {
                    objcp = new Cms_BranchLocation();
                    objcp.Latitude = latitude;
                    objcp.Longitude = longitude;
                }

                // A row loaded from the table has a positive Id and is updated; the new entity
                // from the else branch keeps Id 0 and is added.
                if (objcp != null && objcp.Id>0)
                {
                    context.Cms_BranchLocation.Update(objcp);
                }
                else
                {
                    context.Cms_BranchLocation.Add(objcp);
                }
                
                context.SaveChanges();

            }
        }

    }
}
