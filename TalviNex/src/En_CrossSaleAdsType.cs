/*
 * Three cross-sale kinds, Hotel 0, Insurance 1 and MeetGreet 2.
 */
namespace TalviNex
{
    public enum En_CrossSaleAdsType
    {
        Hotel, Insurance, MeetGreet
    }  
}
