using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class PaxType
    {

        public PaxType()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public PaxType(PaxType obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
