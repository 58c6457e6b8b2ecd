/*
 * Declares an empty class with no members, so its instances carry no data.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Admin
{
    public class PortalSetting
    {
    }
}
