/*
 * Three distribution system suppliers valued 0 to 2 in declaration order.
 */
namespace TalviNex
{
    public enum En_GDSSupplier
    {
        Amadeus, Sabre, TravelPort
    }  
}
