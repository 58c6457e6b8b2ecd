using System;
using System.Collections.Generic;

namespace TalviNex.Insurance
{
    public class Ins_Product_BenifitDetails
    {

        public Ins_Product_BenifitDetails()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public Ins_Product_BenifitDetails(Ins_Product_BenifitDetails obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
