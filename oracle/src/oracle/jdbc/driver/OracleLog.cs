/*
 * Provides a static trace logger driven by bit masks. Bit constants name modules, per-module
 * submodules, message categories and output fields, and matching static masks decide which print
 * calls produce a line. Settings start from the static constructor's defaults, then come from
 * oracle.jdbc.* system properties read by setupFromSystemProperties, and can later be changed by
 * config, setLogVolume and setSubmodMask. Output goes through setLogStream into setLogWriter,
 * which installs a writer only when isDebugZip reports true; every print overload returns at once
 * while no writer is installed. The other static helpers format masks, bytes, character data and
 * long strings for use inside messages.
 */
namespace oracle.jdbc.driver
{
    using global::System;
    
    /// <summary>
    /// All state is static, so every caller in the process shares one set of masks, one writer and
    /// one message counter.
    /// </summary>
    public class OracleLog : global::java.lang.Object
    {
        /// <summary>
        /// 268435455 is 0x0FFFFFFF, which sets the low 28 bits; the MODULE_ALL, SUBMOD_ALL,
        /// CATEGORY_ALL and FIELD_ALL constants below reuse it, so an all-set mask passes every
        /// defined bit.
        /// </summary>
        public const int MASK_ALL_SET = 268435455;
        /// <summary>
        /// Bounds the bit scan in getBitNumFromVector, so any bit of an int can be turned into an
        /// index.
        /// </summary>
        public const int MAX_VECTOR_BITS = 32;
        /// <summary>
        /// Sizes m_submodMasks and bounds the loop over oracle.jdbc.SubmodMaskN properties, so
        /// module indexes 0 through 31 each have a submodule mask slot.
        /// </summary>
        public const int MAX_MODULES = 32;
        public const int MODULE_ALL = 268435455;
        /// <summary>
        /// Each module constant is a single bit whose position is its index into m_moduleNames; for
        /// example, MODULE_XA is 256, which is bit 8 and maps to "XA   ".
        /// </summary>
        public const int MODULE_DRIVER = 1;
        public const int MODULE_DBACCESS = 2;
        public const int MODULE_DBCONV = 4;
        public const int MODULE_JOLT = 8;
        public const int MODULE_PICKLE = 16;
        public const int MODULE_JTTC = 32;
        public const int MODULE_DATUM = 64;
        public const int MODULE_KPRB = 128;
        public const int MODULE_XA = 256;
        public const int MODULE_SQLJ = 512;
        public const int MODULE_JOCI = 1024;
        public const int MODULE_JPUB = 2048;
        /// <summary>
        /// Must equal m_moduleNames.Length; internalCodeChecks prints an error line when they
        /// differ, and getModuleName only scans this many bits.
        /// </summary>
        public const int MODULE_TOTAL = 12;
        
        /// <summary>
        /// Module labels ordered by bit position, each padded with a trailing space so it can be
        /// appended directly in front of the next field.
        /// </summary>
        internal static string[] m_moduleNames;
        
        /// <summary>
        /// Submodule bits are interpreted per module: the same value, such as 2, means a different
        /// submodule under each module. Bit 1 is SUBMOD_DEFAULT and is the value the four-argument
        /// print passes.
        /// </summary>
        public const int SUBMOD_ALL = 268435455;
        public const int SUBMOD_DEFAULT = 1;
        public const int SUBMOD_DRVR_LOG = 2;
        public const int SUBMOD_DRVR_ERR = 4;
        public const int SUBMOD_DRVR_CONN = 8;
        public const int SUBMOD_DRVR_STMT = 16;
        public const int SUBMOD_DRVR_RSET = 32;
        public const int SUBMOD_DRVR_UTIL = 64;
        public const int SUBMOD_DRVR_SQL = 128;
        public const int SUBMOD_DRVR_RWST = 256;
        public const int SUBMOD_DRVR_POOL = 512;
        public const int SUBMOD_DRVR_SCCH = 1024;
        public const int SUBMOD_DBAC_DATA = 2;
        public const int SUBMOD_PCKL_INIT = 2;
        public const int SUBMOD_PCKL_TYPE = 4;
        public const int SUBMOD_PCKL_PCKL = 8;
        public const int SUBMOD_PCKL_UNPK = 16;
        public const int SUBMOD_PCKL_CONV = 32;
        public const int SUBMOD_PCKL_DESC = 64;
        public const int SUBMOD_PCKL_PARS = 128;
        public const int SUBMOD_PCKL_SERL = 256;
        public const int SUBMOD_JOLT_COMM = 2;
        public const int SUBMOD_JOLT_BASE = 4;
        public const int SUBMOD_JOLT_JDBC = 8;
        public const int SUBMOD_JTTC_BASE = 2;
        public const int SUBMOD_JTTC_TX = 4;
        public const int SUBMOD_JTTC_RX = 8;
        public const int SUBMOD_JTTC_MARS = 16;
        public const int SUBMOD_JTTC_UNMA = 32;
        public const int SUBMOD_JTTC_CONN = 64;
        public const int SUBMOD_JTTC_COMM = 128;
        public const int SUBMOD_JTTC_DBAC = 256;
        public const int SUBMOD_JTTC_LOBS = 512;
        public const int SUBMOD_JTTC_ADTS = 1024;
        public const int SUBMOD_KPRB_ERR = 2;
        public const int SUBMOD_KPRB_CONN = 4;
        public const int SUBMOD_KPRB_STMT = 8;
        public const int SUBMOD_KPRB_RSET = 16;
        public const int SUBMOD_KPRB_UTIL = 32;
        public const int SUBMOD_KPRB_SQL = 64;
        public const int SUBMOD_KPRB_DATA = 128;
        public const int SUBMOD_KPRB_CONV = 256;
        public const int SUBMOD_XA_DSRC = 2;
        public const int SUBMOD_XA_CONN = 4;
        public const int SUBMOD_XA_RSRC = 8;
        public const int SUBMOD_XA_ARGS = 16;
        public const int SUBMOD_XA_EXC = 32;
        public const int SUBMOD_XA_XID = 64;
        public const int SUBMOD_XA_HCON = 128;
        public const int SUBMOD_XA_HCCB = 256;
        public const int SUBMOD_XA_HRSC = 512;
        public const int SUBMOD_SQLJ_RUN = 2;
        public const int SUBMOD_JOCI_ACCS = 2;
        public const int SUBMOD_JOCI_DSET = 4;
        public const int SUBMOD_JOCI_ITEM = 8;
        public const int SUBMOD_JOCI_STMT = 16;
        public const int SUBMOD_JOCI_TYPE = 32;
        public const int SUBMOD_JOCI_ENV = 64;
        public const int SUBMOD_JPUB_RUNTIME = 2;
        /// <summary>
        /// Category bits also index m_categoryNames by bit position; ERROR messages, and WARNING
        /// messages while warnings are enabled, are printed even when the masks would filter them
        /// out.
        /// </summary>
        public const int CATEGORY_ALL = 268435455;
        public const int USER_OPER = 1;
        public const int PROG_ERROR = 2;
        public const int ERROR = 4;
        public const int WARNING = 8;
        public const int FUNCTION = 16;
        public const int DEBUG1 = 32;
        public const int DEBUG2 = 64;
        public const int SQL_STR = 128;
        /// <summary>
        /// Must equal m_categoryNames.Length; getCategoryName scans only this many bits.
        /// </summary>
        public const int CATEGORY_TOTAL = 8;
        
        internal static string[] m_categoryNames;
        
        /// <summary>
        /// 142 is 0x8E, combining PROG_ERROR, ERROR, WARNING and SQL_STR; the medium level, 143,
        /// adds USER_OPER, and the high level sets all bits.
        /// </summary>
        public const int CATEGORY_LOW_VOL = 142;
        public const int CATEGORY_MED_VOL = 143;
        public const int CATEGORY_HIGH_VOL = 268435455;
        /// <summary>
        /// FIELD_* bits select which parts of a line print assembles, tested against m_printMask in
        /// a fixed order.
        /// </summary>
        public const int FIELD_NONE = 0;
        public const int FIELD_ALL = 268435455;
        public const int FIELD_NUMBER = 1;
        public const int FIELD_TIME = 2;
        public const int FIELD_MODULE = 4;
        public const int FIELD_SUBMOD = 8;
        public const int FIELD_CATEGORY = 16;
        public const int FIELD_OBJECT = 32;
        public const int FIELD_THREAD = 64;
        /// <summary>
        /// 20 is FIELD_MODULE | FIELD_CATEGORY, so a default line reads like "DRVR ERRO message".
        /// bytesToFormattedStr also uses this value as its bytes-per-line width.
        /// </summary>
        public const int FIELD_DEFAULT = 20;
        public const bool TRACE = false;
        public const bool PRIVATE_TRACE = false;
        
        /// <summary>
        /// Null means logging is off; print checks it before doing any work, and getMessageNumber
        /// locks on it to serialise the counter.
        /// </summary>
        private static global::java.io.PrintWriter m_logWriter;
        
        /// <summary>
        /// Kept only to be returned by getLogStream and compared against System.out in print, where
        /// it decides whether a blank line goes before each message.
        /// </summary>
        private static global::java.io.PrintStream m_logStream;
        
        /// <summary>
        /// Bit set of FIELD_* values that controls the layout of each printed line.
        /// </summary>
        private static int m_printMask;
        
        private static int m_moduleMask;
        
        /// <summary>
        /// One submodule mask per module index, filled with SUBMOD_ALL by the static constructor;
        /// print looks up the slot with getBitNumFromVector of the module bits.
        /// </summary>
        private static int[] m_submodMasks;
        
        private static int m_categoryMask;
        
        /// <summary>
        /// Upper bound on how many bytes bytesToFormattedStr dumps before it appends a truncation
        /// note; the default is 200.
        /// </summary>
        private static int m_maxPrintBytes;
        
        /// <summary>
        /// When true, messages with the WARNING category bit bypass the module, submodule and
        /// category masks.
        /// </summary>
        private static bool m_warningEnabled;
        
        /// <summary>
        /// Running message counter used for FIELD_NUMBER; it wraps back to 0 after int.MaxValue.
        /// </summary>
        private static int m_msgNumber;
        
        /// <summary>
        /// Set when reading system properties raises SecurityException, so that setLogWriter can
        /// report it once a writer is installed.
        /// </summary>
        internal static bool m_security_exception_getting_system_properties;
        
        /// <summary>
        /// Returns the shared array itself rather than a copy, so a caller that changes an element
        /// changes the label that print emits.
        /// </summary>
        public static string[] ModuleName
        {
            get
            {
                return global::oracle.jdbc.driver.OracleLog.m_moduleNames;
            }
        }
        
        public static string[] CategoryName
        {
            get
            {
                return global::oracle.jdbc.driver.OracleLog.m_categoryNames;
            }
        }
        
        /// <summary>
        /// Installs or removes the destination for all print output. Nothing is stored while
        /// isDebugZip is false; a non-null writer only receives a one-line notice before the method
        /// returns.
        /// </summary>
        public static void setLogWriter(global::java.io.PrintWriter pw)
        {
            if (!global::oracle.jdbc.driver.OracleLog.isDebugZip())
            {
                if (!(pw == null))
                {
                    pw.println("Oracle Jdbc tracing is not avaliable in a non-debug zip/jar file");
                    pw.flush();
                }
                return;
            }
            // When turning logging off, the status line is printed before the writer is cleared,
            // so it still reaches the old writer.
            if (pw == null)
            {
                global::oracle.jdbc.driver.OracleLog.setTrace(false);
                global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 1, global::oracle.jdbc.driver.OracleLog.info());
                global::oracle.jdbc.driver.OracleLog.m_logWriter = pw;
            }
            else
            {
                // When turning logging on, the writer is stored before the status line is printed;
                // otherwise print would see a null writer and drop the message.
                global::oracle.jdbc.driver.OracleLog.setTrace(true);
                global::oracle.jdbc.driver.OracleLog.m_logWriter = pw;
                global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 1, global::oracle.jdbc.driver.OracleLog.info());
                if (global::oracle.jdbc.driver.OracleLog.m_security_exception_getting_system_properties)
                {
                    // Category 32 is DEBUG1, which the default category mask does not include, so
                    // this note appears only if the category mask allows DEBUG1.
                    global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 32, "A security exception occured when attempt to get System properties. This will occur in an applet environment");
                }
            }
        }
        
        private static void setTrace(bool a)
        {
            int traceFlag = (a) ? (1) : (0);
        }
        
        /// <summary>
        /// The flag is a local fixed at 0, so as written this returns false, and setLogWriter
        /// therefore never installs a writer.
        /// </summary>
        public static bool isDebugZip()
        {
            int debugFlag = 0;
            return !((debugFlag) == (0));
        }
        
        public static bool isPrivateLogAvailable()
        {
            int privateFlag = 0;
            return !((privateFlag) == (0));
        }
        
        /// <summary>
        /// Because this returns false, info always takes the "Disabled logging" branch.
        /// </summary>
        public static bool isEnabled()
        {
            return false;
        }
        
        /// <summary>
        /// Builds the status line that setLogWriter prints when logging is turned on or off; masks
        /// are shown through getMaskHexStr as eight hex digits.
        /// </summary>
        public static string info()
        {
            string status;
            if (global::oracle.jdbc.driver.OracleLog.isEnabled())
            {
                status = "Enabled logging (moduleMask "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(global::oracle.jdbc.driver.OracleLog.m_moduleMask)+", categoryMask "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(global::oracle.jdbc.driver.OracleLog.m_categoryMask)+")";
            }
            else
            {
                status = "Disabled logging";
            }
            return status;
        }
        
        /// <summary>
        /// Called last by the static constructor, after every mask and name table exists, because
        /// both of its steps read or write that state.
        /// </summary>
        private static void initialize()
        {
            global::oracle.jdbc.driver.OracleLog.internalCodeChecks();
            global::oracle.jdbc.driver.OracleLog.setupFromSystemProperties();
        }
        
        /// <summary>
        /// Checks that the name tables match the *_TOTAL counts, and writes any mismatch straight
        /// to System.out because no log writer exists yet at this point.
        /// </summary>
        private static void internalCodeChecks()
        {
            if ((global::oracle.jdbc.driver.OracleLog.m_moduleNames.Length) != (global::oracle.jdbc.driver.OracleLog.MODULE_TOTAL))
            {
                global::java.lang.System.@out.println(("ERROR: OracleLog.ModuleName[] has "+global::System.Convert.ToString(global::oracle.jdbc.driver.OracleLog.m_moduleNames.Length))+(" items (expected "+global::System.Convert.ToString(global::oracle.jdbc.driver.OracleLog.MODULE_TOTAL))+")");
            }
            if ((global::oracle.jdbc.driver.OracleLog.m_categoryNames.Length) != (global::oracle.jdbc.driver.OracleLog.CATEGORY_TOTAL))
            {
                global::java.lang.System.@out.println(("ERROR: OracleLog.CategoryName[] has "+global::System.Convert.ToString(global::oracle.jdbc.driver.OracleLog.m_moduleNames.Length))+(" items (expected "+global::System.Convert.ToString(global::oracle.jdbc.driver.OracleLog.MODULE_TOTAL))+")");
            }
        }
        
        /// <summary>
        /// Reads oracle.jdbc.* system properties in a fixed order and overwrites the matching
        /// static settings. Logging is enabled if any recognised property is present, with output
        /// sent to the LogFile stream or to System.out. A SecurityException stops the reads and
        /// sets the flag that setLogWriter reports; the values already applied before it are kept.
        /// </summary>
        public static void setupFromSystemProperties()
        {
            bool enableLogging = false;
            global::oracle.jdbc.driver.OracleLog.m_security_exception_getting_system_properties = false;
            // Stays System.out unless a LogFile property opens successfully; if opening the file
            // throws IOException, the stack trace is printed and logging still falls back to
            // System.out.
            global::java.io.PrintStream stream = global::java.lang.System.@out;
            try
            {
                string value = global::java.lang.System.getProperty("oracle.jdbc.LogFile");
                if (value != null)
                {
                    try
                    {
                        global::java.io.File file = new global::java.io.File(value);
                        stream = new global::java.io.PrintStream(new global::java.io.FileOutputStream(file));
                        enableLogging = true;
                    }
                    catch (global::java.io.IOException ex)
                    {
                        ex.printStackTrace(global::java.lang.System.@out);
                    }
                }
                value = global::java.lang.System.getProperty("oracle.jdbc.Trace");
                // Only the exact lowercase string "true" turns logging on here; the other
                // properties enable logging just by being present.
                if (value != null && string.CompareOrdinal(value, "true") == 0)
                {
                    enableLogging = true;
                }
                value = global::java.lang.System.getProperty("oracle.jdbc.PrintMask");
                if (value != null)
                {
                    // Masks are parsed as hexadecimal; a value that is not valid hex throws
                    // NumberFormatException, which is caught below, and the properties after it
                    // are not read.
                    global::oracle.jdbc.driver.OracleLog.m_printMask = global::java.lang.Integer.parseInt(value, 16);
                    enableLogging = true;
                }
                // Read after PrintMask, so when both are present this keyword overrides the hex
                // value. An unrecognised keyword leaves m_printMask as it was but still enables
                // logging.
                value = global::java.lang.System.getProperty("oracle.jdbc.PrintFields");
                if (value != null)
                {
                    if (string.Equals(value, "default", StringComparison.OrdinalIgnoreCase))
                    {
                        global::oracle.jdbc.driver.OracleLog.m_printMask = global::oracle.jdbc.driver.OracleLog.FIELD_DEFAULT;
                    }
                    if (string.Equals(value, "all", StringComparison.OrdinalIgnoreCase))
                    {
                        global::oracle.jdbc.driver.OracleLog.m_printMask = global::oracle.jdbc.driver.OracleLog.FIELD_ALL;
                    }
                    if (string.Equals(value, "thread", StringComparison.OrdinalIgnoreCase))
                    {
                        // "thread" gives FIELD_DEFAULT plus FIELD_THREAD: 20 | 64 = 84.
                        global::oracle.jdbc.driver.OracleLog.m_printMask = global::oracle.jdbc.driver.OracleLog.FIELD_DEFAULT | global::oracle.jdbc.driver.OracleLog.FIELD_THREAD;
                    }
                    if (string.Equals(value, "none", StringComparison.OrdinalIgnoreCase))
                    {
                        global::oracle.jdbc.driver.OracleLog.m_printMask = global::oracle.jdbc.driver.OracleLog.FIELD_NONE;
                    }
                    enableLogging = true;
                }
                value = global::java.lang.System.getProperty("oracle.jdbc.ModuleMask");
                if (value != null)
                {
                    global::oracle.jdbc.driver.OracleLog.m_moduleMask = global::java.lang.Integer.parseInt(value, 16);
                    enableLogging = true;
                }
                value = global::java.lang.System.getProperty("oracle.jdbc.CategoryMask");
                if (value != null)
                {
                    global::oracle.jdbc.driver.OracleLog.m_categoryMask = global::java.lang.Integer.parseInt(value, 16);
                    enableLogging = true;
                }
                // Property names are SubmodMask0 through SubmodMask31, indexed by module bit
                // position rather than by module value; for example, XA (256) is SubmodMask8.
                for (int module = 0; module < global::oracle.jdbc.driver.OracleLog.MAX_MODULES; module++)
                {
                    value = global::java.lang.System.getProperty("oracle.jdbc.SubmodMask"+global::System.Convert.ToString(module));
                    if (value != null)
                    {
                        global::oracle.jdbc.driver.OracleLog.m_submodMasks[module] = global::java.lang.Integer.parseInt(value, 16);
                        enableLogging = true;
                    }
                }
                value = global::java.lang.System.getProperty("oracle.jdbc.MaxPrintBytes");
                if (value != null)
                {
                    // Parsed in decimal, unlike the masks; the value is stored without the
                    // positive check that setMaxPrintBytes applies.
                    global::oracle.jdbc.driver.OracleLog.m_maxPrintBytes = global::java.lang.Integer.parseInt(value, 10);
                    enableLogging = true;
                }
            }
            catch (global::java.lang.SecurityException)
            {
                global::oracle.jdbc.driver.OracleLog.m_security_exception_getting_system_properties = true;
            }
            catch (global::java.lang.NumberFormatException)
            {
            }
            // setLogStream leads to setLogWriter, so output still depends on isDebugZip.
            if (enableLogging)
            {
                global::oracle.jdbc.driver.OracleLog.setLogStream(stream);
            }
        }
        
        /// <summary>
        /// Sends output to System.out, which also makes print put a blank line before each message.
        /// </summary>
        public static void startLogging()
        {
            global::oracle.jdbc.driver.OracleLog.setLogStream(global::java.lang.System.@out);
        }
        
        public static void stopLogging()
        {
            global::oracle.jdbc.driver.OracleLog.setLogStream(null);
        }
        
        /// <summary>
        /// Wraps the stream in a new PrintWriter for setLogWriter, then records the raw stream. The
        /// stream is recorded even when setLogWriter declines to install the writer.
        /// </summary>
        public static void setLogStream(global::java.io.PrintStream ps)
        {
            if (ps == null)
            {
                global::oracle.jdbc.driver.OracleLog.setLogWriter(null);
            }
            else
            {
                global::oracle.jdbc.driver.OracleLog.setLogWriter(new global::java.io.PrintWriter(ps));
            }
            global::oracle.jdbc.driver.OracleLog.m_logStream = ps;
        }
        
        public static global::java.io.PrintStream getLogStream()
        {
            return global::oracle.jdbc.driver.OracleLog.m_logStream;
        }
        
        public static global::java.io.PrintWriter getLogWriter()
        {
            return global::oracle.jdbc.driver.OracleLog.m_logWriter;
        }
        
        public static void setPrivateTrace(bool b)
        {
            int privateFlag = (b) ? (1) : (0);
        }
        
        /// <summary>
        /// Replaces the print, module and category masks together, then logs the new values, which
        /// only appear if the new masks let this DRIVER/LOG/USER_OPER message through.
        /// </summary>
        public static void config(int i1, int i2, int i3)
        {
            global::oracle.jdbc.driver.OracleLog.m_printMask = i1;
            global::oracle.jdbc.driver.OracleLog.m_moduleMask = i2;
            global::oracle.jdbc.driver.OracleLog.m_categoryMask = i3;
            global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 1, "Set logging masks (printMask "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(global::oracle.jdbc.driver.OracleLog.m_printMask)+", moduleMask "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(global::oracle.jdbc.driver.OracleLog.m_moduleMask)+", categoryMask "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(global::oracle.jdbc.driver.OracleLog.m_categoryMask)+")");
        }
        
        /// <summary>
        /// Maps a volume level to a preset category mask: 1 gives 142, 2 gives 143 and 3 gives all
        /// bits, while the print and module masks are kept. The announcement is logged before the
        /// level is checked, so an invalid level is still announced.
        /// </summary>
        public static void setLogVolume(int i)
        {
            global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 1, "Set logging volume level to "+global::System.Convert.ToString(i));
            int categoryMask;
            switch (i)
            {
                case 1:
                    categoryMask = global::oracle.jdbc.driver.OracleLog.CATEGORY_LOW_VOL;
                    break;
                case 2:
                    categoryMask = global::oracle.jdbc.driver.OracleLog.CATEGORY_MED_VOL;
                    break;
                case 3:
                    categoryMask = 268435455;
                    break;
                default:
                    // Category 4 is ERROR, so this message passes the filter whatever the masks
                    // are; the existing masks stay unchanged.
                    global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 4, "Logging volume level "+global::System.Convert.ToString(i)+" is not in the range of 1 to 3");
                    return;
            }
            global::oracle.jdbc.driver.OracleLog.config(global::oracle.jdbc.driver.OracleLog.m_printMask, global::oracle.jdbc.driver.OracleLog.m_moduleMask, categoryMask);
        }
        
        public static void enableWarning(bool b)
        {
            int warningFlag = (b) ? (1) : (0);
            global::oracle.jdbc.driver.OracleLog.m_warningEnabled = (warningFlag) != (0);
        }
        
        /// <summary>
        /// Zero or negative values are ignored, and the current limit is logged either way.
        /// </summary>
        public static void setMaxPrintBytes(int i)
        {
            if (i > 0)
            {
                global::oracle.jdbc.driver.OracleLog.m_maxPrintBytes = i;
            }
            global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 1, "Set the maximum number of bytes to be printed to "+global::System.Convert.ToString(global::oracle.jdbc.driver.OracleLog.m_maxPrintBytes));
        }
        
        /// <summary>
        /// i1 is a module bit vector; its lowest set bit selects the slot, so MODULE_XA (256)
        /// updates m_submodMasks[8]. A vector with no bits set resolves to slot 0.
        /// </summary>
        public static void setSubmodMask(int i1, int i2)
        {
            int moduleNumber = global::oracle.jdbc.driver.OracleLog.getBitNumFromVector(i1);
            global::oracle.jdbc.driver.OracleLog.m_submodMasks[moduleNumber] = i2;
            global::oracle.jdbc.driver.OracleLog.print(null, 1, 2, 1, "Set logging sub-mask for module "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(global::oracle.jdbc.driver.OracleLog.m_moduleMask)+"(number "+global::System.Convert.ToString(moduleNumber)+") to "+global::oracle.jdbc.driver.OracleLog.getMaskHexStr(i2));
        }
        
        /// <summary>
        /// Appends the exception's stack trace text to the message and forwards it to the
        /// five-argument print. The early return skips building the trace while no writer is
        /// installed.
        /// </summary>
        public static void print(object obj, int i1, int i2, int i3, string str, global::java.lang.Exception e)
        {
            if (global::oracle.jdbc.driver.OracleLog.m_logWriter == null)
            {
                return;
            }
            global::java.io.StringWriter stackText = new global::java.io.StringWriter();
            global::java.io.PrintWriter stackWriter = new global::java.io.PrintWriter(stackText);
            e.printStackTrace(stackWriter);
            // String.valueOf turns a null message into "null" before the trace text is appended.
            global::oracle.jdbc.driver.OracleLog.print(obj, i1, i2, i3, global::java.lang.String.valueOf(str)+(stackText.toString()));
        }
        
        /// <summary>
        /// Shorthand for callers without a submodule: the arguments are module, category and
        /// message, and SUBMOD_DEFAULT (1) is passed as the submodule.
        /// </summary>
        public static void print(object obj, int i1, int i2, string str)
        {
            global::oracle.jdbc.driver.OracleLog.print(obj, i1, 1, i2, str);
        }
        
        /// <summary>
        /// A line is emitted when the module, submodule and category all pass their masks, or when
        /// the category carries ERROR, or WARNING while warnings are enabled. The three checks are
        /// independent, so any one of them is enough.
        /// </summary>
        public static void print(object obj, int i1, int i2, int i3, string str)
        {
            bool warningOn = true;
            if (global::oracle.jdbc.driver.OracleLog.m_logWriter == null)
            {
                return;
            }
            int doPrint = 0;
            // The submodule mask is chosen from the lowest set bit of i1; if a vector has several
            // module bits, only the first one's submodule mask is consulted.
            if ((((i1 & global::oracle.jdbc.driver.OracleLog.m_moduleMask) != (0)) && ((i2 & global::oracle.jdbc.driver.OracleLog.m_submodMasks[global::oracle.jdbc.driver.OracleLog.getBitNumFromVector(i1)]) != (0))) && ((i3 & global::oracle.jdbc.driver.OracleLog.m_categoryMask) != (0)))
            {
                doPrint = 1;
            }
            if (((i3 & global::oracle.jdbc.driver.OracleLog.ERROR) != (0)))
            {
                doPrint = 1;
            }
            if (((global::oracle.jdbc.driver.OracleLog.m_warningEnabled == warningOn) && ((i3 & global::oracle.jdbc.driver.OracleLog.WARNING) != (0))))
            {
                doPrint = 1;
            }
            if ((doPrint)!= (0))
            {
                // Fields are appended in a fixed order: number, time, module, submodule bit index,
                // category, thread, then the message, and the object string last. Each field
                // supplies its own trailing separator.
                global::java.lang.StringBuffer line = new global::java.lang.StringBuffer("");
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_NUMBER) != (0)))
                {
                    line.append(global::oracle.jdbc.driver.OracleLog.getMessageNumber());
                }
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_TIME) != (0)))
                {
                    line.append(global::oracle.jdbc.driver.OracleLog.getCurrTimeStr());
                }
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_MODULE) != (0)))
                {
                    line.append(global::oracle.jdbc.driver.OracleLog.getModuleName(i1));
                }
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_SUBMOD) != (0)))
                {
                    // Prints the submodule's bit index rather than a name; for example,
                    // SUBMOD_DRVR_STMT (16) prints "4 ".
                    line.append(("" + global::System.Convert.ToString(global::oracle.jdbc.driver.OracleLog.getBitNumFromVector(i2)))+" ");
                }
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_CATEGORY) != (0)))
                {
                    line.append(global::oracle.jdbc.driver.OracleLog.getCategoryName(i3));
                }
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_THREAD) != (0)))
                {
                    global::java.lang.Thread thread = global::java.lang.Thread.currentThread();
                    line.append((global::java.lang.String.valueOf(thread)+"_")+(global::System.Convert.ToString(thread.GetHashCode()))+"_");
                }
                line.append(str);
                if (((global::oracle.jdbc.driver.OracleLog.m_printMask & global::oracle.jdbc.driver.OracleLog.FIELD_OBJECT) != (0)))
                {
                    line.append(" "+(global::java.lang.String.valueOf(obj)));
                }
                // Only when the stream is System.out, a blank line separates each message from
                // other console output.
                if (global::oracle.jdbc.driver.OracleLog.m_logStream == global::java.lang.System.@out)
                {
                    global::oracle.jdbc.driver.OracleLog.m_logWriter.println();
                }
                global::oracle.jdbc.driver.OracleLog.m_logWriter.println(line.toString());
                // Flushing after every line keeps the log complete up to the last message even if
                // the process stops abruptly.
                global::oracle.jdbc.driver.OracleLog.m_logWriter.flush();
            }
        }
        
        private static string getCurrTimeStr()
        {
            global::java.util.Date now = new global::java.util.Date();
            return (now.toString())+" ";
        }
        
        /// <summary>
        /// Increments the shared counter under a lock on the writer and returns it zero-padded to
        /// ten digits with a trailing space; for example, 42 becomes "0000000042 ". The lock covers
        /// only the counter update.
        /// </summary>
        private static string getMessageNumber()
        {
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer("");
            int number;
            lock (global::oracle.jdbc.driver.OracleLog.m_logWriter)
            {
                // Wraps to 0 instead of overflowing into negative numbers.
                if ((global::oracle.jdbc.driver.OracleLog.m_msgNumber) == (int.MaxValue))
                {
                    global::oracle.jdbc.driver.OracleLog.m_msgNumber = 0;
                }
                else
                {
                    global::oracle.jdbc.driver.OracleLog.m_msgNumber += 1;
                }
                number = global::oracle.jdbc.driver.OracleLog.m_msgNumber;
            }
            string digits = global::java.lang.Integer.toString(number);
            int length = digits.Length;
            for (int pad = length; pad < 10; pad++)
            {
                buffer.append("0");
            }
            buffer.append(digits);
            buffer.append(" ");
            return buffer.toString();
        }
        
        /// <summary>
        /// Returns the label for the lowest set bit among the first MODULE_TOTAL bits; for example,
        /// 6 (bits 1 and 2) gives "DBAC ". Returns null when none of those bits is set.
        /// </summary>
        public static string getModuleName(int i)
        {
            string name = null;
            int bit = 1;
            for (int index = 0; index < global::oracle.jdbc.driver.OracleLog.MODULE_TOTAL; index++)
            {
                if ((bit & i) != (0))
                {
                    name = global::oracle.jdbc.driver.OracleLog.m_moduleNames[index];
                    break;
                }
                bit <<= 1;
            }
            return name;
        }
        
        /// <summary>
        /// Same lowest-bit lookup over CATEGORY_TOTAL bits; for example, 12 (ERROR | WARNING) gives
        /// "ERRO ", and 0 gives null.
        /// </summary>
        public static string getCategoryName(int i)
        {
            string name = null;
            int bit = 1;
            for (int index = 0; index < global::oracle.jdbc.driver.OracleLog.CATEGORY_TOTAL; index++)
            {
                if ((bit & i) != (0))
                {
                    name = global::oracle.jdbc.driver.OracleLog.m_categoryNames[index];
                    break;
                }
                bit <<= 1;
            }
            return name;
        }
        
        /// <summary>
        /// Masks the sign-extended value back to 0..255 and renders two lowercase hex digits with a
        /// 0x prefix; for example, a byte of 10 gives "0x0a" and 200 gives "0xc8".
        /// </summary>
        public static string byteToHexString(byte b)
        {
            int signedValue = (sbyte)b;
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer("");
            int value = 255 & signedValue;
            if ((value) <= (0xF))
            {
                buffer.append("0x0");
            }
            else
            {
                buffer.append("0x");
            }
            buffer.append(global::java.lang.Integer.toHexString(value));
            return buffer.toString();
        }
        
        /// <summary>
        /// Dumps the first i bytes as two-digit hex, 20 per line with an extra space after the
        /// tenth, and starts each new line with the prefix str. Output stops at m_maxPrintBytes
        /// with a note of how many bytes were left out; for example, i = 250 with the default 200
        /// reports "last 50 bytes".
        /// </summary>
        public static string bytesToFormattedStr(byte[] barr, int i, string str)
        {
            global::java.lang.StringBuffer buffer = new global::java.lang.StringBuffer("");
            if (str == null)
            {
                str = "";
            }
            buffer.append(str);
            if (barr == null)
            {
                buffer.append("byte [] is null");
                return buffer.toString();
            }
            for (int index = 0; index < i; index++)
            {
                if ((index) >= (global::oracle.jdbc.driver.OracleLog.m_maxPrintBytes))
                {
                    buffer.append(((("\n"+str)+"... last ")+(global::System.Convert.ToString(i - global::oracle.jdbc.driver.OracleLog.m_maxPrintBytes)))+" bytes were not printed to limit the output size");
                    break;
                }
                // FIELD_DEFAULT is used here only as the line width of 20 bytes; indexes 20, 40
                // and so on start a new line, and indexes 10, 30 and so on get a gap in the middle
                // of the line.
                if ((index) > (0) && (index % global::oracle.jdbc.driver.OracleLog.FIELD_DEFAULT) == (0))
                {
                    buffer.append("\n"+str);
                }
                if ((index % global::oracle.jdbc.driver.OracleLog.FIELD_DEFAULT) == (10))
                {
                    buffer.append(" ");
                }
                int value = 255 & (barr[index]);
                if ((value) <= (0xF))
                {
                    buffer.append("0");
                }
                buffer.append(global::java.lang.Integer.toHexString(value)+" ");
            }
            return buffer.toString();
        }
        
        /// <summary>
        /// A null array gives length 0, and the three-argument overload then prints "null".
        /// </summary>
        public static string bytesToPrintableForm(string str, byte[] barr)
        {
            int length = (barr) != (null) ? (barr.Length) : (0);
            return global::oracle.jdbc.driver.OracleLog.bytesToPrintableForm(str, barr, length);
        }
        
        /// <summary>
        /// The header reports the full array length even when i limits how many bytes are dumped;
        /// dump lines are indented with two spaces.
        /// </summary>
        public static string bytesToPrintableForm(string str, byte[] barr, int i)
        {
            string printable;
            if (barr == null)
            {
                printable = global::java.lang.String.valueOf(str)+": null";
            }
            else
            {
                printable = (((global::java.lang.String.valueOf(str)+" (")+(global::System.Convert.ToString(barr.Length)))+" bytes):\n") + (global::oracle.jdbc.driver.OracleLog.bytesToFormattedStr(barr, i, "  "));
            }
            return printable;
        }
        
        /// <summary>
        /// Null input passes through as null; otherwise the whole array is encoded.
        /// </summary>
        public static byte[] charsToUcs2Bytes(char[] charr)
        {
            if (charr == null)
            {
                return null;
            }
            else
            {
                return global::oracle.jdbc.driver.OracleLog.charsToUcs2Bytes(charr, charr.Length);
            }
        }
        
        public static byte[] strToUcs2Bytes(string str)
        {
            if (str == null)
            {
                return null;
            }
            return global::oracle.jdbc.driver.OracleLog.charsToUcs2Bytes(str.ToCharArray());
        }
        
        /// <summary>
        /// Encodes each char as two bytes, high byte first (big-endian UCS-2); for example, 'A'
        /// (0x0041) becomes 0x00, 0x41. A negative count returns null and a count of 0 returns an
        /// empty array.
        /// </summary>
        public static byte[] charsToUcs2Bytes(char[] charr, int i)
        {
            if (charr == null)
            {
                return null;
            }
            if (i < 0)
            {
                return null;
            }
            byte[] result = new byte[2*i];
            int charIndex = 0;
            int byteIndex = 0;
            for (; charIndex < i; charIndex++)
            {
                result[byteIndex++] = (byte)(((charr[charIndex] >> 8) & 255));
                result[byteIndex++] = (byte)(((charr[charIndex]) & 255));
            }
            return result;
        }
        
        /// <summary>
        /// Left-pads the hex form to eight digits; for example, 142 gives "0x0000008e" and
        /// MODULE_ALL gives "0x0fffffff". A negative int already has eight hex digits, so it gets
        /// no padding.
        /// </summary>
        public static string getMaskHexStr(int i)
        {
            int width = 8;
            string hex = global::java.lang.Integer.toHexString(i);
            char[] zeros = new char[width-hex.Length];
            for (int index = 0; index < zeros.Length; index++)
            {
                zeros[index] = '0';
            }
            string padding = new string(zeros);
            return "0x"+padding+hex;
        }
        
        /// <summary>
        /// Returns the index of the lowest set bit, for example 0 for 1 and 8 for 256. Zero input
        /// also returns 0, so it cannot be told apart from bit 0.
        /// </summary>
        public static int getBitNumFromVector(int i)
        {
            int bitNumber = 0;
            int bit = 1;
            for (int index = 0; index < global::oracle.jdbc.driver.OracleLog.MAX_VECTOR_BITS; index++)
            {
                if ((bit & i) != (0))
                {
                    bitNumber = index;
                    break;
                }
                bit <<= 1;
            }
            return bitNumber;
        }
        
        /// <summary>
        /// A string longer than i is cut to its first i-1 characters, followed by a note of the
        /// real length; for example, "abcdef" with i = 4 gives "abc" plus "... the actual length
        /// was 6". Shorter strings are returned unchanged.
        /// </summary>
        public static string toPrintableStr(string str, int i)
        {
            if (str == null)
            {
                return "null";
            }
            if ((str.Length) > (i))
            {
                return str.Substring(0, i-1)+"\n ... the actual length was "+global::System.Convert.ToString(str.Length);
            }
            return str;
        }
        
        /// <summary>
        /// Order matters here: the name tables, masks and submodule array must all exist before
        /// initialize runs, because its checks read the tables and setupFromSystemProperties writes
        /// into m_submodMasks.
        /// </summary>
        static OracleLog()
        {
            global::oracle.jdbc.driver.OracleLog.m_moduleNames = new string[] {
                    "DRVR ",
                    "DBAC ",
                    "DBCV ",
                    "JOLT ",
                    "PIKL ",
                    "JTTC ",
                    "DATM ",
                    "KPRB ",
                    "XA   ",
                    "SQLJ ",
                    "JOCI ",
                    "JPUB "};
            global::oracle.jdbc.driver.OracleLog.m_categoryNames = new string[] {
                    "OPER ",
                    "PERR ",
                    "ERRO ",
                    "WARN ",
                    "FUNC ",
                    "DBG1 ",
                    "DBG2 ",
                    "SQLS "};
            // Logging starts off; only setupFromSystemProperties or a later
            // setLogStream/setLogWriter call can attach output.
            global::oracle.jdbc.driver.OracleLog.m_logWriter = null;
            global::oracle.jdbc.driver.OracleLog.m_logStream = null;
            global::oracle.jdbc.driver.OracleLog.m_printMask = global::oracle.jdbc.driver.OracleLog.FIELD_DEFAULT;
            global::oracle.jdbc.driver.OracleLog.m_moduleMask = global::oracle.jdbc.driver.OracleLog.MODULE_ALL;
            // The default category filter is the medium volume set, so FUNCTION, DEBUG1 and DEBUG2
            // messages are dropped unless the mask is widened.
            global::oracle.jdbc.driver.OracleLog.m_categoryMask = global::oracle.jdbc.driver.OracleLog.CATEGORY_MED_VOL;
            global::oracle.jdbc.driver.OracleLog.m_maxPrintBytes = 200;
            global::oracle.jdbc.driver.OracleLog.m_warningEnabled = true;
            global::oracle.jdbc.driver.OracleLog.m_msgNumber = 0;
            global::oracle.jdbc.driver.OracleLog.m_submodMasks = new int[global::oracle.jdbc.driver.OracleLog.MAX_MODULES];
            // Every module starts with all submodule bits set, so by default only the module and
            // category masks filter messages.
            for (int module = 0; module < global::oracle.jdbc.driver.OracleLog.MAX_MODULES; module++)
            {
                global::oracle.jdbc.driver.OracleLog.m_submodMasks[module] = global::oracle.jdbc.driver.OracleLog.SUBMOD_ALL;
            }
            global::oracle.jdbc.driver.OracleLog.initialize();
        }
    }
}
