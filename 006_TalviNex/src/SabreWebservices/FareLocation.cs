using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class FareLocation
    {

        public FareLocation()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public FareLocation(FareLocation obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
