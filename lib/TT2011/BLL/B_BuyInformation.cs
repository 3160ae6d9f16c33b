using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_BuyInformation
    {
        /// <summary>The 10 newest buy leads.</summary>
        public DataSet GetDrList2()
        {
            return DbHelperServer.Query("select iBiid,iUid,cBitopic,cBiintro,dBibegin,dBiend from BuyInformation order by dBiupdate desc,iBiid desc limit 10");
        }

        /// <summary>The buy leads of where with the buyer's company name (cName), user name and e-mail.</summary>
        public DataSet GetDrList2(string where)
        {
            return DbHelperServer.Query("select * from v_buy_com_tempur" + Sql.Where(where));
        }
    }
}
