using System;

namespace TalviNex.Tour
{
    /// <summary>
    /// The tour tab's search request on the home page (HomePageViewModel); no member of it is read yet.
    /// </summary>
    [Serializable]
    public class Tour_Search_RQ
    {
    }
}
