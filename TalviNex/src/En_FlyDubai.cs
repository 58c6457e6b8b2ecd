/*
 * Rule kinds numbered implicitly, with FzSpecialOfferRule at 3 and the last member at 7.
 */
namespace TalviNex
{
    public enum En_FlyDubai
    {
        /// <summary>
        /// FzPayToChangeRule is 0.
        /// </summary>
        FzPayToChangeRule, FzFreeToChangeRule, FzBusinessRule, FzSpecialOfferRule,
        HB,
        HF,
        FB,
        FF 
    }  
}
