/*
 * Two confirm pages, Flight as 0 and Hotel as 1.
 */
namespace TalviNex
{
    public enum En_CrossSaleConfirmPage
    {
        Flight, Hotel
    }
}
