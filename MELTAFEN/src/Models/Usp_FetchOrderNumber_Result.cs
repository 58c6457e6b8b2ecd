/*
 * Redeclares OrderDetails, hiding the base property, and keeps a private copy and the base value
 * in step through one setter.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace MELTAFEN.Models;

public class Usp_FetchOrderNumber_Result : Usp_FetchOrderNumberResult
{
    private string _orderDetails;

    [DataMember]
    public string OrderDetails
    {
        get
        {
            return _orderDetails;
        }
        set
        {
            if (_orderDetails != value)
            {
                _orderDetails = value;
                // Mirroring keeps reads through a base-typed reference equal to this property, as
                // long as every write goes through this setter.
                base.OrderDetails = value;
            }
        }
    }
}
