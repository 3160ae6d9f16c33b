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
    }
}
