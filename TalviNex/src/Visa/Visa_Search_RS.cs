/*
 * Declares a class with no members, so instances carry no data.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class Visa_Search_RS
    {
    }
}
