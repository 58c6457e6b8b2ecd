/*
 * Writes each supplier call to disk in three steps. GenerateLog gets a per-provider folder and a
 * pair of file names sharing one stamp from GenerateFileName. It writes the request and reply text
 * produced by AsText. SaveServiceCallLogs then appends a tab-separated summary line to calls.log
 * in that same folder.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using TalviNex.SabreWebservices;

namespace ObbeMex
{
    /// <summary>
    /// Keeps each supplier call's request and reply: both are written as files under the folder
    /// the setting WS_LogPath names (default: ServiceRQRS beside the program), one folder per
    /// provider. Logging never fails the call it records.
    /// </summary>
    public partial class DBService
    {
        /// <summary>
        /// The order matters: names are made first, then both files are written, and only then is
        /// the summary saved, so its existence checks see the written files. Every exception is
        /// swallowed, and if the request write fails, the reply file and the summary line are
        /// skipped too.
        /// </summary>
        public static void GenerateLog(object Request, object Response, int ExecutionTime, string Status, string Module, string Provider, string RequestName, string Message = "", int PassengerPriceID = 0, int AirResultCount = 0, string PNRNo = "", string guid = null, string MultiSupplierName = "")
        {
            try
            {
                Common_WSLog_Request log = GenerateFileName(RequestName, Provider);
                File.WriteAllText(log.RQFileName, AsText(Request));
                File.WriteAllText(log.RSFileName, AsText(Response));
                SaveServiceCallLogs(log, log.RQFileName, log.RSFileName, ExecutionTime, Status, Module, Provider, RequestName, Message, PassengerPriceID, AirResultCount, PNRNo, MultiSupplierName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards to the overload above with PassengerPriceID and AirResultCount both 0, for
        /// callers that have a PNR but no price id or result count.
        /// </summary>
        public static void GenerateLog(object Request, object Response, int ExecutionTime, string Status, string Module, string Provider, string RequestName, string Message, string PNRNo, string guid = null, string MultiSupplierName = "")
        {
            GenerateLog(Request, Response, ExecutionTime, Status, Module, Provider, RequestName, Message, 0, 0, PNRNo, guid, MultiSupplierName);
        }

        /// <summary>The request and reply file names of one call (not yet written).</summary>
        public static Common_WSLog_Request GenerateFileName(string RequestName, string Provider)
        {
            // A missing or empty WS_LogPath falls back to ServiceRQRS under the base directory. A
            // null Provider becomes an empty name, which leaves the files directly in that root.
            string folder = Path.Combine(string.IsNullOrEmpty(Shared.Value("WS_LogPath")) ? Path.Combine(AppContext.BaseDirectory, "ServiceRQRS") : Shared.Value("WS_LogPath"), Provider ?? "");
            Directory.CreateDirectory(folder);
            // Local time to the millisecond plus the first 8 hex digits of a new Guid, so two
            // calls in the same millisecond still get distinct names, while the RQ and RS files of
            // one call share the stamp.
            string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            return new Common_WSLog_Request
            {
                RequestName = RequestName,
                Supplier = Provider,
                RQFileName = Path.Combine(folder, RequestName + "_RQ_" + stamp + ".txt"),
                RSFileName = Path.Combine(folder, RequestName + "_RS_" + stamp + ".txt"),
            };
        }

        /// <summary>Adds the call's summary line (time, status, module, names, message) to the provider's call list.</summary>
        public static void SaveServiceCallLogs(Common_WSLog_Request Log, string RQFileName, string RSFileName, int ExecutionTime, string Status, string Module, string Provider, string RequestName, string Message, int PassengerPriceID, int AirResultCount, string PNRNo, string MultiSupplierName)
        {
            try
            {
                Log.IsReqGenerated = File.Exists(RQFileName);
                Log.IsResGenerated = File.Exists(RSFileName);
                // Columns in fixed order: sortable local time, status, module, provider,
                // multi-supplier name, request name, time, price id, result count, PNR, the two
                // bare file names, then the message.
                string line = string.Join("\t", DateTime.Now.ToString("s"), Status, Module, Provider, MultiSupplierName, RequestName, ExecutionTime, PassengerPriceID, AirResultCount, PNRNo, Path.GetFileName(RQFileName), Path.GetFileName(RSFileName), Message) + Environment.NewLine;
                File.AppendAllText(Path.Combine(Path.GetDirectoryName(RQFileName), "calls.log"), line);
            }
            catch (Exception)
            {
            }
        }

        private static string AsText(object Obj)
        {
            if (Obj == null)
            {
                return "";
            }
            // Strings are written as they are, other objects as indented JSON, and null as an
            // empty file.
            return Obj as string ?? JsonConvert.SerializeObject(Obj, Formatting.Indented);
        }
    }
}
