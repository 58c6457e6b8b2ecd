/*
 * Static holder for the IMemoryCache given to Configure; each StaticCache reads it at
 * construction, so Configure must run first.
 */
using Microsoft.Extensions.Caching.Memory;

namespace CacheManager
{
	public class MemoryCacheAccessor
	{
		private static IMemoryCache? _memoryCache;

		public static void Configure(IMemoryCache memoryCache)
		{
			_memoryCache = memoryCache;
		}

		public static IMemoryCache MemoryCache
		{
			get
			{
				return _memoryCache;
			}
		}
	}
}
