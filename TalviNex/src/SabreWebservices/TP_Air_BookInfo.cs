using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_BookInfo
    {

        public TP_Air_BookInfo()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_BookInfo(TP_Air_BookInfo obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
