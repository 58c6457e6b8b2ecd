using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using TalviNex;

namespace ObbeMex
{
    /// <summary>TBO conversions also used by other air adapters.</summary>
    public class TBOUtility
    {
        /// <summary>The date in TBO's format (OBVATOStaticData.ST_TBO_DateFormat, dd/MM/yyyy).</summary>
        public static string TBODateFormat(DateTime Date)
        {
            return Date.ToString(OBVATOStaticData.ST_TBO_DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>The object written as XML by XmlSerializer (UTF-16 declaration, as a string writer gives).</summary>
        public static string ToXML(object Obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(Obj.GetType()).Serialize(writer, Obj);
                return writer.ToString();
            }
        }

        /// <summary>TBO's passenger type (1 adult, 2 child, 3 infant, or the word) as ADT, CHD or INF.</summary>
        public static string GetPaxTypeName(string PassengerType)
        {
            switch ((PassengerType ?? "").Trim().ToUpperInvariant())
            {
                case "1":
                case "ADULT":
                case "ADT":
                    return En_PaxType.ADT.ToString();
                case "2":
                case "CHILD":
                case "CHD":
                    return En_PaxType.CHD.ToString();
                case "3":
                case "INFANT":
                case "INF":
                    return En_PaxType.INF.ToString();
                default:
                    return PassengerType;
            }
        }
    }
}
