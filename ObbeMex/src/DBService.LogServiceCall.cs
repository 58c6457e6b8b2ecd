using System.IO;
using TalviNex.SabreWebservices;

namespace ObbeMex
{
    public partial class DBService
    {
        /// <summary>
        /// Adds the summary line of a call whose request and reply files the caller wrote itself
        /// (named by RQFileName and RSFileName) to the provider's call list.
        /// </summary>
        public static void Log_ServiceCall(string RequestName, string Module, string Provider, string RQFileName, string RSFileName, int ExecutionTime, string Status, string Message, string PNRNo, string MultiSupplierName)
        {
            Common_WSLog_Request log = GenerateFileName(RequestName, Provider);
            string folder = Path.GetDirectoryName(log.RQFileName);
            SaveServiceCallLogs(log, Path.Combine(folder, RQFileName), Path.Combine(folder, RSFileName), ExecutionTime, Status, Module, Provider, RequestName, Message, 0, 0, PNRNo, MultiSupplierName);
        }
    }
}
