using System.Data;
using Npgsql;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_SupplyGroup
    {
        /// <summary>Table 0: the company's own offer groups; table 1: the number of its approved offers.</summary>
        public DataSet GetSupplyGroup(int uid)
        {
            return DbHelperServer.Query("select iSgid,cSgname from SupplyGroup where iUid=@uid order by iSgid;"
                + " select count(*) from SupplyInformation where iUid=@uid and iState=2", new NpgsqlParameter("uid", uid));
        }
    }
}
