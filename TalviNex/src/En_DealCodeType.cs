/*
 * Eight deal code kinds, AAA 0 through MasterDealCode 7.
 */
namespace TalviNex
{
    public enum En_DealCodeType
    {
        AAA, Agency, Corporate, SubAgency, General, FZ,WAB,MasterDealCode
    }  
}
