/*
 * Holds a passenger's Key, PaxType and PaxId; the copy constructor reads all three from the
 * source, which must not be null, leaving no shared mutable state.
 */
using System;

#nullable disable

namespace TalviNex.SabreWebservices
{
    public class AkasaAirPassengerKey
    {
        public String Key { get; set; }
        public String PaxType { get; set; }
        public Int32 PaxId { get; set; }
        public AkasaAirPassengerKey()
        { }
        public AkasaAirPassengerKey(AkasaAirPassengerKey objAkasaAirPassengerKey)
        {
            this.Key = objAkasaAirPassengerKey.Key;
            this.PaxType = objAkasaAirPassengerKey.PaxType;
            this.PaxId = objAkasaAirPassengerKey.PaxId;
        }
    }
}
