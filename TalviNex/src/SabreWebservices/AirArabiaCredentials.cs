using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class AirArabiaCredentials
    {

        public AirArabiaCredentials()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public AirArabiaCredentials(AirArabiaCredentials obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
