/*
 * Wraps one Ref string. The copy constructor assigns it from another instance and throws
 * NullReferenceException if that instance is null.
 */
using System;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class Verteil_OfferRefs
    {
        public string Ref { get; set; }
        public Verteil_OfferRefs()
        {

        }

        public Verteil_OfferRefs(Verteil_OfferRefs verteil_OfferRefs)
        {
            this.Ref = verteil_OfferRefs.Ref;
        }

    }
}
