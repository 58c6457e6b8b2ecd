/*
 * Three payment stages, Apiso 0, BSP 1 and CASH 2.
 */
namespace TalviNex
{
    public enum En_FormOfPaymentStage
    {
        Apiso, BSP, CASH
    }  
}
