using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_SystemNews
    {
        /// <summary>The first top news items (all when top is 0) that match where, in orderBy order.</summary>
        public DataSet GetDrList1(int top, string where, string orderBy)
        {
            return DbHelperServer.Query("select * from SystemNews" + Sql.Where(where) + Sql.OrderBy(orderBy) + Sql.Limit(top));
        }

        /// <summary>As GetDrList1: the first top news items (all when top is 0) that match where, in orderBy order.</summary>
        public DataSet GetDrList(int top, string where, string orderBy)
        {
            return GetDrList1(top, where, orderBy);
        }
    }
}
