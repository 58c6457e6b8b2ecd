/*
 * Holds one queued booking record's result: PNR number, error text, creation date, remark,
 * passenger details, supplier code and ProLocator.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.SabreWebservices
{
    public class AirQueueResult
    {
        public string PNRNo { get; set; }
        public string Error { get; set; }
        public DateTime creationDate { get; set; }
        public string remark { get; set; }
        public List<PassengerDetails> PassangerDetails { get; set; }
        public string supplierCode { get; set; }
        public string ProLocator { get; set; }
    }
}
