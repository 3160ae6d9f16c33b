using System;
using System.Data;
using Npgsql;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_ComFounda
    {
        /// <summary>True when a company's field holds the value (without regard to case, as SQL Server compares).</summary>
        public bool Exists(string field, string value, string keyField)
        {
            return Convert.ToInt32(DbHelperServer.Scalar("select count(" + keyField + ") from ComFounda where lower(" + field + ")=lower(@v)",
                new NpgsqlParameter("v", value))) > 0;
        }

        /// <summary>Six recommended companies: the newest of the activated members.</summary>
        public DataTable GetDtTop6Cache()
        {
            return BllCache.Get("ComFounda_Top6", delegate
            {
                return DbHelperServer.QueryTable("select c.iUid,c.cName,c.cMainSell,c.cLogoUrl from ComFounda c join Users u on u.iUid=c.iUid where u.iState=1 order by c.iCfid desc limit 6");
            });
        }
    }
}
