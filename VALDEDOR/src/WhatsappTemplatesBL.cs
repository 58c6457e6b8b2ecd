/*
 * Reads, lists, inserts, updates and deletes WhatsappTemplates rows, each call in its own
 * STPEntities context. Insert and Update stamp audit fields from the client IP, the current time
 * and the signed-in user name. FetchGridData pages rows for a grid and swaps the message type code
 * for a label through MessageType. Several methods rethrow failures as a new Exception that holds
 * only the original message, so the exception type and inner stack are not passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using ZentaVik;
using System.Linq.Expressions;
using MELTAFEN.Models;
using MELTAFEN.Data;

namespace VALDEDOR
{
    public class WhatsappTemplatesBL
    {
        public static WhatsappTemplates GetWhatsappTemplates(int Id)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // Returns null when no template has this TemplateId. Its context is disposed
                    // on return, so a later save must attach the entity to another context.
                    return db.WhatsappTemplates.Where(x => x.TemplateId == Id).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }
        public static JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities db = new STPEntities())
            {
                int total;
                var result = db.WhatsappTemplates.OrderBy(c => c.TemplateId).AsQueryable().GridCommonSettings(grid, out total);

                // The page count rounds up: 45 records at PageSize 20 give total 3. ToArray
                // materialises the rows before the context is disposed.
                return new JsonResult(new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = (from host in result
                            select new
                            {
                                host.TemplateId,
                                host.Name,
                                host.TemplateName,
                                host.TemplateType,
                                MessageTypeID = MessageType(host.MessageTypeID),
                                host.ProviderTemplateID,
                                host.ContentType,
                                host.Type
                            }
                    ).ToArray()
                });
            }
        }
       

        public static void Insert(WhatsappTemplates objWhatsappTemplates)
        {
            try
            {
                objWhatsappTemplates.CreatedIPAddress = Utility.GetClientIPAddress();
                objWhatsappTemplates.CreatedOn = DateTime.Now;
                

                // CreatedBy stays unset when no user name is available.
                if (STPSessionHelper.HttpContextHelper.Current.User.Identity.Name != null)
                 {
                    objWhatsappTemplates.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                 }

                using (STPEntities db = new STPEntities())
                {
                    db.WhatsappTemplates.Add(objWhatsappTemplates);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        public static void Update(WhatsappTemplates objWhatsappTemplates)
        {
            try
            {

                using (STPEntities db = new STPEntities())
                {
                    // Attach followed by Update marks every property as modified. All columns,
                    // including the Created fields, are then written from the passed object, so
                    // callers must supply those values.
                    db.WhatsappTemplates.Attach(objWhatsappTemplates);
                    objWhatsappTemplates.ModifiedIPAddress = Utility.GetClientIPAddress();
                    objWhatsappTemplates.ModifiedOn = DateTime.Now;
                    if ( STPSessionHelper.HttpContextHelper.Current.User.Identity.Name != null)
                     {
                        objWhatsappTemplates.ModifiedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                     }
                    db.WhatsappTemplates.Update(objWhatsappTemplates);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }

        }

        public static void Delete(int ID)
        {
            try
            {
                using (STPEntities contex = new STPEntities())
                {
                    // GetWhatsappTemplates loads the row through a separate context, which is why
                    // it is attached here before Remove. An unknown ID does nothing.
                    WhatsappTemplates _Whatsapp_Templates = GetWhatsappTemplates(ID);
                    if (_Whatsapp_Templates != null)
                    {
                        contex.WhatsappTemplates.Attach(_Whatsapp_Templates);
                        contex.WhatsappTemplates.Remove(_Whatsapp_Templates);
                        contex.SaveChanges();
                    }
                }

            }
            catch (Exception ex)
            {
                // Rethrows the same exception object, with its stack trace restarting at this
                // method.
                throw (ex);
            }


        }


        /// <summary>
        /// Maps the stored codes "1" to "4" onto display labels. Any other value, null included,
        /// gives an empty string.
        /// </summary>
        public static string MessageType(string ID )
        {
            if (ID == "1")
            {
                return "Trans Message";
            }
            else if (ID == "2")
            {
                return "Promo Message";
            }
            else if (ID == "3")
            {
                return "Trans With Media";
            }
            else if (ID == "4")
            {
                return "Promo with Media";
            }
            return "";
        }

        public static WhatsappTemplates GetWhatsappTemplatesFromName(string name)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    // If several templates share the name, one of them is returned, with no
                    // ordering to say which. No match gives null.
                    return db.WhatsappTemplates.Where(x => x.TemplateName == name).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }
    }
   
}
