using MELTAFEN.Data;
using System;
using ZentaVik;

namespace ZendeFen.Classes
{
    /// <summary>
    /// Hangfire job "Tasks-TopDestinationAutoSync": has the database refresh its top destinations
    /// (dbo.sp_AutoSyncTopDestination) and returns the text the procedure sends back.
    /// </summary>
    public class TopDestinationAutoSync
    {
        public static string TopDestinationAutoSyncData(string message)
        {
            try
            {
                using (STPEntities db = new STPEntities())
                {
                    OutputParameter<string> outMessage = new OutputParameter<string> { _value = message };
                    db.sp_AutoSyncTopDestination(outMessage);
                    return outMessage.Value;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in TopDestinationAutoSync.TopDestinationAutoSyncData", ex);
                return ex.Message;
            }
        }
    }
}
