using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    public class ExtraService
    {

        public ExtraService()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public ExtraService(ExtraService obj)
        {
            if (obj == null)
            {
                return;
            }
        }
    }
}
