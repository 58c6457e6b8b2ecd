/*
 * Defines six string constants for a payment provider. The class is named PayFort, but the values
 * use the Payfort_ casing, and they cover username, test switch, password, secret key, URL and
 * fee.
 */
namespace TalviNex.Classes
{
    public class Const_PayFort
    {
        public const string Payfort_UserName = "Payfort_UserName";
        public const string Payfort_IsTest = "Payfort_IsTest";
        public const string Payfort_Password = "Payfort_Password";        
        public const string Payfort_SecretKey = "Payfort_SecretKey";

        public const string Payfort_Url = "Payfort_Url";
        public const string Payfort_Fee = "Payfort_Fee";
        

    }
}
