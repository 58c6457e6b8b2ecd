using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TalviNex;
using TalviNex.Classes;
using ZentaVik;

namespace ObbeMex
{
    /// <summary>
    /// Settings lookup and small conversions the supplier adapters share. The settings are the
    /// Config table rows cached in OBVATOStaticData; a supplier's own credentials (MultiSupplierId)
    /// come from its cached credential set first.
    /// </summary>
    public class Shared
    {
        public static string Value(string Key)
        {
            return CommonFunctions.Value(Key);
        }

        public static string Value(Enum Key)
        {
            return CommonFunctions.Value(Key.ToString());
        }

        /// <summary>
        /// A supplier's own value for Key when MultiSupplierId names a loaded supplier that has
        /// the key; otherwise the portal-wide setting.
        /// </summary>
        public static string Value(string Key, int MultiSupplierId)
        {
            if (MultiSupplierId > 0 && OBVATOStaticData.MultiSupplierInfo != null)
            {
                var supplier = OBVATOStaticData.MultiSupplierInfo.FirstOrDefault(s => s.Id == MultiSupplierId);
                if (supplier != null && supplier.ConfigSetting != null && supplier.ConfigSetting.TryGetValue(Key, out string val))
                {
                    return val;
                }
            }
            return Value(Key);
        }

        /// <summary>The setting converted to T; DefaultValue when the setting is missing or empty.</summary>
        public static T Value<T>(string Key, string DefaultValue)
        {
            string val = Value(Key);
            return (T)Convert.ChangeType(string.IsNullOrEmpty(val) ? DefaultValue : val, typeof(T));
        }

        /// <summary>True only for a setting of "1" or "true".</summary>
        public static bool GetBoolConfigValue(string Key)
        {
            string val = Value(Key);
            return val == "1" || string.Equals(val, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static string StpCabin(string Cabin)
        {
            return ObvatoCabin(Cabin);
        }

        /// <summary>A supplier's cabin code or name as the portal's cabin label; a name it doesn't know stays as given.</summary>
        public static string ObvatoCabin(string Cabin)
        {
            return SabreUtility.GetFareClass_String(Cabin);
        }

        /// <summary>The amount in the session currency (CommonFunctions.getMyCurrency).</summary>
        public static string setMyCurrency(decimal Price)
        {
            return CommonFunctions.getMyCurrency(Price);
        }

        /// <summary>The binding of the back-office billing service: plain HTTP or HTTPS by the caller's address.</summary>
        public static BasicHttpBinding bindboss()
        {
            int timeout = Value<int>("MISC_FlightTimeoutSeconds", "60");
            return Air.CommonServiceUtility.GetBasicHttpBinding(new TimeSpan(0, 0, timeout));
        }

        /// <summary>
        /// The active payment gateways in display order, from the setting PaymentGateway_Provider
        /// ("Name" or "Name:ServiceFees:FeesType" items, comma separated).
        /// </summary>
        public static List<PaymentGateway> GetPaymentGatewayList()
        {
            List<PaymentGateway> list = new List<PaymentGateway>();
            string providers = Value("PaymentGateway_Provider") ?? "";
            foreach (string item in providers.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                string[] parts = item.Split(':');
                PaymentGateway gateway = new PaymentGateway { PaymentGatewayName = parts[0], DisplayIndex = list.Count + 1 };
                if (parts.Length > 1 && decimal.TryParse(parts[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal fees))
                {
                    gateway.ServiceFees = fees;
                }
                if (parts.Length > 2)
                {
                    gateway.FeesType = parts[2];
                }
                list.Add(gateway);
            }
            return list;
        }
    }
}
