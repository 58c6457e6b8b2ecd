/*
 * Declares file-locator access in which every call takes the BFILE as its first argument, so one
 * implementation can serve any number of file objects. Reads go through byte counts or Java
 * streams.
 */
using InputStream = java.io.InputStream;
using Reader = java.io.Reader;

namespace oracle.sql
{
  public interface BfileDBAccess
  {
    void close(oracle.sql.BFILE bfile);
    
    void closeFile(oracle.sql.BFILE bfile);
    
    bool fileExists(oracle.sql.BFILE bfile);
    
    /// <summary>
    /// Fills the caller's byteArray and returns an int instead of a new array.
    /// </summary>
    int getBytes(oracle.sql.BFILE bfile, long offsetBytes, int numBytes, byte[] byteArray);
    
    string getDirAlias(oracle.sql.BFILE bfile);
    
    string getName(oracle.sql.BFILE bfile);
    
    bool isFileOpen(oracle.sql.BFILE bfile);
    
    bool isOpen(oracle.sql.BFILE bfile);
    
    long length(oracle.sql.BFILE bfile);
    
    InputStream newConversionInputStream(oracle.sql.BFILE bfile, int csmode);
    
    Reader newConversionReader(oracle.sql.BFILE bfile, int csmode);
    
    InputStream newInputStream(oracle.sql.BFILE bfile, int csmode, long offsetBytes);
    
    void open(oracle.sql.BFILE bfile, int openMode);
    
    void openFile(oracle.sql.BFILE bfile);
    
    long position(oracle.sql.BFILE bfile, oracle.sql.BFILE filePattern, long offsetChars);
    
    /// <summary>
    /// Both position overloads take a starting offset: one searches for another BFILE, this one for
    /// raw bytes.
    /// </summary>
    long position(oracle.sql.BFILE bfile, byte[] bytePattern, long offsetBytes);
  }
}
