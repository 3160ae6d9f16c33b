using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_PublicLabel
    {
        /// <summary>The label of the code (a list of keywords); an empty label when there is none.</summary>
        public M_PublicLabel GetModelCache(string code)
        {
            return BllCache.Get("PublicLabel_" + code, delegate
            {
                M_PublicLabel m = new M_PublicLabel();
                m.cCode = code;
                DataTable dt = DbHelperServer.QueryTable("select cKeyWordss from PublicLabel where cCode=@code", new NpgsqlParameter("code", code));
                if (dt.Rows.Count > 0) m.cKeyWordss = dt.Rows[0][0] as string;
                return m;
            });
        }
    }
}
