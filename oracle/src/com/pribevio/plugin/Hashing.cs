/*
 * Builds a SHA-256 fingerprint of a string map. Keys are sorted, entries with a non-empty value
 * are joined as key=value pairs separated by '&', and hashMethod turns the joined text into
 * lowercase hex. Errors are printed rather than thrown: hashAllFields returns null and hashMethod
 * returns "fail".
 */
namespace com.pribevio.plugin
{
    using java.lang;
    using java.security;
    using java.util;
    using org.bouncycastle.jce.provider;

    public class Hashing : Object
    {
        public virtual string hashAllFields(Map fields)
        {
            StringBuffer buffer = new StringBuffer();
            try
            {
                // Sorting a copy of the keys makes the digest independent of the map's order; a
                // non-string key or value makes the sort or cast throw, giving null.
                ArrayList list = new ArrayList(fields.keySet());
                Collections.sort(list);
                Iterator iterator = list.iterator();
                while (iterator.hasNext())
                {
                    string str2 = (string) iterator.next();
                    string str3 = (string) fields.get(str2);
                    if ((str3 != null) && (str3.Length > 0))
                    {
                        buffer.append(str2 + "=" + str3);
                        // The separator depends only on whether another key follows, even one
                        // later skipped, so a=1 plus b with an empty value joins to "a=1&".
                        if (iterator.hasNext())
                        {
                            buffer.append('&');
                        }
                    }
                }
                string req = buffer.toString();
                return this.hashMethod(req);
            }
            catch (global::System.Exception exception)
            {
                Throwable.instancehelper_printStackTrace(exception);
                return null;
            }
        }

        public Hashing()
        {
        }

        public virtual string hashMethod(string req)
        {
            try
            {
                string input = req;
                MessageDigest digest = MessageDigest.getInstance("SHA-256");
                // getBytes without a charset uses the platform default encoding.
                digest.update(String.instancehelper_getBytes(input));
                byte[] buffer = digest.digest();
                StringBuffer buffer2 = new StringBuffer(buffer.Length * 2);
                int length = buffer.Length;
                for (int index = 0; index < length; index++)
                {
                    // Bytes are signed, so -1 becomes 255 and prints "ff", while 10 prints "a" and
                    // is padded to "0a", giving 64 hex characters.
                    int octet = (sbyte) buffer[index];
                    if (octet < 0)
                    {
                        octet += 0x100;
                    }
                    string str = ((Integer.toString(octet, 0x10).Length == 1) ? ("0" + Integer.toString(octet, 0x10)) : Integer.toString(octet, 0x10));
                    buffer2.append(str);
                }
                return buffer2.toString();
            }
            catch (global::System.Exception exception)
            {
                Throwable.instancehelper_printStackTrace(exception);
                return "fail";
            }
        }

        static Hashing()
        {
            // Registers the BouncyCastle provider process-wide when the type is first used.
            Security.addProvider(new BouncyCastleProvider());
        }

        public static void main(string[] args)
        {
            Hashing hashing = new Hashing();
        }
    }
}
