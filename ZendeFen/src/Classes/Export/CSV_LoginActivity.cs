/*
 * Maps login-activity view rows to CSV with CsvHelper. The LoginActivityId key is left out, and
 * the other six columns appear in the order mapped, under the headers given.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;

namespace ZendeFen.Classes.Export
{
    public class CSV_LoginActivity : CsvClassMap<vw_LoginActivity>
    {
        public CSV_LoginActivity()
        {
            Map(s => s.LoginActivityId).Ignore();
            Map(s => s.UserTypeName).Name("User Type");
            Map(s => s.UserName).Name("Username");
            Map(s => s.IPAddress).Name("IP Address");
            Map(s => s.SessionId).Name("SessionId");
            Map(s => s.Device).Name("Device");
            Map(s => s.LoginOn).Name("LoginOn");
        }
    }
}
