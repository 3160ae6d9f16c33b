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

        /// <summary>The 20 newest approved sell offers with their companies.</summary>
        public DataSet newSupply()
        {
            return DbHelperServer.Query("select s.iSiid,s.iUid,s.cSitopic,s.cSiintro,s.cSilabel,s.dSiUpdate,c.cName,c.cFullName from SupplyInformation s"
                + " join ComFounda c on c.iUid=s.iUid where s.iState=2 order by s.dSiUpdate desc,s.iSiid desc limit 20");
        }

        /// <summary>The company's approved sell offer siid with the company's card and member name.</summary>
        public DataSet OffersDetail(int uid, int siid)
        {
            return DbHelperServer.Query("select s.cSitopic,s.cSidetail,s.cSiimageadds,s.dSibegin,s.dSiend,u.cUsername,c.cName,c.cFullName,c.cAbbreviations,c.cDesc,"
                + "c.cLinkMan,c.cAddress,c.cTel,c.cFax,c.iMainMarket,c.cBusinessModel,c.cMainSell from SupplyInformation s join Users u on u.iUid=s.iUid"
                + " join ComFounda c on c.iUid=s.iUid where s.iUid=@uid and s.iSiid=@siid and s.iState=2", new Npgsql.NpgsqlParameter("uid", uid), new Npgsql.NpgsqlParameter("siid", siid));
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
