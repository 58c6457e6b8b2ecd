/*
 * Maps a result set type and concurrency pair to a small code through a seven-row static table,
 * answers feature questions about that code and builds the matching result set wrapper. Callers
 * turn the pair into a code with getRsetTypeCode, directly or through the two-argument overloads,
 * and then pass the code to the one-argument predicates, createScrollResultSet, getScrollType or
 * getUpdateConcurrency, which all index the same table. Two string helpers rewrite SQL text: one
 * strips a trailing for update clause, and the other inserts rowid after the first select.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.driver
{
    [Modifiers(Modifiers.Super)]
    internal sealed class ResultSetUtil : java.lang.Object
    { 
        [Modifiers(Modifiers.Static | Modifiers.Final)]
        internal static int[][] s_allRsetTypes;

        internal ResultSetUtil()
        {
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        internal static int getRsetTypeCode(int type, int concurMode)
        {
            // Linear scan in which the first row matching both values gives the code. Row 0 holds
            // zeros, so a pair of two zeros maps to code 0, which createScrollResultSet rejects.
            // An unmatched pair goes to DBError error 68.
            for (int code = 0; code < s_allRsetTypes.Length; code++)
            {
                if (s_allRsetTypes[code][0] == type && s_allRsetTypes[code][1] == concurMode)
                {
                    return code;
                }
            }
            DBError.throwSqlException(68);
            return 0;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public static bool needCache(int type)
        {
            bool result;
            // Codes 3 to 6 need a cache, and codes 0 to 2 do not.
            if (type < 3)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public static bool supportRefreshRow(int type)
        {
            bool result;
            // Only codes 4 and above support refreshing a row.
            if (type < 4)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public static bool needIdentifier(int type)
        {
            bool result;
            // Only codes 1 and 3 skip the identifier; every other code, 0 included, needs one.
            if (type == 1 || type == 3)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        internal static OracleResultSet createScrollResultSet(ScrollRsetStatement scrollStmt, OracleResultSet rs, int type)
        {
            // Code 1 returns the base set unchanged. Codes 3 and 5 wrap it in a scrollable or
            // sensitive scrollable set, code 2 adds only an updatable layer, and codes 4 and 6 put
            // the updatable layer over the scrollable one. The cast to OracleResultSetImpl fails
            // for any other base set class. Codes outside 1 to 6 reach DBError.check_error(23,
            // null).
            switch (type)
            {
                case 1:
                    return rs;
                case 2:
                    return new UpdatableResultSet(
                        scrollStmt, (OracleResultSetImpl)rs, getScrollType(type), getUpdateConcurrency(type));
                case 3:
                    return new ScrollableResultSet(
                        scrollStmt, (OracleResultSetImpl)rs, getScrollType(type), getUpdateConcurrency(type));
                case 4:
                {
                    ScrollableResultSet scrollableResultSet = new ScrollableResultSet(
                        scrollStmt, (OracleResultSetImpl)rs, getScrollType(type), getUpdateConcurrency(type));
                    return
                        new UpdatableResultSet(
                            scrollStmt, scrollableResultSet, getScrollType(type), getUpdateConcurrency(type));
                }
                case 5:
                    return
                        new SensitiveScrollableResultSet(
                            scrollStmt, (OracleResultSetImpl)rs, getScrollType(type), getUpdateConcurrency(type));
                case 6:
                {
                    SensitiveScrollableResultSet sensitiveScrollableResultSet = new SensitiveScrollableResultSet(
                        scrollStmt, (OracleResultSetImpl)rs, getScrollType(type), getUpdateConcurrency(type));
                    return
                        new UpdatableResultSet(
                            scrollStmt, sensitiveScrollableResultSet, getScrollType(type), getUpdateConcurrency(type));
                }
            }
            DBError.check_error(23, null);
            return null;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        internal static string removeForUpdate(string sqlText)
        {
            string lowerSql = java.lang.String.instancehelper_toLowerCase(sqlText);
            string original = sqlText;
            int length = java.lang.String.instancehelper_length(original);
            // The last "for" in the lowercased text is used. A match at position 0 is ignored, and
            // the match need not be a whole word.
            int forIndex = java.lang.String.instancehelper_lastIndexOf(lowerSql, "for");
            if (forIndex > 0)
            {
                int wordStart = forIndex + "for".Length;
                // Only space characters are skipped between for and update.
                while (wordStart < length && java.lang.String.instancehelper_charAt(original, wordStart) == ' ')
                {
                    wordStart++;
                }
                // wordStart < length - 5 ensures six characters remain, so the substring cannot run past
                // the end.
                if (wordStart < length - 5 && java.lang.String.instancehelper_equalsIgnoreCase(
                        java.lang.String.instancehelper_substring(original, wordStart, wordStart + "update".Length), "update"))
                {
                    // The text is cut at for, so anything after update is dropped too and the
                    // spaces before for stay. Example: "select a from t for update" has for at 16
                    // and update at 20, and returns "select a from t ".
                    return java.lang.String.instancehelper_substring(original, 0, forIndex);
                }
            }
            return sqlText;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public static bool needCache(int type, int concurMode)
        {
            // Each overload converts the pair to a code first, so an unknown pair fails in
            // getRsetTypeCode before any test is made.
            return needCache(getRsetTypeCode(type, concurMode));
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public static bool needIdentifier(int type, int concurMode)
        {
            return needIdentifier(getRsetTypeCode(type, concurMode));
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public static bool supportRefreshRow(int type, int concurMode)
        {
            return supportRefreshRow(getRsetTypeCode(type, concurMode));
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        internal static string addIdentifierToSql(string sqlText)
        {
            string lowerSql = java.lang.String.instancehelper_toLowerCase(sqlText);
            // The first "select" is found without regard to case; text without one goes to DBError
            // error 88.
            int selectIndex = java.lang.String.instancehelper_indexOf(lowerSql, "select");
            if (selectIndex == -1)
            {
                DBError.throwSqlException(88);
            }
            checked
            {
                // Everything up to and including that select is replaced, so any text before it is
                // dropped. Example: "SELECT a FROM t" has select at 0 and becomes "select rowid, a
                // FROM t".
                return "select rowid," + java.lang.String.instancehelper_substring(sqlText,
                                                                                   selectIndex + "select".Length);
            }
        }

        internal static int getScrollType(int type)
        {
            // The code indexes the table directly, so a code outside 0 to 6 raises an index
            // exception instead of an SQL error.
            return s_allRsetTypes[type][0];
        }

        internal static int getUpdateConcurrency(int type)
        {
            return s_allRsetTypes[type][1];
        }

        static ResultSetUtil()
        {
            // Row 0 stays {0, 0}. Rows 1 to 6 pair each of three type values with each of two
            // concurrency values. Odd codes carry the first concurrency value and even codes the
            // second, and the even codes are the ones that createScrollResultSet gives an
            // updatable layer.
            int[][] and = new int[7][];
            and[0] = new int[2];
            int[] and2 = new int[2];
            and2[0] = 1003;
            and2[1] = 1007;
            and[1] = and2;
            int[] and3 = new int[2];
            and3[0] = 1003;
            and3[1] = 1008;
            and[2] = and3;
            int[] and4 = new int[2];
            and4[0] = 1004;
            and4[1] = 1007;
            and[3] = and4;
            int[] and5 = new int[2];
            and5[0] = 1004;
            and5[1] = 1008;
            and[4] = and5;
            int[] and6 = new int[2];
            and6[0] = 1005;
            and6[1] = 1007;
            and[5] = and6;
            int[] and7 = new int[2];
            and7[0] = 1005;
            and7[1] = 1008;
            and[6] = and7;
            ResultSetUtil.s_allRsetTypes = and;
        }
    }
}
