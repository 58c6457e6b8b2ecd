/*
 * Wraps the memory cache taken from MemoryCacheAccessor when the instance is constructed, so
 * Configure must run before any instance is built. Entries are stored with low priority and a
 * one-day sliding expiry, so an entry unread for a day is evicted.
 */
using Microsoft.Extensions.Caching.Memory;

namespace CacheManager
{
	public class StaticCache : ICacheManager
	{
		private readonly IMemoryCache _memoryCache;

		public StaticCache()
		{
			_memoryCache = MemoryCacheAccessor.MemoryCache;
		}

		public void Add(string key, object obj)
		{
			// A null value is skipped, so any earlier entry under the same key stays in place.
			if (obj != null)
			{
				var cacheOption = new MemoryCacheEntryOptions
				{
					AbsoluteExpiration = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc),
					SlidingExpiration = TimeSpan.FromDays(1),
					Priority = CacheItemPriority.Low,
				};

				_memoryCache.Set(key, obj, cacheOption);
			}
		}

		public bool Get<TItem>(object key, out TItem value)
		{
			return _memoryCache.TryGetValue(key, out value);
		}

		public object Get(object key)
		{
			var value = new object();
			_memoryCache.TryGetValue(key, out value);

			if (value == null)
				return null;

			return value;
		}

		public bool TryGetValue<TItem>(object key, out TItem value)
		{
			return _memoryCache.TryGetValue(key, out value);
		}

		public void Remove(string key)
		{
			if (!string.IsNullOrEmpty(key))
				_memoryCache.Remove(key);
		}

		public void RemoveByPattern(string pattern)
		{
			var regex = new System.Text.RegularExpressions.Regex(pattern,
																 System.Text.RegularExpressions.RegexOptions.Singleline |
																 System.Text.RegularExpressions.RegexOptions.Compiled |
																 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			// The cast requires the configured cache to be a concrete MemoryCache; keys are
			// matched case-insensitively by their ToString text.
			foreach (var key in ((MemoryCache)_memoryCache).Keys)
			{
				if (regex.IsMatch(key.ToString()))
				{
					_memoryCache.Remove(key);
				}
			}
		}
	}
}
