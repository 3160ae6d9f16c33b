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

        /// <summary>Companies with their members' type (1 = showroom here, 2 = own website); where uses alias c.</summary>
        public DataSet GetDrList2(string where)
        {
            return DbHelperServer.Query("select c.iUid,c.cName,c.cWebSite,u.iType from ComFounda c join Users u on u.iUid=c.iUid" + Sql.Where(where));
        }

        /// <summary>The 20 newest companies of activated members, with their main products.</summary>
        public DataSet GetManufacturers()
        {
            return DbHelperServer.Query("select c.iUid,c.cName,coalesce(c.cMainSell,'') cMainSell from ComFounda c join Users u on u.iUid=c.iUid where u.iState=1 order by c.iCfid desc limit 20");
        }

        /// <summary>The card of the company uid on its offer pages.</summary>
        public DataSet GetBindOfferUserDetail(string uid)
        {
            return DbHelperServer.Query("select cName,cFullName,cAbbreviations,cDesc,cLinkMan,cAddress,cTel,cFax,cBusinessModel,cMainSell from ComFounda where iUid=@uid",
                new Npgsql.NpgsqlParameter("uid", int.Parse(uid)));
        }

        /// <summary>Six companies of activated members whose main products name the keyword, gold and silver members first.</summary>
        public DataSet GetSm_Tags_Sell(string keyword)
        {
            return DbHelperServer.Query("select c.iUid,c.cName,c.cMainSell,coalesce(w.cWdDomain,'') cWdDomain from ComFounda c join Users u on u.iUid=c.iUid"
                + " left join ExhibitionMembers e on e.iUid=c.iUid left join WBSDomain w on w.iUid=c.iUid where u.iState=1 and c.cMainSell ilike @key"
                + " order by coalesce(e.iElevel,0) desc,c.iCfid desc limit 6", new Npgsql.NpgsqlParameter("key", "%" + keyword + "%"));
        }
    }
}
