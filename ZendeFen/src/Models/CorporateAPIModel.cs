/*
 * Defines the JSON shapes of a corporate travel-request API: a request that bundles passenger,
 * trip segment and extra accounting data under a corporate name, the matching response, and
 * several result envelopes. The response mirrors the request but returns a list of segments where
 * the request sends a single one. The envelopes share IsSuccess, StatusCode, Errors and Warning,
 * and differ in the payload they carry. Most of their optional members are marked so
 * Newtonsoft.Json leaves them out of the output when null. DeviceTokenRequest stands apart,
 * pairing a JWT with a device token and type.
 */
using Newtonsoft.Json;
using MELTAFEN.Models;
using TalviNex.TripPlanner;
using System;
using System.Collections.Generic;

namespace ZendeFen.Models
{
    public class TravelRequestApiModel
    {
        public string CorporateName { get; set; }
        public PassengerDetailsRQApiModel PassengerDetailsRQ { get; set; }
        public SegmentDetails_TRRQApiModel SegmentDetailsRQ { get; set; }
        public MissInfoRQApiModel MissInfoRQ { get; set; }
    }
    public class TravelResponseApiModel
    {
        public bool IsSuccess { get; set; }
        public string CorporateName { get; set; }
        /// <summary>
        /// The passenger block in the response reuses the request type PassengerDetailsRQApiModel.
        /// </summary>
        public PassengerDetailsRQApiModel PassengerDetailsRS { get; set; }
        public List<SegmentDetails_TRRQApiModel> SegmentDetailsRS { get; set; }
        public MissInfoRQApiModel MissInfoRS { get; set; }
    }
    public class SegmentDetails_TRRQApiModel
    {
        public string SAPTripID { get; set; }
        public int SeqNumber { get; set; }
        public string DepDate { get; set; }
        public string FromCity { get; set; }
        public string ToCity { get; set; }
        public string MaxCabinClass { get; set; }
        public string TripType { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentCountryOfIssue { get; set; }
        public DateTime? DocumentExpireDate { get; set; }
    }
    /// <summary>
    /// The long members default to 0 when the JSON omits them, so a sent 0 and an absent value read
    /// the same. The string members stay null instead.
    /// </summary>
    public class MissInfoRQApiModel
    {
        public string CostCenter { get; set; }
        public string ChangeAccount { get; set; }
        public long GLNumber { get; set; }
        public long LPONo { get; set; }
        public long CustomerAccountNo { get; set; }
        public long SAPPID { get; set; }
        public long SAPTN { get; set; }
        public string SAPSID { get; set; }
    }
    /// <summary>
    /// Errors here has no NullValueHandling setting, so a null list is written as "Errors": null
    /// instead of being left out.
    /// </summary>
    public class TravelResponseErrorModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public List<object> Errors { get; set; }
    }
    public class TravelRequestApiResultModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        /// <summary>
        /// With NullValueHandling.Ignore, a success result with no errors serializes as
        /// {"IsSuccess":true,"StatusCode":200,"TravelRequests":[...]}, with no Errors or Warning
        /// keys.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Errors { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Warning { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Usp_ApprovedOrderList_New_Result> TravelRequests { get; set; }
    }
    public class TravelRequestDetailsApiModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Errors { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Warning { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TripPlanner TripPlanner { get; set; }
    }
    public class TravelRequestCommonApiModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Errors { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> Warning { get; set; }
        /// <summary>
        /// Responce is typed object, so Newtonsoft.Json writes whatever payload is assigned
        /// according to its runtime type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object Responce { get; set; }
    }
    public class DeviceTokenRequest
    {
        public string JwtToken { get; set; }
        public string DeviceToken { get; set; }
        public string DeviceType { get; set; }
    }
}
