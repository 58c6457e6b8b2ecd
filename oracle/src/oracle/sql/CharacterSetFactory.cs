/*
 * Declares the factory contract that turns a numeric character set id into a CharacterSet, along
 * with well-known ids used by callers. main is a console test harness: for each listed id it
 * round-trips sample strings through the set's conversion methods and prints PASSED or FAILED
 * lines. It compares a round trip with replacement against a strict one. For sets that are not
 * lossy from the 871 set, it also checks an exact round trip and a conversion from that set's
 * bytes.
 */
using System;
using ikvm.@internal;
using java.lang;
using java.sql;
using oracle.jdbc.driver;
using Object = java.lang.Object;
using String = System.String;

namespace oracle.sql
{
    internal abstract class CharacterSetFactory : Object
    {
        /// <summary>
        /// The value -1 names no set by itself; CharacterSetFactoryThin.make maps it to
        /// ISO_LATIN_1_CHARSET.
        /// </summary>
        public const short DEFAULT_CHARSET = -1;
        public const short ASCII_CHARSET = 1;
        public const short ISO_LATIN_1_CHARSET = 31;
        public const short UNICODE_1_CHARSET = 870;
        public const short UNICODE_2_CHARSET = 871;
        
        public abstract CharacterSet make(int param1);

        internal CharacterSetFactory()
        {
        }

        // Tester
        public static void main(string[] args)
        {
            // The 871 set is the reference: isLossyFrom is asked against it, and its bytes feed
            // the cross-set conversion test.
            CharacterSet csu8 = CharacterSet.make(871);

            int[] names =
            {
                ASCII_CHARSET,
                ISO_LATIN_1_CHARSET, 
                UNICODE_1_CHARSET, 
                UNICODE_2_CHARSET
            };
            for (int ni = 0; ni < names.Length; ni++)
            {
                // Tested charsets
                CharacterSet csn = CharacterSet.make(names[ni]);
                                
                // Tested strings
                string abc4 = "longlonglonglong";
                                
                // Each line quadruples the length, 16 to 64, 256, 1024 and then 4096 chars, so
                // this sample exceeds the 16-char display cut.
                abc4 = abc4 + abc4 + abc4 + abc4;
                abc4 = abc4 + abc4 + abc4 + abc4;
                abc4 = abc4 + abc4 + abc4 + abc4;
                abc4 = abc4 + abc4 + abc4 + abc4;

                // The samples cover plain ASCII, a char above U+00FF, an embedded NUL and a long
                // string.
                string[] strings =
                {
                    "abc", "ab\u0100c", "XY\u0000Z", abc4
                };
                for (int si = 0; si < strings.Length; si++)
                {
                    string str = strings[si];

                    // Truncated string to 16 characters
                    string str_cut = str;
                    // Only the printed text is shortened; the full string is still tested.
                    if (str.Length > 16)
                        str_cut = str.Substring(0, 16) + "...";

                    Console.Out.WriteLine("testing " + csn + " against " +
                                              "<" + str_cut + ">");

                    int succ = 1;
                    try
                    {
                        // Here's the round trip
                        byte[] outb = csn.convertWithReplacement(str);
                        // tmp holds what survives replacement, and converting it again without
                        // replacement must give back the same text.
                        string tmp = csn.toStringWithReplacement(outb, 0, outb.Length);
                                        
                        // Convert the replaced string once more
                        outb = csn.convert(tmp);
                        string result = csn.toString(outb, 0, outb.Length);

                        // Check the result
                        if (!(tmp.Equals(result)) )
                        {
                            Console.Out.WriteLine("    FAILED roundTrip " + result);
                            succ = 0;
                        }

                        // Now let's test the non-round trip
                        if (csn.isLossyFrom(csu8))
                        {
                            // For lossy sets the strict conversion of the original may throw
                            // SQLException, which is ignored; if it succeeds, its text must match
                            // the replaced round trip.
                            try
                            {
                                outb = csn.convert(str);
                                                                
                                string scand = csn.toString(outb, 0, outb.Length);
                                                                
                                if (!(scand.Equals(result)))
                                        Console.Out.WriteLine("    FAILED roundtrip, no throw");
                            }
                            catch (SQLException)
                            {
                            }
                        }
                        else
                        {
                            // Now let's test the round tripping with UTF-8
                            // Check the result
                            if (!(result.Equals(str)))
                            {
                                Console.Out.WriteLine("    FAILED roundTrip " + result);
                                succ = 0;
                            }
                                        
                            // Now test without replacement characters with the
                            // cset and csetu8 
                            outb = csu8.convert(str);
                            // Converts the 871 set's bytes of str into this set, which exercises
                            // the convert overload that takes a source CharacterSet.
                            outb = csn.convert(csu8, outb, 0, outb.Length);

                            string scand2 = csn.toString(outb, 0, outb.Length);
                            if (!(scand2.Equals(str)))
                            {
                                Console.Out.WriteLine("    FAILED withoutReplacement "
                                                      + scand2);
                                succ = 0;
                            }
                        }
                    }
                    catch (java.lang.Exception e)
                    {
                        Console.Out.WriteLine("    FAILED with Exception " + e);
                    }

                    // succ is cleared only by the mismatch checks that set it to 0.
                    if ((succ != 0))
                        Console.Out.WriteLine("    PASSED " + (csn.isLossyFrom(csu8) ? "LOSSY" : ""));
                }
            }
        }
    }
}
