using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_HostToken
    {

        public TP_Air_HostToken()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_HostToken(TP_Air_HostToken obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
