/*
 * Declares character large-object access, with every call taking the CLOB first. Unlike the binary
 * variant, its offsets and counts are named in characters, and it offers both byte streams and
 * Readers and Writers.
 */
using InputStream = java.io.InputStream;
using OutputStream = java.io.OutputStream;
using Reader = java.io.Reader;
using Writer = java.io.Writer;
using Connection = java.sql.Connection;

namespace oracle.sql
{
  public interface ClobDBAccess
  {
    void close(oracle.sql.CLOB clob);
    
    oracle.sql.CLOB createTemporaryClob(Connection c, bool cache, int duration);
    
    void freeTemporary(oracle.sql.CLOB clob);
    
    /// <summary>
    /// getChars fills a caller char array rather than returning a new one.
    /// </summary>
    int getChars(oracle.sql.CLOB clob, long offsetChars, int numChars, char[] charArray);
    
    int getChunkSize(oracle.sql.CLOB clob);
    
    bool isOpen(oracle.sql.CLOB clob);
    
    bool isTemporary(oracle.sql.CLOB clob);
    
    long length(oracle.sql.CLOB clob);
    
    InputStream newInputStream(oracle.sql.CLOB clob, int csmode, long offsetChars);
    
    OutputStream newOutputStream(oracle.sql.CLOB clob, int csmode, long offsetChars);
    
    Reader newReader(oracle.sql.CLOB clob, int csmode, long offsetChars);
    
    Writer newWriter(oracle.sql.CLOB clob, int csmode, long offsetChars);
    
    void open(oracle.sql.CLOB clob, int openMode);
    
    /// <summary>
    /// Search accepts either a string or another CLOB as the pattern, starting at offsetChars.
    /// </summary>
    long position(oracle.sql.CLOB clob, string str, long offsetChars);
    
    long position(oracle.sql.CLOB clob, oracle.sql.CLOB clobPattern, long offsetChars);
    
    int putChars(oracle.sql.CLOB clob, long offsetChars, char[] charArray, int numChars);
    
    /// <summary>
    /// trim takes the resulting length.
    /// </summary>
    void trim(oracle.sql.CLOB clob, long newLength);
  }
}
