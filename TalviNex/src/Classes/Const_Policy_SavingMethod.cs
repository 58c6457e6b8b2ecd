/*
 * Seven distinct short codes naming ways to save an operation, result or condition; "IN" is a
 * prefix of "INO", so only whole-string comparison tells those two apart.
 */
using System.Reflection.Emit;

namespace TalviNex.Classes
{
    public class Const_Policy_SavingMethod
    {
        public const string UpdateCurrent = "UC";
        public const string InsertNewOperation = "INO";
        public const string InsertNewChildOperation = "IC";
        public const string InsertNewOperationSameLevel = "IN";

        public const string UpdateResultForCurrent = "UR";
        public const string DeleteResult = "DR";



        public const string DeleteCurrnetCodition = "DC";

    }
}
