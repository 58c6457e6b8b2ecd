using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class TP_Air_FareNote
    {

        public TP_Air_FareNote()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public TP_Air_FareNote(TP_Air_FareNote obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
