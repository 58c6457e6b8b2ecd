/*
 * Holds a flight segment's number as text for Air replies.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices.Air
{
    public class Segment
    {
        public string SegmentNo { get; set; }
    }
}
