using System;
using System.Collections.Generic;

namespace TalviNex
{
    /// <summary>
    /// Web setting keys and their values, as nested enums (En_Web.En_Web_Setting_Key.X).
    /// </summary>
    public static class En_Web
    {
        public enum En_Web_Setting_Key
        {
            BackOffice_Provider
        }

        public enum En_BackOffice_Provider
        {
            STFS
        }
    }
}
