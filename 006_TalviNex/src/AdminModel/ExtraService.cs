using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    public class ExtraService
    {
        public int Id { get; set; }
        public bool IsActive { get; set; }
        public string ServiceType { get; set; }
        public int LanguageId { get; set; }
        public string PlanName { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }

        public ExtraService()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public ExtraService(ExtraService obj)
        {
            if (obj == null)
            {
                return;
            }
            Id = obj.Id;
            IsActive = obj.IsActive;
            ServiceType = obj.ServiceType;
            LanguageId = obj.LanguageId;
            PlanName = obj.PlanName;
            Description = obj.Description;
            Price = obj.Price;
            ModifiedBy = obj.ModifiedBy;
            ModifiedOn = obj.ModifiedOn;
            CreatedOn = obj.CreatedOn;
            CreatedBy = obj.CreatedBy;
        }
    }
}
