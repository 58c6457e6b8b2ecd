/*
 * Carries one passenger's Key, PaxType and PaxId; the copy constructor copies all three values, so
 * the copy shares only immutable strings, and a null source throws NullReferenceException.
 */
using System;

#nullable disable

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class AirIndiaExpressPassengerKey
    {
        public String Key { get; set; }
        public String PaxType { get; set; }
        public Int32 PaxId { get; set; }
        public AirIndiaExpressPassengerKey()
        { }
        public AirIndiaExpressPassengerKey(AirIndiaExpressPassengerKey objFlyaDealPassengerKey)
        {
            this.Key = objFlyaDealPassengerKey.Key;
            this.PaxType = objFlyaDealPassengerKey.PaxType;
            this.PaxId = objFlyaDealPassengerKey.PaxId;
        }
    }
}
