/*
 * Holds one package service rule: the service type and who it applies to, sale and travel date
 * ranges kept as strings, and a booking-day window. It also carries slab and amount fields, ADT,
 * CHD and INF amounts, passenger-count bounds, a fee type, sequencing, and active and retain
 * flags.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;


namespace TalviNex.AdminModel
{
    public class PackageServiceRule
    {


        public int ServiceRuleId { get; set; }


        public string ServiceType { get; set; }



        public string AppliedTo { get; set; }



        public string SaleDateFrom { get; set; }


        public string SaleDateTo { get; set; }



        public string TravelDateFrom { get; set; }


        public string TravelDateTo { get; set; }


        public int? BookFromDays { get; set; }


        public int? BookToDays { get; set; }

        public string SlabApplyOn { get; set; }


        public string IsAmountPercentage { get; set; }


        /// <summary>
        /// TxtAmountPercentage and the ADT, CHD and INF amounts share one pattern: digits with an
        /// optional single dot, so "7.25" matches and "7,25" fails. None is [Required], and an
        /// empty value skips the pattern check.
        /// </summary>
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public string TxtAmountPercentage { get; set; }

        public string ApplyOn { get; set; }
        public string ServiceFeeType { get; set; }
        public string Remarks { get; set; }
        public string ApplicableType { get; set; }
        public int ExecutionSequence { get; set; }
        public bool IsActive { get; set; }
        public bool IsRetain { get; set; }
        public string AppliedTo_List { get; set; }

        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public string ADTAmountPercentage { get; set; }

        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public string CHDAmountPercentage { get; set; }

        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]

        public string INFAmountPercentage { get; set; }

        public int FromPax { get; set; }
        public int ToPax { get; set; }
        public string PSName { get; set; }
    }
}
