using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_CancelPenalty
    {

        public TP_Air_CancelPenalty()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_CancelPenalty(TP_Air_CancelPenalty obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
