using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_TaxInfo
    {

        public TP_Air_TaxInfo()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_TaxInfo(TP_Air_TaxInfo obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
