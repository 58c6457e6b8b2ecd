/*
 * Five string keys for one supplier; values equal names exactly, so the lowercase authcode and
 * secretkey parts stay lowercase in the key text.
 */
namespace TalviNex.Classes
{
    public class Const_IKGlobal
    {
        public Const_IKGlobal() { }
        public const string IKGlobal_IsActive = "IKGlobal_IsActive";
        public const string IKGlobal_authcode = "IKGlobal_authcode";
        public const string IKGlobal_Currency = "IKGlobal_Currency";
        public const string IKGlobal_secretkey = "IKGlobal_secretkey";
        public const string IKGlobal_URL = "IKGlobal_URL";
    }
}
