using System;
using System.Collections.Generic;

namespace TalviNex.Comman
{
    public class EmailConfiguration
    {
    }
}
