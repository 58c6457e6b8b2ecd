/*
 * Pairs a PaxID with a PaxType string; the copy constructor copies both, and passing null as the
 * source throws NullReferenceException.
 */
#nullable disable

namespace TalviNex.SabreWebservices
{
    public class PC_PaxList
    {
        public string PaxID { get; set; }
        public string PaxType { get; set; }

        public PC_PaxList()
        { }

        public PC_PaxList(PC_PaxList ObjBadrAirPAXReferenceKey)
        {
            this.PaxID = ObjBadrAirPAXReferenceKey.PaxID;
            this.PaxType = ObjBadrAirPAXReferenceKey.PaxType;
        }
    }
}
