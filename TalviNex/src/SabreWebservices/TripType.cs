/*
 * Wraps a single string in a lowercase-named property called value.
 */
namespace TalviNex.SabreWebservices
{
    public class TripType
    {
        public string value { get; set; }
    }
}
