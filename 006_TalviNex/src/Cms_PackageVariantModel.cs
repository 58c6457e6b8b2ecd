using System;
using System.Collections.Generic;

namespace TalviNex
{
    public class Cms_PackageVariantModel
    {
    }
}
