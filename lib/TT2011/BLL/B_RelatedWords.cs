using Npgsql;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_RelatedWords
    {
        /// <summary>The words related to the key (comma-separated), "" when none are stored.</summary>
        public string GetStrCache(string key)
        {
            return BllCache.Get("RelatedWords_" + key, delegate
            {
                return (DbHelperServer.Scalar("select cWords from RelatedWords where lower(cKey)=lower(@key)", new NpgsqlParameter("key", key)) as string) ?? "";
            });
        }
    }
}
