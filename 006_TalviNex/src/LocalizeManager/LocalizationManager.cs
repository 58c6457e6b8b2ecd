using System;
using System.Collections.Generic;

namespace LocalizeManager
{
    public class LocalizationManager
    {
    }
}
