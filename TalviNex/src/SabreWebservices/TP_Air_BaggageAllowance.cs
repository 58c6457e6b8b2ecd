using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_BaggageAllowance
    {

        public TP_Air_BaggageAllowance()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_BaggageAllowance(TP_Air_BaggageAllowance obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
