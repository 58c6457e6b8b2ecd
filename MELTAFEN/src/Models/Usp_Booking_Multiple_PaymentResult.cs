namespace MELTAFEN.Models;

public partial class Usp_Booking_Multiple_PaymentResult
{
}
