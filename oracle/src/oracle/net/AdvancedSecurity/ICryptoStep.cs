/*
 * Declares a resettable processing step that exposes its mode, init vector and output.
 */
namespace oracle.net.AdvancedSecurity
{
  public interface ICryptoStep
  {
    byte GetMode();
    
    void Reset();
    
    byte[] GetInitVector();
    
    void Finish();
    
    void Start();

    void Close();
    
    byte[] GetOutput();
  }
}
