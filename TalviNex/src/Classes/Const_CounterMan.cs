/*
 * Five string keys for one supplier (activation, URL, username, password and currency), each value
 * matching its constant name letter for letter.
 */
namespace TalviNex.Classes
{
    public class Const_CounterMan
    {
        public Const_CounterMan() { }
        public const string CounterMan_IsActive = "CounterMan_IsActive";
        public const string CounterMan_URL = "CounterMan_URL";
        public const string CounterMan_Username = "CounterMan_Username";
        public const string CounterMan_Password = "CounterMan_Password";
        public const string CounterMan_Currency = "CounterMan_Currency";
    }
}
