/*
 * Groups the ancillary services chosen for one passenger, identified by PaxIndex. An instance can
 * be built as a copy of another one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class SelectedAncillaryServices
    {
        public int PaxIndex { get; set; }
        public List<AncillaryServices> PassengerAncillaryServices { get; set; }
        public SelectedAncillaryServices()
        {

        }
        /// <summary>
        /// PaxIndex is assigned directly, and a null PassengerAncillaryServices stays null.
        /// Otherwise each entry goes to the AncillaryServices constructor that takes an
        /// AncillaryServices, giving a new list in the same order. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public SelectedAncillaryServices(SelectedAncillaryServices objSelectedAncillaryServices)
        {
            this.PaxIndex = objSelectedAncillaryServices.PaxIndex;
            if (objSelectedAncillaryServices.PassengerAncillaryServices != null)
            {
                List<AncillaryServices> oLstAncillaryServices = new List<AncillaryServices>();
                for (int i = 0; i < objSelectedAncillaryServices.PassengerAncillaryServices.Count(); i++)
                {
                    oLstAncillaryServices.Add(new AncillaryServices(objSelectedAncillaryServices.PassengerAncillaryServices[i]));
                }
                PassengerAncillaryServices = oLstAncillaryServices;
            }
        }
    }
}
