/*
 * Maps an Amount element: the Type attribute labels the value and the element's text content holds
 * it as a string, so callers parse it themselves.
 */
using System.ComponentModel.DataAnnotations;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace TalviNex.Insurance
{
    [XmlRoot(ElementName = "Amount")]
    public class Amount
    {

        [XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
