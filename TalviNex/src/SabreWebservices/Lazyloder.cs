/*
 * Groups one supplier's air results with its name and a service-fee flag. The copy constructor
 * builds a fresh list, adding a new AirResult made from each source item.
 */
using System.Collections.Generic;

namespace TalviNex.SabreWebservices {
    [System.Serializable]
    public class Lazyloder {
        public bool IsServiceFeeApplied { get; set; }
        public string SupplierName { get; set; }
        public List<AirResult> SupplierAirResults { get; set; }

        public Lazyloder(Lazyloder objLazyloder) {
            this.IsServiceFeeApplied = objLazyloder.IsServiceFeeApplied;
            this.SupplierName = objLazyloder.SupplierName;
            // A null source list stays null rather than becoming empty.
            if (objLazyloder.SupplierAirResults != null) {
                this.SupplierAirResults = new List<AirResult>();
                foreach (var s in objLazyloder.SupplierAirResults) {
                    this.SupplierAirResults.Add(new AirResult(s));
                }
            }
        }
    }
}
