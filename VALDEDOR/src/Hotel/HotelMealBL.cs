/*
 * Reads and writes Hotel_Meal rows, opening a new STPEntities context for each call so no entity
 * stays tracked from one method to the next. FetchById is the shared lookup. Update and Delete
 * load the row through it in a separate context, then attach it to a fresh one to change or remove
 * it. FetchGridData pages rows and shapes them for a JSON grid. checkMealName looks for a name
 * clash, and the activation toggle writes IsActive directly through a store command.
 */
using MELTAFEN.Models;
using MELTAFEN.Data;
using TalviNex;
using System;
using System.Collections.Generic;
using System.Linq;


namespace VALDEDOR.Hotel
{
    public class HotelMealBL
    {
        public static Hotel_Meal FetchById(int Id)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // SingleOrDefault returns null when no meal has this ID and throws if more than
                // one does.
                return _DbContext.Hotel_Meal.Where(c => c.MealID == Id).SingleOrDefault();
            }
        }
        public static Microsoft.AspNetCore.Mvc.JsonResult FetchGridData(GridSettings grid)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                int totalRecords;

                // GridCommonSettings applies the grid's paging and reports the full match count
                // through totalRecords. ToArray runs the query while the context is still open.
                var hotelmeal = _DbContext.Hotel_Meal.OrderBy(c => c.MealID).AsQueryable().GridCommonSettings(grid, out totalRecords).ToArray();
                return new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                    page = grid.PageIndex,
                    records = totalRecords,
                    rows = (from host in hotelmeal
                            select new
                            {
                                // The order of values in cell (ID, name, supplier text, active
                                // flag) is the column order the grid receives.
                                id = host.MealID,
                                cell = new object[] { 
                            host.MealID,
                            host.MealName, 
                            host.SupplierText, 
                            host.IsActive,
                        }
                            }).ToArray()
                });
            }
        }
        public static Hotel_Meal checkMealName(int MealID, string MealName)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // The meal being edited is left out of the search, so saving it under its own name
                // finds no clash. A non-null result means another meal already uses the name.
                return _DbContext.Hotel_Meal.Where(c => c.MealID != MealID && c.MealName == MealName).ToList().FirstOrDefault();
            }
        }
        public static void ChangeHotelMealActivationStatus(bool Status, int MealID)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // Status decides which literal, 1 or 0, the command writes to IsActive for this
                // MealID.
                if (Status)
                {
                    _DbContext.ExecuteStoreCommand("update Hotel_Meal set IsActive=1 where MealID='" + MealID.ToString() + "'");
                }
                else
                {
                    _DbContext.ExecuteStoreCommand("update Hotel_Meal set IsActive=0 where MealID='" + MealID.ToString() + "'");
                }
                _DbContext.SaveChanges();
            }
        }
        public static void Insert(Hotel_Meal objHotel_Meal)
        {
            try
            {
                using (STPEntities _DbContext = new STPEntities())
                {
                    _DbContext.Hotel_Meal.Add(objHotel_Meal);
                    _DbContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message text.
                throw new Exception(ex.Message);
            }
        }
        public static void Update(Hotel_Meal objMeal)
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // FetchById loads the row in its own context, so the entity is attached here
                // before the fields are copied onto it. An unknown ID leaves hotelmeal null, and
                // Attach then throws.
                Hotel_Meal hotelmeal = FetchById(objMeal.MealID);
                _DbContext.Hotel_Meal.Attach(hotelmeal);
                hotelmeal.MealID = objMeal.MealID;
                hotelmeal.MealName = objMeal.MealName;
                hotelmeal.SupplierText = objMeal.SupplierText;
                hotelmeal.IsActive = objMeal.IsActive;
                // Modifydate comes from the server clock on every update, whatever value the
                // caller passed.
                hotelmeal.Modifydate = DateTime.Now;
                _DbContext.Hotel_Meal.Update(hotelmeal);
                _DbContext.SaveChanges();
            }
        }
        public static void Delete(int MealID)
        {

            Hotel_Meal objhotelmeal = FetchById(MealID);

            // An unknown ID is ignored without error.
            if (objhotelmeal != null)
            {
                using (STPEntities _DbContext = new STPEntities())
                {
                    // The entity was fetched in another context, so Attach followed by Remove
                    // marks it deleted here. SaveChanges then issues the delete.
                    _DbContext.Hotel_Meal.Attach(objhotelmeal);
                    _DbContext.Hotel_Meal.Remove(objhotelmeal);
                    _DbContext.SaveChanges();
                }
            }
        }
        public static List<Hotel_Meal> FetchAllMeal()
        {
            using (STPEntities _DbContext = new STPEntities())
            {
                // Only active meals are returned, while the grid lists every meal.
                return _DbContext.Hotel_Meal.Where(c => c.IsActive == true).ToList();
            }
        }
    }
}
