/*
 * Holds byte codes and compile-time debug switches as interface constants that other types can
 * reference.
 */
using IKVM.Runtime;

namespace oracle.jdbc.ttc7 {
    public interface TTCcodes {
        const byte TTIPRO = 1;
        const byte TTIDTY = 2;
        const byte TTIFUN = 3;
        const byte TTIOER = 4;
        const byte TTIRXH = 6;
        const byte TTIRXD = 7;
        const byte TTIRPA = 8;
        const byte TTISTA = 9;
        const byte TTIIOV = 11;
        const byte TTIUDS = 12;
        const byte TTIOAC = 13;
        const byte TTILOBD = 14;
        const byte TTIWRN = 15;
        /// <summary>
        /// TTINTY has the same value as TTIPRO, so a check on the number alone cannot tell them
        /// apart.
        /// </summary>
        const byte TTINTY = 1;
        /// <summary>
        /// Each OERw value is a single bit, so several can be OR-ed into one byte; for example,
        /// OERwANY | OERwITCE gives 0x09. OERwTRUN and OERwLICM share 0x02.
        /// </summary>
        const byte OERwANY = 0x01;
        const byte OERwTRUN = 0x02;
        const byte OERwLICM = 0x02;
        const byte OERwNVIC = 0x04;
        const byte OERwITCE = 0x08;
        const byte OERwUDnW = 0x10;
        const byte OERwCPER = 0x20;
        const byte OERwPLEX = 0x40;

        /// <summary>
        /// These are const false, so they are folded at compile time, and another assembly sees a
        /// changed value only after it is rebuilt.
        /// </summary>
        const bool DEBUG_TTIoer = false;
        const bool DEBUG_O3log = false;
        const bool DEBUG_Oversion = false;
        const bool DEBUG_Ocommoncall = false;
        const bool DEBUG_Oopen = false;
        const bool DEBUG_Oclose = false;
        const bool DEBUG_Odscrarr = false;
        const bool DEBUG_v8Odscrarr = false;
        const bool DEBUG_TTIuds = false;
        const bool DEBUG_v8TTIuds = false;
        const bool DEBUG_TTIdty = false;
        const bool DEBUG2_TTIdty = false;
        const bool DEBUG_Oall7 = false;
        const bool DEBUG_TTIiov = false;
        const bool DEBUG_TTIrxd = false;
        const bool DEBUG_TTILob = false;
    }
}
