/*
 * Keeps a bounded cache of prepared statements in two kinds. The implicit kind is keyed by SQL
 * text, result set type and concurrency, and the explicit kind by a string the caller chooses.
 * Every entry sits on one application list, newest first, which drives eviction and counting, and
 * also on the implicit or explicit list its onImplicit flag selects; all three are doubly linked
 * lists threaded through OracleStatementCacheEntry fields. Adding pushes at the list heads and
 * evicts the application tail when the cache is full, while a successful search unlinks the entry
 * and hands its statement back as active. Purging, resizing and close unlink entries and close
 * their statements, and both kinds start disabled until a setter turns them on.
 */
using System;
using IKVM.Attributes;
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.driver
{
    public class LRUStatementCache : java.lang.Object
    {
        /// <summary>
        /// Oldest entry on the application list. Evictions on a full cache and shrinking resizes
        /// start here and move toward the head through applicationPrev. It is null while the
        /// application list is empty.
        /// </summary>
        private OracleStatementCacheEntry applicationCacheEnd;

        /// <summary>
        /// Newest entry on the application list, which links the entries of both kinds through
        /// applicationNext and applicationPrev; close and printCache walk from here.
        /// </summary>
        private OracleStatementCacheEntry applicationCacheStart;

        /// <summary>
        /// Head of the list of implicit entries only, linked through implicitNext and implicitPrev
        /// with the newest first; searchImplicitCache scans from here.
        /// </summary>
        private OracleStatementCacheEntry implicitCacheStart;

        /// <summary>
        /// Head of the list of explicit entries only, linked through explicitNext and explicitPrev
        /// with the newest first; searchExplicitCache scans from here.
        /// </summary>
        private OracleStatementCacheEntry explicitCacheStart;

        /// <summary>
        /// Maximum number of entries. Zero makes both add methods store nothing and both getters
        /// report caching as off.
        /// </summary>
        private int cacheSize;

        /// <summary>
        /// Count of entries on the application list, which is also the total of both kind lists;
        /// the add methods compare it with cacheSize to decide on eviction.
        /// </summary>
        private int numElements;

        /// <summary>
        /// Gates the printCache dumps and console messages in the add and search methods.
        /// </summary>
        private bool debug = false;

        /// <summary>
        /// Raw switches for each kind, changed through the setters; the public getters report false
        /// while cacheSize is zero, whatever these hold.
        /// </summary>
        internal bool implicitCacheEnabled = false;

        internal bool explicitCacheEnabled = false;

        /// <summary>
        /// Both kinds start disabled, so a new cache stores and finds nothing until a setter
        /// enables one.
        /// </summary>
        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal LRUStatementCache(int size)
        {
            debug = false;
            // A negative size goes to DBError.throwSqlException(123) before any field is set.
            if (size < 0)
            {
                DBError.throwSqlException(123);
            }
            cacheSize = size;
            numElements = 0;
            implicitCacheStart = null;
            explicitCacheStart = null;
            implicitCacheEnabled = false;
            explicitCacheEnabled = false;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual void addToExplicitCache(OraclePreparedStatement statement, string key)
        {
            if (debug)
            {
                printCache("start of addToExplicitCache");
            }
            // The statement is skipped when explicit caching is off, when the cache has no room at
            // all, or when the statement is already marked CACHED.
            if (!explicitCacheEnabled || cacheSize == 0 || statement.cacheState == OracleStatement.CACHED)
            {
                if (debug)
                {
                    java.lang.System.@out.println(new java.lang.StringBuffer("addToImplicitCache: Not caching ").append(statement).toString());
                }
                return;
            }
            // When full, the oldest entry of either kind is evicted and its statement closed, so
            // numElements does not pass cacheSize. For example, with size 2 holding B (newest) and
            // A (oldest), adding C purges A and leaves C then B.
            if (numElements == cacheSize)
            {
                purgeCacheEntry(applicationCacheEnd);
            }
            statement.enterExplicitCache();
            OracleStatementCacheEntry entry = new OracleStatementCacheEntry();
            entry.statement = statement;
            entry.key = key;
            entry.onImplicit = false;
            // The new entry is pushed at the head of both the application list and the explicit
            // list, so older entries move one step toward the tail.
            entry.applicationNext = applicationCacheStart;
            entry.applicationPrev = null;
            if (applicationCacheStart != null)
            {
                applicationCacheStart.applicationPrev = entry;
            }
            applicationCacheStart = entry;
            entry.explicitNext = explicitCacheStart;
            entry.explicitPrev = null;
            if (explicitCacheStart != null)
            {
                explicitCacheStart.explicitPrev = entry;
            }
            explicitCacheStart = entry;
            // The tail moves only when the list was empty, making the first entry both head and
            // tail.
            if (applicationCacheEnd == null)
            {
                applicationCacheEnd = entry;
            }
            numElements++;
            if (debug)
            {
                printCache("end of addToExplicitCache");
            }
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual void addToImplicitCache(OraclePreparedStatement statement, string sql, int type, int concurrency)
        {
            if (debug)
            {
                printCache("start of addToImplicitCache");
            }
            // The same rules as addToExplicitCache apply here, checked against the implicit
            // switch.
            if (!implicitCacheEnabled || cacheSize == 0 || statement.cacheState == OracleStatement.CACHED)
            {
                if (debug)
                {
                    java.lang.System.@out.println(new java.lang.StringBuffer("addToImplicitCache: Not caching ").append(statement).toString());
                }
                return;
            }
            if (numElements == cacheSize)
            {
                purgeCacheEntry(applicationCacheEnd);
            }
            statement.enterImplicitCache();
            OracleStatementCacheEntry entry = new OracleStatementCacheEntry();
            entry.statement = statement;
            entry.onImplicit = true;
            // The key joins the SQL text, type and concurrency, so the same SQL prepared with
            // another result set type or concurrency gets its own entry.
            entry.key = createImplicitKey(sql, type, concurrency);
            entry.applicationNext = applicationCacheStart;
            entry.applicationPrev = null;
            if (applicationCacheStart != null)
            {
                applicationCacheStart.applicationPrev = entry;
            }
            applicationCacheStart = entry;
            entry.implicitNext = implicitCacheStart;
            entry.implicitPrev = null;
            if (implicitCacheStart != null)
            {
                implicitCacheStart.implicitPrev = entry;
            }
            implicitCacheStart = entry;
            if (applicationCacheEnd == null)
            {
                applicationCacheEnd = entry;
            }
            numElements++;
            if (debug)
            {
                printCache("end of addToImplicitCache");
            }
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public virtual void close()
        {
            // Each cached statement is closed through the exit call that matches its kind.
            // Following applicationNext covers entries of both kinds in one walk.
            for (OracleStatementCacheEntry entry = applicationCacheStart; entry != null; entry = entry.applicationNext)
            {
                if (entry.onImplicit)
                {
                    entry.statement.exitImplicitCacheToClose();
                }
                else
                {
                    entry.statement.exitExplicitCacheToClose();
                }
            }
            // All lists are dropped and the count is reset, but cacheSize and both switches are
            // kept, so the cache can be filled again after close.
            applicationCacheStart = null;
            applicationCacheEnd = null;
            implicitCacheStart = null;
            explicitCacheStart = null;
            numElements = 0;
        }

        public virtual int getCacheSize()
        {
            return cacheSize;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public virtual bool getExplicitCachingEnabled()
        {
            bool enabled;
            // A zero cacheSize reports caching as off without clearing the switch, so resizing
            // above zero later brings back the stored setting.
            if (cacheSize == 0)
            {
                enabled = false;
            }
            else
            {
                enabled = explicitCacheEnabled;
            }
            return enabled;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public virtual bool getImplicitCachingEnabled()
        {
            bool enabled;
            // Same masking by cacheSize as the explicit getter.
            if (cacheSize == 0)
            {
                enabled = false;
            }
            else
            {
                enabled = implicitCacheEnabled;
            }
            return enabled;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual void purgeExplicitCache()
        {
            // Reading entry.explicitNext after purgeCacheEntry works because the purge relinks the
            // neighbours but leaves the removed entry's own pointers unchanged. Each purged
            // statement is closed, and implicit entries stay.
            for (OracleStatementCacheEntry entry = explicitCacheStart; entry != null; entry = entry.explicitNext)
            {
                purgeCacheEntry(entry);
            }
            explicitCacheStart = null;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual void purgeImplicitCache()
        {
            // Mirrors purgeExplicitCache for the implicit list; explicit entries and their
            // statements are untouched.
            for (OracleStatementCacheEntry entry = implicitCacheStart; entry != null; entry = entry.implicitNext)
            {
                purgeCacheEntry(entry);
            }
            implicitCacheStart = null;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual void resize(int size)
        {
            if (size < 0)
            {
                DBError.throwSqlException(123);
            }
            // Growing, or shrinking to a size that still holds every current entry, only records
            // the new limit. For example, 4 entries in a cache of size 10 resized to 5 evicts
            // nothing.
            if (size >= cacheSize || size >= numElements)
            {
                cacheSize = size;
            }
            else
            {
                // Otherwise the oldest entries are evicted from the tail until the count fits. The
                // walk steps through the applicationPrev of the entry just purged, which the purge
                // leaves intact. For example, 5 entries resized to 3 closes the two oldest, and
                // resizing to 0 empties the cache.
                OracleStatementCacheEntry entry = applicationCacheEnd;
                while (numElements > size)
                {
                    purgeCacheEntry(entry);
                    entry = entry.applicationPrev;
                }
                cacheSize = size;
            }
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual OracleStatement searchExplicitCache(string key)
        {
            if (debug)
            {
                printCache("start of searchExplicitCache");
            }
            // With explicit caching off the search returns null without scanning.
            if (!explicitCacheEnabled)
            {
                return null;
            }
            OracleStatementCacheEntry entry = explicitCacheStart;
            // Linear scan from the newest explicit entry, comparing keys with String.equals; the
            // first match wins.
            for (; entry != null; entry = entry.explicitNext)
            {
                if (java.lang.String.instancehelper_equals(entry.key, key))
                {
                    break;
                }
            }
            // A hit is unlinked from the application and explicit lists, with head and tail moved
            // when it was at either end, and the count drops by one. The statement leaves the
            // cache, so it no longer counts against cacheSize, and it is switched to active for
            // the caller.
            if (entry != null)
            {
                if (entry.applicationPrev != null)
                {
                    entry.applicationPrev.applicationNext = entry.applicationNext;
                }
                if (entry.applicationNext != null)
                {
                    entry.applicationNext.applicationPrev = entry.applicationPrev;
                }
                if (applicationCacheStart == entry)
                {
                    applicationCacheStart = entry.applicationNext;
                }
                if (applicationCacheEnd == entry)
                {
                    applicationCacheEnd = entry.applicationPrev;
                }
                if (entry.explicitPrev != null)
                {
                    entry.explicitPrev.explicitNext = entry.explicitNext;
                }
                if (entry.explicitNext != null)
                {
                    entry.explicitNext.explicitPrev = entry.explicitPrev;
                }
                if (explicitCacheStart == entry)
                {
                    explicitCacheStart = entry.explicitNext;
                }
                numElements--;
                entry.statement.exitExplicitCacheToActive();
                if (debug)
                {
                    printCache("searchExplicitCache, about to return success");
                }
                return entry.statement;
            }
            return null;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        protected internal virtual OracleStatement searchImplicitCache(string sql, int type, int concurrency)
        {
            if (debug)
            {
                printCache("start of searchImplicitCache");
            }
            if (!implicitCacheEnabled)
            {
                return null;
            }
            // The key is rebuilt the way addToImplicitCache built it, so a hit needs identical SQL
            // text, type and concurrency.
            string key = createImplicitKey(sql, type, concurrency);
            OracleStatementCacheEntry entry = implicitCacheStart;
            for (; entry != null; entry = entry.implicitNext)
            {
                if (java.lang.String.instancehelper_equals(entry.key, key))
                {
                    break;
                }
            }
            // A hit is unlinked from the application and implicit lists as in searchExplicitCache
            // and returned as an active statement; a miss returns null.
            if (entry != null)
            {
                if (entry.applicationPrev != null)
                {
                    entry.applicationPrev.applicationNext = entry.applicationNext;
                }
                if (entry.applicationNext != null)
                {
                    entry.applicationNext.applicationPrev = entry.applicationPrev;
                }
                if (applicationCacheStart == entry)
                {
                    applicationCacheStart = entry.applicationNext;
                }
                if (applicationCacheEnd == entry)
                {
                    applicationCacheEnd = entry.applicationPrev;
                }
                if (entry.implicitPrev != null)
                {
                    entry.implicitPrev.implicitNext = entry.implicitNext;
                }
                if (entry.implicitNext != null)
                {
                    entry.implicitNext.implicitPrev = entry.implicitPrev;
                }
                if (implicitCacheStart == entry)
                {
                    implicitCacheStart = entry.implicitNext;
                }
                numElements--;
                entry.statement.exitImplicitCacheToActive();
                if (debug)
                {
                    printCache("searchImplicitCache, about to return success");
                }
                return entry.statement;
            }
            return null;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public virtual void setExplicitCachingEnabled(bool enabled)
        {
            // Disabling first purges and closes every explicit entry. Enabling stores nothing by
            // itself, and implicit entries are not affected either way.
            if (!enabled)
            {
                purgeExplicitCache();
            }
            explicitCacheEnabled = enabled;
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public virtual void setImplicitCachingEnabled(bool enabled)
        {
            // Disabling purges and closes only the implicit entries.
            if (!enabled)
            {
                purgeImplicitCache();
            }
            implicitCacheEnabled = enabled;
        }

        private string createImplicitKey(string sql, int type, int concurrency)
        {
            // Example: sql "select x from t", type 1 and concurrency 2 give the key "select x from
            // t$$1$$2".
            return new java.lang.StringBuffer(java.lang.String.valueOf(sql)).append("$$").append(type).append("$$").append(concurrency).toString();
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        public virtual void printCache(string title)
        {
            // Writes to standard output the size, the count, the switches, the three list heads
            // and each entry of each list in link order. Every entry is printed twice, once from
            // the application list and once from its kind's list.
            java.lang.System.@out.println(new java.lang.StringBuffer("*** Start of Statement Cache Dump (").append(title).append(") ***").toString());
            java.lang.System.@out.println(new java.lang.StringBuffer("cache size: ").append(cacheSize).append(" num elements: ").append(numElements).append(" implicit enabled: ").append(implicitCacheEnabled).append(" explicit enabled: ").append(explicitCacheEnabled).toString());
            java.lang.System.@out.println(new java.lang.StringBuffer("applicationStart: ").append(applicationCacheStart).append("  applicationEnd: ").append(applicationCacheEnd).toString());
            OracleStatementCacheEntry entry = applicationCacheStart;
            for (; entry != null; entry = entry.applicationNext)
            {
                entry.print();
            }
            java.lang.System.@out.println(new java.lang.StringBuffer("implicitStart: ").append(implicitCacheStart).toString());
            entry = implicitCacheStart;
            for (; entry != null; entry = entry.implicitNext)
            {
                entry.print();
            }
            java.lang.System.@out.println(new java.lang.StringBuffer("explicitStart: ").append(explicitCacheStart).toString());
            entry = explicitCacheStart;
            for (; entry != null; entry = entry.explicitNext)
            {
                entry.print();
            }
            java.lang.System.@out.println(new java.lang.StringBuffer("*** End of Statement Cache Dump (").append(title).append(") ***").toString());
        }

        [Throws(new string[] {"java.sql.SQLException"})]
        private void purgeCacheEntry(OracleStatementCacheEntry entry)
        {
            // The entry is unlinked from the application list first, moving the head or tail when
            // the entry was at either end.
            if (entry.applicationNext != null)
            {
                entry.applicationNext.applicationPrev = entry.applicationPrev;
            }
            if (entry.applicationPrev != null)
            {
                entry.applicationPrev.applicationNext = entry.applicationNext;
            }
            if (applicationCacheStart == entry)
            {
                applicationCacheStart = entry.applicationNext;
            }
            if (applicationCacheEnd == entry)
            {
                applicationCacheEnd = entry.applicationPrev;
            }
            // It is then unlinked from the one kind list that onImplicit names. Its own next and
            // prev pointers are left as they were, which the purge loops and resize rely on.
            if (entry.onImplicit)
            {
                if (entry.implicitNext != null)
                {
                    entry.implicitNext.implicitPrev = entry.implicitPrev;
                }
                if (entry.implicitPrev != null)
                {
                    entry.implicitPrev.implicitNext = entry.implicitNext;
                }
                if (implicitCacheStart == entry)
                {
                    implicitCacheStart = entry.implicitNext;
                }
            }
            else
            {
                if (entry.explicitNext != null)
                {
                    entry.explicitNext.explicitPrev = entry.explicitPrev;
                }
                if (entry.explicitPrev != null)
                {
                    entry.explicitPrev.explicitNext = entry.explicitNext;
                }
                if (explicitCacheStart == entry)
                {
                    explicitCacheStart = entry.explicitNext;
                }
            }
            // The statement is closed only after all unlinking and the count update, through the
            // exit call that matches its kind.
            numElements--;
            if (entry.onImplicit)
            {
                entry.statement.exitImplicitCacheToClose();
            }
            else
            {
                entry.statement.exitExplicitCacheToClose();
            }
        }
    }

}
