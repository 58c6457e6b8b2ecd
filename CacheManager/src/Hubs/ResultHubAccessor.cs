/*
 * Keeps a hub context in a static field; ResultsHub returns null until Configure is called.
 */
using Microsoft.AspNetCore.SignalR;

namespace CacheManager.Hubs
{
	public class ResultHubAccessor
	{
		private static IHubContext<ResultHub> _hub;

		public static void Configure(IHubContext<ResultHub> hub)
		{
			_hub = hub;
		}

		public static IHubContext<ResultHub> ResultsHub
		{
			get
			{
				return _hub;
			}
		}
	}
}
