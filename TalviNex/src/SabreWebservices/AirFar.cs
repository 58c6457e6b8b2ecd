/*
 * Holds one static Title string, shared by all code in the process.
 */
namespace TalviNex.SabreWebservices
{
    public class AirFar
    {
        public static string Title { get; set; }
    }
}
