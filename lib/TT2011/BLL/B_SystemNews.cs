using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_SystemNews
    {
        /// <summary>The 5 newest published trade news items (class 2).</summary>
        public DataSet CataTop5News()
        {
            return DbHelperServer.Query("select iSnid,cStitle,dSupdate from SystemNews where iSncid=2 and iSstate=1 order by dSupdate desc,iSnid desc limit 5");
        }

        /// <summary>The first top news items (all when top is 0) that match where, in orderBy order.</summary>
        public DataSet GetDrList1(int top, string where, string orderBy)
        {
            return DbHelperServer.Query("select * from SystemNews" + Sql.Where(where) + Sql.OrderBy(orderBy) + Sql.Limit(top));
        }

        /// <summary>The news items that match where.</summary>
        public DataSet GetDrList(string where)
        {
            return DbHelperServer.Query("select * from SystemNews" + Sql.Where(where));
        }

        /// <summary>Ids and titles of the first 10 news items of whereAndOrder (a where clause and its order by).</summary>
        public DataSet GetNewsTitle(string whereAndOrder)
        {
            return DbHelperServer.Query("select iSnid,cStitle,dSupdate from SystemNews where " + whereAndOrder + " limit 10");
        }

        /// <summary>As GetDrList1: the first top news items (all when top is 0) that match where, in orderBy order.</summary>
        public DataSet GetDrList(int top, string where, string orderBy)
        {
            return GetDrList1(top, where, orderBy);
        }
    }
}
