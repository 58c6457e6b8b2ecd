using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_FareInfo
    {

        public TP_Air_FareInfo()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_FareInfo(TP_Air_FareInfo obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
