using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_SupplyInformation
    {
        /// <summary>Sell offers with their companies (the inquiry basket and form), in the columns of B_Products.Getsdr; where filters on id, the iSiid.</summary>
        public DataSet Getsdr(string where)
        {
            return DbHelperServer.Query("select * from (select 2 as itemtype,s.iSiid as id,s.iUid,s.cSitopic as title,c.cName,c.cFullName,c.cWebSite,u.iType"
                + " from SupplyInformation s join Users u on u.iUid=s.iUid join ComFounda c on c.iUid=s.iUid) t" + Sql.Where(where) + " order by id");
        }

        /// <summary>Sell offers with their members' mail addresses and own domains (for inquiries); where filters on iSiid.</summary>
        public DataSet GetDrWBS(string where)
        {
            return DbHelperServer.Query("select s.iSiid,s.iUid,s.cSitopic,s.cSiimageadds,c.cFullName,u.cUsername,u.cEmail,e.cMainEmail,e.cCopyToEmail,w.cWdDomain"
                + " from SupplyInformation s join Users u using (iUid) join ComFounda c using (iUid) left join ExhibitionMembers e using (iUid) left join WBSDomain w using (iUid)" + Sql.Where(where));
        }

        public int SupplyCount(string where)
        {
            return System.Convert.ToInt32(DbHelperServer.Scalar("select count(*) from SupplyInformation" + Sql.Where(where)));
        }

        public DataTableReader GetDrList(string where, string fields)
        {
            return DbHelperServer.QueryTable("select " + fields + " from SupplyInformation" + Sql.Where(where)).CreateDataReader();
        }

        /// <summary>The member's approved sell offers, newest first.</summary>
        public DataTable GetAllListCache(string uid)
        {
            return BllCache.Get("SupplyInformation_all_" + uid, delegate
            {
                return DbHelperServer.QueryTable("select iSiid,cSitopic,dSiUpdate from SupplyInformation where iUid=@uid and iState=2 order by iSiid desc", new Npgsql.NpgsqlParameter("uid", int.Parse(uid)));
            });
        }
    }
}
