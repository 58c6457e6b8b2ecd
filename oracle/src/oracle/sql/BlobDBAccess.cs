/*
 * Declares binary large-object access, with every call taking the BLOB first. It covers reads,
 * writes, search, trimming, streams, and the lifetime of temporary objects through
 * createTemporaryBlob and freeTemporary.
 */
using InputStream = java.io.InputStream;
using OutputStream = java.io.OutputStream;
using Reader = java.io.Reader;
using Connection = java.sql.Connection;

namespace oracle.sql
{
  public interface BlobDBAccess
  {
    void close(oracle.sql.BLOB blob);
    
    oracle.sql.BLOB createTemporaryBlob(Connection c, bool cache, int duration);
    
    void freeTemporary(oracle.sql.BLOB blob);
    
    /// <summary>
    /// getBytes and putBytes each take a caller-owned array plus an explicit count and return an
    /// int.
    /// </summary>
    int getBytes(oracle.sql.BLOB blob, long offsetBytes, int numBytes, byte[] byteArray);
    
    int getChunkSize(oracle.sql.BLOB blob);
    
    bool isOpen(oracle.sql.BLOB blob);
    
    bool isTemporary(oracle.sql.BLOB blob);
    
    long length(oracle.sql.BLOB blob);
    
    InputStream newConversionInputStream(oracle.sql.BLOB blob, int csmode);
    
    Reader newConversionReader(oracle.sql.BLOB blob, int csmode);
    
    InputStream newInputStream(oracle.sql.BLOB blob, int csmode, long offsetBytes);
    
    OutputStream newOutputStream(oracle.sql.BLOB blob, int csmode, long offsetBytes);
    
    void open(oracle.sql.BLOB blob, int openMode);
    
    long position(oracle.sql.BLOB blob, oracle.sql.BLOB blobPattern, long offsetBytes);
    
    long position(oracle.sql.BLOB blob, byte[] bytePattern, long offsetBytes);
    
    /// <summary>
    /// The parameter orders differ: putBytes takes the offset, then the array, then the count,
    /// while getBytes takes the offset, then the count, then the array.
    /// </summary>
    int putBytes(oracle.sql.BLOB blob, long offsetBytes, byte[] byteArray, int numBytes);
    
    /// <summary>
    /// trim takes the new length, not an amount to remove.
    /// </summary>
    void trim(oracle.sql.BLOB blob, long newLength);
  }
}
