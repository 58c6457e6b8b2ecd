/*
 * Describes a chosen extra service by id, type, plan name and price, along with a list of
 * ExtraService items. The copy constructor assigns the scalar fields and rebuilds that list.
 */
using TalviNex.AdminModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class ExtraServicesDetail
    {
        public int ServiceId { get; set; }
        public string ServiceType { get; set; }
        public string SelectedPlanName { get; set; }
        public decimal SelectedPlanPrice { get; set; }
        public List<ExtraService> ExtraServices { get; set; }
        public ExtraServicesDetail()
        {

        }
        /// <summary>
        /// A null argument throws NullReferenceException, and a null ExtraServices stays null.
        /// Otherwise each item goes to the ExtraService constructor that takes an ExtraService, and
        /// the new list keeps the source's order and count.
        /// </summary>
        public ExtraServicesDetail(ExtraServicesDetail ExtraServicesDetails)
        {
            this.ServiceId = ExtraServicesDetails.ServiceId;
            this.ServiceType = ExtraServicesDetails.ServiceType;
            this.SelectedPlanName = ExtraServicesDetails.SelectedPlanName;
            this.SelectedPlanPrice = ExtraServicesDetails.SelectedPlanPrice;
            if (ExtraServicesDetails.ExtraServices != null)
            {
                List<ExtraService> oLstExtraService = new List<ExtraService>();
                for (int i = 0; i < ExtraServicesDetails.ExtraServices.Count(); i++)
                {
                    oLstExtraService.Add(new ExtraService(ExtraServicesDetails.ExtraServices[i]));
                }
                this.ExtraServices = oLstExtraService;
            }
        }
    }
}
