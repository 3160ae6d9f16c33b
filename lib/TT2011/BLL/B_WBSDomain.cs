/*
 * Reads rows of WBSDomain (id, member, domain, end date) either as a reader capped by top or as a
 * whole DataSet; the caller's where and order text goes into the SQL as written.
 */
using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    /// <summary>The members' own showroom domains.</summary>
    public class B_WBSDomain
    {
        public IDataReader GetDrList(int top, string where, string orderBy)
        {
            // A top of zero or less adds no limit clause.
            return DbHelperServer.QueryReader("select iWdid,iUid,cWdDomain,dWdend from WBSDomain" + Sql.Where(where) + Sql.OrderBy(orderBy) + Sql.Limit(top));
        }

        public DataSet GetDrList(string where)
        {
            return DbHelperServer.Query("select iWdid,iUid,cWdDomain,dWdend from WBSDomain" + Sql.Where(where));
        }
    }
}
