/*
 * Three string keys for one supplier, activation, URL and token, each equal to its own name.
 */
namespace TalviNex.Classes
{
    public class Const_Fly4All
    {
        public Const_Fly4All() { }
        public const string Fly4All_IsActive = "Fly4All_IsActive";
        public const string Fly4All_URL = "Fly4All_URL";
        public const string Fly4All_Token = "Fly4All_Token";
    }
}
