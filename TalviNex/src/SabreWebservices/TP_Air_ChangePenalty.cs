using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_ChangePenalty
    {

        public TP_Air_ChangePenalty()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_ChangePenalty(TP_Air_ChangePenalty obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
