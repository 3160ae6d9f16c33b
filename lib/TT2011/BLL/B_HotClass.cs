using System.Data;
using Npgsql;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_HotClass
    {
        /// <summary>The approved products ranked at the top of a keyword's page (HotClass, by iRank), with their companies.</summary>
        public DataSet GetDrTopRank(string key)
        {
            return DbHelperServer.Query("select p.iPid,p.iUid,p.cProductName,p.cKeywords,p.cDes,p.cPhotoUrls,c.cName,coalesce(w.cWdDomain,'') cWdDomain"
                + " from HotClass h join Products p on p.iPid=h.iPid join ComFounda c on c.iUid=p.iUid left join WBSDomain w on w.iUid=p.iUid"
                + " where lower(h.cKey)=lower(@key) and p.iState=2 order by h.iRank,h.iHcid", new NpgsqlParameter("key", key));
        }
    }
}
