using System.Collections.Concurrent;
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;

namespace SignalRApp.SignalR.MessengerHub
{
    /// <summary>
    /// The one messenger behind MessengerHub: keeps the messages sent and pushes each one to the
    /// clients of a group ("broadCastMessage") through the hub context the start hands it.
    /// </summary>
    public class Messenger
    {
        private static readonly Messenger instance = new Messenger();
        private readonly ConcurrentQueue<Message> messages = new ConcurrentQueue<Message>();
        private IHubContext<MessengerHub> hubContext;

        public static Messenger Instance => instance;

        public static void Configure(IHubContext<MessengerHub> context)
        {
            instance.hubContext = context;
        }

        public IEnumerable<Message> GetAllMessages()
        {
            return messages.ToArray();
        }

        public void BroadCastMessage(object message, string group)
        {
            Message stored = message as Message ?? JsonConvert.DeserializeObject<Message>(message.ToString());
            if (stored != null)
                messages.Enqueue(stored);
            hubContext?.Clients.Group(group).SendAsync("broadCastMessage", message);
        }
    }
}
