using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_TradeShow
    {
        /// <summary>The first top shows (all when top is 0) that match where, in orderBy order.</summary>
        public DataSet GetDrList1(int top, string where, string orderBy)
        {
            return DbHelperServer.Query("select * from TradeShow" + Sql.Where(where) + Sql.OrderBy(orderBy) + Sql.Limit(top));
        }

        /// <summary>The shows that match where.</summary>
        public DataSet GetDrList(string where)
        {
            return DbHelperServer.Query("select * from TradeShow" + Sql.Where(where));
        }
    }
}
