/*
 * Declares a class with no members, so instances carry no data.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Users
{
    public class GenericValue
    {
    }
}
