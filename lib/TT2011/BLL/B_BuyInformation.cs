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
    }
}
