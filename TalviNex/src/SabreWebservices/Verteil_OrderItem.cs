/*
 * Holds a value string and an Owner string. The copy constructor assigns both from another
 * instance, and a null argument throws NullReferenceException.
 */
using System;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class Verteil_OrderItem
    {
        public string value { get; set; }
        public string Owner { get; set; }
        public Verteil_OrderItem() { }
        public Verteil_OrderItem(Verteil_OrderItem verteil_OrderItem)
        {
            this.value = verteil_OrderItem.value;
            this.Owner = verteil_OrderItem.Owner;
        }
    }
}
