/*
 * Holds one insurance product benefit: its name, a language variant of the name and of its group,
 * its value as text, and a serial label. A copy constructor duplicates all five string values,
 * which is enough for an independent copy because strings cannot be changed in place.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Insurance
{
    public class Ins_Product_BenifitDetails
    {
        public string BenifitName { get; set; }
        public string BenifitName_Lang { get; set; }
        public string GroupName_Lang { get; set; }
        public string Benifit_Value { get; set; }
        public string SrName { get; set; }

        public Ins_Product_BenifitDetails()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public Ins_Product_BenifitDetails(Ins_Product_BenifitDetails obj)
        {
            // A null source leaves all properties null instead of throwing.
            if (obj == null)
            {
                return;
            }
            BenifitName = obj.BenifitName;
            BenifitName_Lang = obj.BenifitName_Lang;
            GroupName_Lang = obj.GroupName_Lang;
            Benifit_Value = obj.Benifit_Value;
            SrName = obj.SrName;
        }
    }
}
