using System;
using System.Web;
using System.Web.Caching;
using TT2011.WebBaseLib;

namespace EvmeTro
{
    public static class CacheClass
    {
        /// <summary>The text at url (a template of the site), kept in the cache under cacheKey for an hour.</summary>
        public static string GetCacheVal(string url, string cacheKey, string encoding)
        {
            string val = HttpRuntime.Cache[cacheKey] as string;
            if (val == null)
            {
                val = PubFileFunc.GetFileContent(url, encoding);
                if (val.Length > 0)
                    HttpRuntime.Cache.Insert(cacheKey, val, null, DateTime.Now.AddHours(1), Cache.NoSlidingExpiration);
            }
            return val;
        }
    }
}
