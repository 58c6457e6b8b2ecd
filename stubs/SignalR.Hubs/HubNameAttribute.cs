// Stands in for the old SignalR.Hubs.HubNameAttribute: the name clients use for the hub. In ASP.NET Core
// SignalR a hub is reached by the path it is mapped at; the start maps it at "/" + HubName.
namespace SignalR.Hubs
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string hubName)
        {
            HubName = hubName;
        }

        public string HubName { get; }
    }
}
