/*
 * Contract for a keyed cache: lookup, insert, and removal by key or pattern.
 */
namespace CacheManager
{
	public interface ICacheManager
	{
		object Get(object key);
		bool TryGetValue<TItem>(object key, out TItem value);
		void Add(string key, object obj);
		void Remove(string key);
		void RemoveByPattern(string pattern);
	}
}
