/*
 * Wraps repeated Amount children; XmlElement on a List makes each item a direct Amount child, with
 * no extra wrapper element per list.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Amounts")]
    public class Amounts
    {
        [XmlElement(ElementName = "Amount")]
        public List<Amount> Amount { get; set; }
    }
}
