/*
 * Declares a cipher contract over byte arrays. Initialize takes two buffers, Encrypt and Decrypt
 * each map one array to a result array, and GetKeySize reports a size. Shared integer constants
 * sit alongside these methods.
 */
namespace oracle.net.AdvancedSecurity
{
  public interface ICryptoEngine
  {
    const int Code220 = 220;
    const int KeyBits256 = 256;
    const int Code0 = 0;
    const int Code4 = 4;
    const int Code1 = 1;
    const int Code223 = 223;
    const int Code222 = 222;
    const int KeyBits128 = 128;
    const int KeyBits56 = 56;
    const int Code2 = 2;
    const int Code142 = 142;
    const int Code141 = 141;
    const int Code211 = 211;
    const int Code210 = 210;
    const int Code140 = 140;
    const int KeyBits40 = 40;
    const int Code143 = 143;
    const int Code3 = 3;
    const int Code213 = 213;
    const int Code212 = 212;
    const int Code221 = 221;
    
    int GetKeySize();
    
    byte[] Encrypt(byte[] barr);
    
    byte[] Decrypt(byte[] barr);
    
    void Initialize(byte[] barr1, byte[] barr2);
    
    /// <summary>
    /// Verify returns nothing, so a mismatch can only show up as an exception or as changed state.
    /// </summary>
    void Verify(byte[] barr1, byte[] barr2);
  }
}
