// Stands in for the old SignalR.Hubs.Hub (SignalR 0.x/1.x) and hands it on to ASP.NET Core SignalR:
// a hub written against the old API runs as an ASP.NET Core hub.
namespace SignalR.Hubs
{
    public abstract class Hub : Microsoft.AspNetCore.SignalR.Hub
    {
        /// <summary>The old API's group manager: Add(connectionId, group).</summary>
        public new GroupManager Groups => new GroupManager(base.Groups);
    }
}
