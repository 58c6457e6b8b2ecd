/*
 * Serializable holder for one supplier's standard extras: a seat directory name, a meal order
 * code, a drink and a baggage charge; it has no logic, and BaggageCharges reads 0 until set.
 */
using System;


namespace TalviNex.SabreWebservices
{
    #region
    [Serializable]
    public class StandardServices
    {
        public string SupplierCode
        {
            get;
            set;
        }
        public string SeatDirectoryName
        {
            get;
            set;
        }
        public string MealOrderCode
        {
            get;
            set;
        }
        public string Drink
        {
            get;
            set;
        }
        public decimal BaggageCharges
        {
            get;
            set;
        }

    }
    #endregion
}
