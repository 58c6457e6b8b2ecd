/*
 * Holds one row of a rule list: ids, attribute, operation and value fields, success and fail ids,
 * an action id, message text and two counts. The class has only public auto-properties with no
 * logic, and every value-type field is nullable.
 */
using System;

namespace MELTAFEN.Models
{
    public class usp_GetTravelPolicyCheckList_ByCorporateResult
    {
        /// <summary>
        /// StId, SuccessStId, FailStId and startstid all share the Nullable&lt;long&gt; type, so
        /// one row's success or fail value can be compared directly with another row's StId.
        /// </summary>
        public Nullable<long> StId { get; set; }
        public Nullable<long> OpId { get; set; }
        public string Attribute { get; set; }
        public string Operation { get; set; }
        public string AttributeValue { get; set; }
        public Nullable<long> SuccessStId { get; set; }
        public Nullable<long> FailStId { get; set; }
        public string GroupOp { get; set; }
        /// <summary>
        /// Declared as nullable short, narrower than the long ids above.
        /// </summary>
        public Nullable<short> ActionId { get; set; }
        public string SuggestionText { get; set; }
        public Nullable<long> startstid { get; set; }
        /// <summary>
        /// IsSuccess and IsChecked are separate nullable bools, so each can be true, false or null
        /// on its own.
        /// </summary>
        public Nullable<bool> IsSuccess { get; set; }
        public Nullable<bool> IsChecked { get; set; }
        public string Service { get; set; }
        public string PolicyReturnMessage { get; set; }
        public string MessagingDetail { get; set; }
        public string VATDetail { get; set; }
        public string RestrictedSupplier { get; set; }
        /// <summary>
        /// Two separate nullable counts; no total is kept, and adding them gives null if either one
        /// is null.
        /// </summary>
        public Nullable<int> ManipulatedCount { get; set; }
        public Nullable<int> UnManipulatedCount { get; set; }
    }
}
