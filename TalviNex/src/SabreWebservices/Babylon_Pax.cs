/*
 * Pairs a PaxID with a PTC string; copying takes both values, and a null source throws.
 */
#nullable disable

namespace TalviNex.SabreWebservices
{
    public class Babylon_Pax
    {
        public string PaxID { get; set; }
        public string PTC { get; set; }
        public Babylon_Pax()
        { }
        public Babylon_Pax(Babylon_Pax source)
        {
            PaxID = source.PaxID;
            PTC = source.PTC;
        }
    }
}
