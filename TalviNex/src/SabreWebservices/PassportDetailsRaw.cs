using System;

namespace TalviNex.SabreWebservices
{
    /// <summary>The passport (or date-of-birth) details read for the travellers, kept in the session for the pages.</summary>
    public class PassportDetailsRaw
    {
    }
}
