/*
 * SignalR hub that lets a client connection join a group named by its search id.
 */
using Microsoft.AspNetCore.SignalR;

namespace CacheManager.Hubs
{
    public class ResultHub : Hub
    {
        public async Task JoinSearchGroup(string searchId)
        {
            await Groups.AddToGroupAsync(Context.ConnectionId, searchId);
        }
    }
}
