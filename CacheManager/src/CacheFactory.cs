/*
 * Lazily creates a shared factory; its StaticCache property returns a new wrapper on each read.
 */
namespace CacheManager
{
	public class CacheFactory
	{
		public static CacheFactory _instance;

		public static CacheFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new CacheFactory();
				}

				return _instance;
			}
		}

		public StaticCache StaticCache
		{
			get
			{
				return new StaticCache();
			}
		}
	}
}
