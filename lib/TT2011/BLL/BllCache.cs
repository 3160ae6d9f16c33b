/*
 * Read-through cache over the ASP.NET application cache: a miss runs the loader and stores a
 * non-null result for an absolute ten minutes from insertion.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace TT2011.BLL
{
    /// <summary>Keeps the results of the *Cache methods for ten minutes.</summary>
    internal static class BllCache
    {
        public static T Get<T>(string key, Func<T> load) where T : class
        {
            T val = HttpRuntime.Cache[key] as T;
            if (val == null)
            {
                val = load();
                // Skipping null means a missing row is looked up again on each call.
                if (val != null)
                    HttpRuntime.Cache.Insert(key, val, null, DateTime.Now.AddMinutes(10), Cache.NoSlidingExpiration);
            }
            return val;
        }
    }
}
