/*
 * Admin operations for visa dynamic field rows: a paged grid read, a duplicate check, and add and
 * update. Each method opens and disposes its own STPEntities context, so calls share no state. Add
 * and Update do no duplicate check of their own; Exists does that test separately. Add and Update
 * return a status string instead of throwing, so callers must compare the result with "success".
 */
using System;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using TalviNex;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Grid page of the visa dynamic fields.
        /// </summary>
        public static JsonResult FetchVisaDynamicFieldMasterData(GridSettings grid)
        {
            using (var context = new STPEntities())
            {
                int totalRecords;
                // ToList loads the whole table into memory, so the grid helper works on that
                // in-memory set and reports the unpaged count through totalRecords.
                var items = context.VisaDynamicFieldMaster.ToList().AsQueryable().GridCommonSettings(grid, out totalRecords);
                // Example: 45 records with PageSize 10 gives 4.5, which rounds up to 5 pages.
                return new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRecords / (double)grid.PageSize),
                    grid.PageIndex,
                    TotalRecords = totalRecords,
                    rows = items
                });
            }
        }

        /// <summary>
        /// True when another field (other id) has the same name, validation, countries and
        /// default values.
        /// </summary>
        public static bool Exists(string FieldName, string ValidationType, string DestinationCountry, string CountryofResidence, string B2BDefaultValue, string B2CDefaultValue, int VisaFieldId)
        {
            using (var context = new STPEntities())
            {
                // Skipping the row's own id keeps an unchanged row from matching itself on update.
                // For a new row, pass an id no stored row has.
                return context.VisaDynamicFieldMaster.Any(f => f.VisaFieldId != VisaFieldId && f.FieldName == FieldName
                    && f.ValidationType == ValidationType && f.DestinationCountry == DestinationCountry
                    && f.CountryofResidence == CountryofResidence && f.B2BDefaultValue == B2BDefaultValue
                    && f.B2CDefaultValue == B2CDefaultValue);
            }
        }

        /// <summary>
        /// Adds a visa dynamic field; "success", or the exception text.
        /// </summary>
        public static string AddVisaDynamicField(VisaDynamicFieldMaster field)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    context.VisaDynamicFieldMaster.Add(field);
                    context.SaveChanges();
                }
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes the whole visa dynamic field row back; "success", or the exception text.
        /// </summary>
        public static string UpdateVisaDynamicField(VisaDynamicFieldMaster field)
        {
            try
            {
                using (var context = new STPEntities())
                {
                    // Update marks every property as modified, so any value left unset on field
                    // overwrites the stored column.
                    context.VisaDynamicFieldMaster.Update(field);
                    context.SaveChanges();
                }
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
