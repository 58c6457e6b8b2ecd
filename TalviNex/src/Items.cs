/*
 * Wraps a list of Item under the property name Item.
 */
using System.Collections.Generic;

namespace TalviNex
{
    public class Items
    {
        public List<Item> Item { get; set; }
    }
}
