/*
 * Plain data for an extra service plan, with a copy constructor that duplicates another instance
 * field by field.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    public class ExtraService
    {
        public int? Id { get; set; }
        public bool? IsActive { get; set; }
        public string ServiceType { get; set; }
        public int? LanguageId { get; set; }
        public string PlanName { get; set; }
        public string Description { get; set; }
        public decimal? Price { get; set; }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this one keeps
        /// new ExtraService() available.
        /// </summary>
        public ExtraService()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public ExtraService(ExtraService obj)
        {
            // A null source leaves every property at its default of null, and nothing is thrown.
            if (obj == null)
            {
                return;
            }
            // Every property is a string or a nullable value type, so assignment gives the copy
            // its own values, and changing the copy never changes the source.
            Id = obj.Id;
            IsActive = obj.IsActive;
            ServiceType = obj.ServiceType;
            LanguageId = obj.LanguageId;
            PlanName = obj.PlanName;
            Description = obj.Description;
            Price = obj.Price;
        }
    }
}
