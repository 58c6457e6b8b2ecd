/*
 * Models for a visa details reply. GetVisaDetailsRS can receive its result under either of two
 * property names, and ActualResult returns whichever one is filled. The result holds a message, a
 * session id and a VisaDetails record. That record has passenger counts, guarantor fields, a
 * passenger list, fees and a status.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class GetVisaDetailsByVisaNumberResult
    {
        public string Message { get; set; }
        public string SessionID { get; set; }
        public VisaDetails VisaDetails { get; set; }
        
    }
    public class GetVisaDetailsRS
    {        
        public GetVisaDetailsByVisaNumberResult GetVisaDetailsByVisaNumberResult { get; set; }
        public GetVisaDetailsByVisaNumberResult GetVisaDetailsResult { get; set; }
        /// <summary>
        /// JsonIgnore keeps ActualResult out of Newtonsoft serialization, so it is neither written
        /// nor read. It is only computed from the two properties above.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public GetVisaDetailsByVisaNumberResult ActualResult
        {
            get
            {
                // GetVisaDetailsByVisaNumberResult wins whenever it is non-null. If both
                // properties are set, GetVisaDetailsResult is ignored. If both are null, the
                // result is null.
                return GetVisaDetailsByVisaNumberResult != null ? GetVisaDetailsByVisaNumberResult : GetVisaDetailsResult;
            }
        }
    }  
    public class VisaDetails
    {         
        public int Adults { get; set; }
        public string Agent { get; set; }
        public int Children { get; set; }
        public string CreatedOn { get; set; }        
        public string CreditMode { get; set; }
        public string CurrencyCode { get; set; }
        public string DocDate { get; set; }
        public string DocNumber { get; set; }
        public string DocType { get; set; }
        public string GuarantorEmail { get; set; }
        public string GuarantorMobileNo { get; set; }
        public string GuarantorName { get; set; }
        public string GuarantorNationality { get; set; }
        public string GuarantorPassportNo { get; set; }
        public string GuarantorVisaExpiryDate { get; set; }
        public string GuarantorVisaNo { get; set; }
        public int Infants { get; set; }
        public string Location { get; set; }
        public List<PaxDetail> Passengers { get; set; }
        public string SettlementMode { get; set; }
        /// <summary>
        /// Status is typed object, so its runtime shape depends on whatever is assigned or
        /// deserialized into it.
        /// </summary>
        public object Status { get; set; }
        public decimal ToCollect { get; set; }
        public int VisaId { get; set; }
        public string VisaTypeName { get; set; }
        /// <summary>
        /// VisaUrgentFee is a double while ToCollect is a decimal. C# will not combine the two in
        /// arithmetic without an explicit conversion.
        /// </summary>
        public double VisaUrgentFee { get; set; }
        public string VisaUrgentStatus { get; set; }
    }
   
}
