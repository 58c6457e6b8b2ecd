using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_Web
    {
        En_Web_Setting_Key,
        En_BackOffice_Provider
    }
}
