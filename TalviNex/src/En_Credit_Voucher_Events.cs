/*
 * Two events, Request as 0 and Reply as 1.
 */
namespace TalviNex
{
    public enum En_Credit_Voucher_Events
    {
        Request, Reply 
        }
}
