/*
 * Gathers named single-byte codes under one interface for shared use. Each is a C# const, so its
 * value is copied into every caller at compile time and a change needs those callers rebuilt.
 */
using IKVM.Runtime;

namespace oracle.jdbc.ttc7 {
    public interface FunCodes {
        const byte O3LOGA = 0x52;
        const byte O3LOGON = 0x51;
        const byte OVERSION = 0x3b;
        const byte OOPEN = 0x02;
        const byte OCLOSE = 0x08;
        const byte OCANCEL = 0x14;
        const byte OALL7 = 0x47;
        const byte OEXEC = 0x04;
        const byte OCOMMIT = 0x0e;
        const byte OSQL7 = 0x4a;
        const byte ODSCRARR = 0x2b;
        const byte ODNY = 0x62;
        const byte OKOD = 0x5c;
        const byte OROLLBACK = 0x0f;
        const byte OCOMON = 0x0c;
        const byte OCOMOFF = 0x0d;
        const byte OLOGOFF = 0x09;
        const byte OLOBOPS = 0x60;
    }
}
