// Stands in for the old SignalR.Hubs group manager; Add hands on to ASP.NET Core SignalR's AddToGroupAsync.
using Microsoft.AspNetCore.SignalR;

namespace SignalR.Hubs
{
    public class GroupManager
    {
        private readonly IGroupManager groups;

        public GroupManager(IGroupManager groups)
        {
            this.groups = groups;
        }

        public Task Add(string connectionId, string groupName)
        {
            return groups.AddToGroupAsync(connectionId, groupName);
        }
    }
}
