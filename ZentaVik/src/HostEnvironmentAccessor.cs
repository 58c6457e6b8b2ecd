/*
 * Keeps the host environment given to Configure for static code such as the log writers; null
 * until Configure runs.
 */
using Microsoft.Extensions.Hosting;

namespace ZentaVik
{
    public static class HostEnvironmentAccessor
	{
		private static IHostEnvironment _hostEnvironment;

		public static void Configure(IHostEnvironment hostEnvironment)
		{
			_hostEnvironment = hostEnvironment; 
		}

		public static IHostEnvironment AppHostEnvironment
		{
			get { return _hostEnvironment; }
		}
	}
}
