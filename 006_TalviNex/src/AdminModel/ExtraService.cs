using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    public class ExtraService
    {
    }
}
