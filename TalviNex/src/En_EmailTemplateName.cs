/*
 * Seven template names, Air_Booking_Pax 0 through ErrorLogMail 6.
 */
namespace TalviNex
{
    public enum En_EmailTemplateName
    { 
        Air_Booking_Pax, Air_Booking_Agency, UserRegistration, CreateUser, Insurance_Booking, Critical_Error,
        ErrorLogMail
    }  
}
