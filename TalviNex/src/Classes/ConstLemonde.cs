/*
 * Holds four string keys whose values repeat their constant names exactly; the empty constructor
 * builds an object with no state.
 */
namespace TalviNex.Classes
{
    public class ConstLemonde
    { 
        public ConstLemonde() { }
        public const string Lemonde_IsActive = "Lemonde_IsActive";
        public const string Lemonde_UserName = "Lemonde_UserName";
        public const string Lemonde_Password = "Lemonde_Password";
        public const string Lemonde_URL = "Lemonde_URL";
    }
}
