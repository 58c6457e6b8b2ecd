using System;
using System.Collections.Generic;

namespace TalviNex.Insurance
{
    public class Ins_Product_BenifitDetails
    {
    }
}
