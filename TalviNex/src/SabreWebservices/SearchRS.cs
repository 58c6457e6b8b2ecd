using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>The search's trip details the QC-attribute step checks for (session TripDetails).</summary>
    public class SearchRS
    {
    }
}
