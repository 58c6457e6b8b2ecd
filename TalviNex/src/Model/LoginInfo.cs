/*
 * Declares an empty class with no members.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class LoginInfo
    {
    }
}
