/*
 * Reads and writes CMS category rows and related lookups, opening a new STPEntities context inside
 * each method, so no state is shared between calls and every result is materialized before its
 * context is disposed. Query methods filter categories by language, type and visibility. Add and
 * Edit stamp audit fields from the current request's user before saving. FetchCategoryData pages a
 * view and shapes it as grid JSON. Several methods log the method name and inputs and then
 * rethrow, so callers still receive the original exception.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using ZentaVik;
using TalviNex;
using MELTAFEN.Models;
using STPSessionHelper;

namespace VALDEDOR.CMS
{
    public class CategoryBAL
    {
        /// <summary>
        /// List all Record
        /// </summary>
        /// <returns></returns>
        public List<Cms_Category> SelectAll(int LanguageId,int TypeId)
        {
            using (var db = new STPEntities())
            {
                // ToList runs the query while the context is still open, and no matching row gives
                // an empty list rather than null.
                return db.Cms_Category.Where(m => m.LanguageId == LanguageId && m.TypeId == TypeId).ToList();

            }
        }

        /// <summary>
        /// Get List Category
        /// </summary>
        /// <returns></returns>
        public List<Cms_Category> FetchAll()
        {
            using (var db = new STPEntities())
            {
                // Rows whose KeyName is null are left out, and all languages and types are
                // returned together.
                return db.Cms_Category.Where(c => c.KeyName != null).ToList();
            }
        }
        public List<Cms_Category> SeletCategory()
        {
            using (var db = new STPEntities())
            {
                return db.Cms_Category.ToList();
            }
        }
        public List<Language> FetchLanguage()
        {
            using (var db = new STPEntities())
            {
                // Only published languages are returned, ordered by LanguageId so the order stays
                // stable between calls.
                return db.Language.Where(c => c.Published==true).OrderBy(c => c.LanguageId).ToList();
            }
        }

        /// <summary>
        /// List all Record
        /// </summary>
        /// <returns></returns>
        public List<Cms_Category> SelectAllVisibleCategory(int LanguageId, int TypeId)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // A row must be marked visible and match both the language and the type, and
                    // the bare throw keeps the original stack trace after logging.
                    return db.Cms_Category.Where(m => m.Visible == true && m.LanguageId == LanguageId && m.TypeId == TypeId).ToList();
                }
            }
            catch (Exception ex)
            {

                Log.Error($"Error in {nameof(this.SelectAllVisibleCategory)} LanguageId: {LanguageId} TypeId:{TypeId} CMS.CategoryBAL", ex);
                throw;
            }

        }
        /// <summary>
        /// List all PackageCategory
        /// </summary>
        /// <returns></returns>
        public List<Sp_PackageCategory_Result> PackageCategory(int LanguageId, int TypeId)
        {
            using (var db = new STPEntities())
            {
                // The stored procedure takes TypeId first and LanguageId second, the reverse of
                // this method's parameter order.
                return db.Sp_PackageCategory(TypeId, LanguageId).ToList();

            }
        }
        /// <summary>
        /// Get List Category
        /// </summary>
        /// <returns></returns>
        public List<Cms_Category> FetchAllCategoryTypeiwse(int typeId)
        {
            using (var db = new STPEntities())
            {
                // Unlike SelectAllVisibleCategory, this does not filter on language, so every
                // visible category of the type is returned.
                return db.Cms_Category.Where(m => m.Visible == true && m.TypeId ==typeId).ToList();
            }
        }

        /// <summary>
        /// Get recird either single or collection of records using where condition
        /// </summary>
        /// <param id=""></param>
        /// <returns>FetchById</returns>
        public Cms_Category FetchById(int Categoryid)
        {
            try
            {
                using (var db = new STPEntities())
                {

                    {
                        // SingleOrDefault returns null when no row has the id and throws when more
                        // than one does; that exception is logged below.
                        return db.Cms_Category.Where(c => c.CategoryId == Categoryid).SingleOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in {nameof(this.FetchById)} Categoryid: {Categoryid} CMS.CategoryBAL", ex);
                throw;
            }


        }

        /// <summary>
        /// Add Record -  Insert
        /// </summary>
        /// <param id=""></param>
        /// <returns>N/a</returns>
        public void Add(Cms_Category objcategory)
        {
            
                try
                {
                    using (var db = new STPEntities())
                    {
                        // Audit fields are written onto the caller's object before it is added, so
                        // that instance carries them after the save.
                        objcategory.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                        objcategory.CreatedOn = DateTime.Now;
                        db.Cms_Category.Add(objcategory);
                        db.SaveChanges();
                    }
                }

                catch (Exception ex)
                {
                    Log.Error("Error in Add CMS.CategoryBAL", ex);
                    throw;
                }
            }

        /// <summary>
        /// Edit Record-Edit
        /// </summary>
        /// <param id=""></param>
        /// <returns>N/a</returns>
        public void Edit(Cms_Category objcategory)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Attach and then Update mark the whole entity as modified, so every column is
                    // written, including any the caller left at default values.
                    db.Cms_Category.Attach(objcategory);
                    objcategory.ModifiedBy = HttpContextHelper.Current.User.Identity.Name;
                    objcategory.ModifiedOn = DateTime.Now;
                    db.Cms_Category.Update(objcategory);
                    db.SaveChanges();
                }
            }

            catch (Exception ex)
            {
                Log.Error("Error in Edit CMS.CategoryBAL", ex);
                throw;
            }
        }

        /// <summary>
        /// Delete - Delete
        /// </summary>
        /// <param id=""></param>
        /// <returns>N/a</returns>
        public void Delete(int categoryid)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // Single throws when the id does not exist, so deleting a missing category is
                    // logged and rethrown rather than ignored.
                    var objCategory = db.Cms_Category.Single(c => c.CategoryId == categoryid);
                    db.Cms_Category.Remove(objCategory);
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in {nameof(this.Delete)} Categoryid: {categoryid} CMS.CategoryBAL", ex);
                throw;
            }
        }
        /// <summary>
        /// Show record in listing Page
        /// </summary>
        /// <returns></returns>
        public JsonResult FetchCategoryData(GridSettings grid)
        {
            using (var db = new STPEntities())
            {
                int total;
                // Rows are ordered by CategoryId before the grid settings are applied, and the
                // extension reports the matched row count through total.
                var data = db.vw_Cms_Category.OrderBy(c => c.CategoryId).AsQueryable().GridCommonSettings(grid, out total);
                // The page count rounds up; for example, 45 records with a PageSize of 10 give
                // Ceiling(4.5) = 5 pages.
                var output = new
                {
                    total = (int)Math.Ceiling((double)total / grid.PageSize),
                    page = grid.PageIndex,
                    records = total,
                    rows = (
                        from host in data
                        select new
                        {
                            CategoryId = host.CategoryId,
                            Title = host.Title,
                            Description = host.Description,
                            Language = host.LanguageId == 1 ? "English" :  host.LanguageId==2?"Arabic": host.LanguageId==3?"Chinese": host.LanguageId==4?"Italian": host.LanguageId==5? "Spanish":"Kurdish",
                            Visible = host.Visible,
                            Featured = host.Featured,
                            CreatedBy = host.CreatedBy,
                            CreatedOn = host.CreatedOn,
                            Type = host.TypeId.ToString().Equals("1")?"Holiday Package":host.TypeId.ToString().Equals("2")?"Activities":host.TypeId.ToString().Equals("3")?"Hotel":host.TypeId.ToString().Equals("4")?"Transfer"
                                        :host.TypeId.ToString().Equals("5")?"Visa" : host.TypeId.ToString().Equals("6") ? "Tour Package" : ""
                        }
                        ).ToArray()

                };
                return new JsonResult(output);
            }
        }
        public List<Sp_FeaturedCategory_Result> FeaturedCategory(int Take, int LanguageId, int TypeId)
        {
            try
            {
                using (var db = new STPEntities())
                {
                    // At most Take rows are kept, and only rows with a base currency have their
                    // Price converted, while the rest keep the price the procedure returned.
                    var objList = db.Sp_FeaturedCategory(TypeId, LanguageId).Take(Take).ToList();
                    for (int i = 0; i < objList.Count; i++)
                    {
                        if (objList[i].PriceBaseCurrency != null)
                            objList[i].Price= CommonFunctions.getPackagePrice(objList[i].PriceBaseCurrency, objList[i].Price);

                    }
                    db.Dispose();
                    return objList;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in {nameof(this.FeaturedCategory)} LanguageId: {LanguageId} TypeId:{TypeId} CMS.CategoryBAL", ex);
                throw;
            }
        }



        /// <summary>
        /// Get List Category
        /// </summary>
        /// <returns></returns>
        public List<Cms_Category> FetchAllCategoryPackage()
        {
            using (var db = new STPEntities())
            {
                // Visible categories of every language and type are returned together.
                return db.Cms_Category.Where(c => c.Visible==true).ToList();
            }
        }
        public int CategoryId(int category)
        {
            using (var db = new STPEntities())
            {
                // The matches are materialized and the first one is read, which throws
                // ArgumentOutOfRangeException when no category has that id; otherwise the same id
                // that was passed in is returned.
                return db.Cms_Category.Where(p=>p.CategoryId== category).ToList()[0].CategoryId;
            }
        }

    }
}
