using System;
using System.IO;

namespace ObbeMex
{
    /// <summary>
    /// Text logs of errors and notes: one file per name and day under the folder the setting
    /// WS_LogPath names (default: ServiceRQRS beside the program), in a folder per provider.
    /// Writing a log never fails its caller.
    /// </summary>
    public class WS_Log
    {
        public void MyLog(string FileName, string Msg, string ProviderName = "", string TypeOfLog = "_Error_", Exception ex = null)
        {
            Write(Path.Combine(Folder(), ProviderName ?? ""), FileName + TypeOfLog + DateTime.Now.ToString("yyyyMMdd") + ".txt", Msg + (ex == null ? "" : Environment.NewLine + ex));
        }

        public void MyErrorLog(string FileName, string Msg)
        {
            MyLog(FileName, Msg);
        }

        private static string Folder()
        {
            string configured = Shared.Value("WS_LogPath");
            return string.IsNullOrEmpty(configured) ? Path.Combine(AppContext.BaseDirectory, "ServiceRQRS") : configured;
        }

        private static void Write(string Folder, string File, string Text)
        {
            try
            {
                Directory.CreateDirectory(Folder);
                System.IO.File.AppendAllText(Path.Combine(Folder, File), DateTime.Now.ToString("s") + " " + Text + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
