/*
 * Declares a key-agreement contract whose results come back as byte arrays, booleans or integer
 * counts.
 */
namespace oracle.net.AdvancedSecurity
{
  public interface IKeyAgreement
  {
    void renew();
    
    byte[] compute(byte[] barr, int i);
    
    bool compare(byte[] barr1, byte[] barr2);
    
    int takeSessionKey(byte[] barr1, byte[] barr2);
    
    int size();
    
    void init(byte[] barr1, byte[] barr2);
  }
}
