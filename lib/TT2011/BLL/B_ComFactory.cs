using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_ComFactory
    {
        /// <summary>The factory of the company iCfid (of the member uid); an empty model when there is none.</summary>
        public M_ComFactory GetModelCache(int iCfid, string uid)
        {
            return BllCache.Get("ComFactory_" + uid + "_" + iCfid, delegate
            {
                DataTable dt = DbHelperServer.QueryTable("select * from ComFactory where iCfid=@id", new NpgsqlParameter("id", iCfid));
                return dt.Rows.Count > 0 ? ModelRow.Fill<M_ComFactory>(dt.Rows[0]) : new M_ComFactory();
            });
        }
    }
}
