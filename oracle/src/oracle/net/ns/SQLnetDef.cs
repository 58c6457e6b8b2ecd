/*
 * Collects protocol constants: packet type numbers, position values for header and per-type
 * fields, flag bits and size limits.
 */
namespace oracle.net.ns
{
  public interface SQLnetDef
  {
    const bool DEBUG = false;
    const bool ASSERT = true;
    const int NSPTCN = 1;
    const int NSPTAC = 2;
    const int NSPTAK = 3;
    const int NSPTRF = 4;
    const int NSPTRD = 5;
    const int NSPTDA = 6;
    const int NSPTNL = 7;
    const int NSPTAB = 9;
    const int NSPTRS = 11;
    const int NSPTMK = 12;
    const int NSPTAT = 13;
    const int NSPTCNL = 14;
    const int NSPTHI = 19;
    /// <summary>
    /// The header values 0, 2, 4, 5 and 6 leave gaps of 2, 2, 1, 1 and 2, which add up to NSPSIZHD
    /// = 8.
    /// </summary>
    const byte NSPHDLEN = 0;
    const byte NSPHDPSM = 2;
    const byte NSPHDTYP = 4;
    const byte NSPHDFLGS = 5;
    const byte NSPHDHSM = 6;
    const byte NSPSIZHD = 8;
    const byte NO_HEADER_FLAGS = 0;
    /// <summary>
    /// The per-type field values here and further down begin at 8, equal to NSPSIZHD.
    /// </summary>
    const byte NSPCNVSN = 8;
    const byte NSPCNLOV = 10;
    const byte NSPCNOPT = 12;
    const byte NSPCNSDU = 14;
    const byte NSPCNTDU = 16;
    const byte NSPCNNTC = 18;
    const byte NSPCNTNA = 20;
    const byte NSPCNONE = 22;
    const byte NSPCNLEN = 24;
    const byte NSPCNOFF = 26;
    const byte NSPCNMXC = 28;
    const byte NSPCNFL0 = 32;
    const byte NSPCNFL1 = 33;
    const byte NSPCNDAT = 34;
    /// <summary>
    /// The NSINA values are distinct bits, so NSINAWANTED | NSINAREQUIRED gives 17 and each bit can
    /// be tested on its own.
    /// </summary>
    const int NSINAWANTED = 1;
    const int NSINAINTCHG = 2;
    const int NSINADISABLEFORCONNECTION = 4;
    const int NSINANOSERVICES = 8;
    const int NSINAREQUIRED = 16;
    const int NSINAAUTHWANTED = 32;
    const byte NSPACVSN = 8;
    const byte NSPACOPT = 10;
    const byte NSPACSDU = 12;
    const byte NSPACTDU = 14;
    const byte NSPACONE = 16;
    const byte NSPACLEN = 18;
    const byte NSPACOFF = 20;
    const byte NSPACFL0 = 22;
    const byte NSPACFL1 = 23;
    const byte NSPRFURS = 8;
    const byte NSPRFSRS = 9;
    const byte NSPRFLEN = 10;
    const byte NSPRFDAT = 12;
    const byte NSPRDLEN = 8;
    const byte NSPRDDAT = 10;
    const int NSPDAFLG = 8;
    const int NSPDADAT = 10;
    /// <summary>
    /// NSPDAFZER is the empty flag set. The other NSPDAF values are single bits, and 16 is skipped
    /// between NSPDAFRSV and NSPDAFMOR.
    /// </summary>
    const int NSPDAFZER = 0;
    const int NSPDAFTKN = 1;
    const int NSPDAFRCF = 2;
    const int NSPDAFCFM = 4;
    const int NSPDAFRSV = 8;
    const int NSPDAFMOR = 32;
    const int NSPDAFEOF = 64;
    const int NSPDAFIMM = 128;
    const int NSPDAFRTS = 256;
    const int NSPDAFRNT = 512;
    const int NSPMKTYP = 8;
    const int NSPMKODT = 9;
    const int NSPMKDAT = 10;
    const int NSPMKTD0 = 0;
    const int NSPMKTD1 = 1;
    const byte NSPMKATT = 0;
    const byte NSPMKBRK = 1;
    const byte NSPMKRES = 2;
    /// <summary>
    /// Each default lies within its bounds: the SDU default of 2048 is between 512 and 4086. The
    /// TDU default equals its maximum of 32767, the largest signed 16-bit value.
    /// </summary>
    const int NSPDFSDULN = 2048;
    const int NSPMXSDULN = 4086;
    const int NSPMNSDULN = 512;
    const int NSPDFTDULN = 32767;
    const int NSPMXTDULN = 32767;
    const int NSPMNTDULN = 255;
    const int NSPINSDULN = 255;
  }
}
