using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_Nationals
    {
        /// <summary>All countries (cName, cReferred); a copy, so callers may clear it.</summary>
        public DataTable GetAllListCache()
        {
            return BllCache.Get("Nationals", delegate
            {
                return DbHelperServer.QueryTable("select iNid,cName,cReferred from Nationals order by iNid");
            }).Copy();
        }

        /// <summary>The first top countries (all when top is 0) that match where.</summary>
        public DataTable GetDsListCache(int top, string where, string orderBy)
        {
            return DbHelperServer.QueryTable("select iNid,cName,cReferred from Nationals" + Sql.Where(where)
                + Sql.OrderBy(string.IsNullOrEmpty(orderBy) ? "iNid" : orderBy) + Sql.Limit(top));
        }
    }
}
