/*
 * Wraps a single nullable bool Result, so it has three states: true, false or null.
 */
using System;

namespace MELTAFEN.Models
{
    public class Usp_IsIpAddress_BlockedResult
    {
        public Nullable<bool> Result { get; set; }
    }
}
