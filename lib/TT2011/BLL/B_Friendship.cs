using System;
using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    /// <summary>Partner links: with a banner (cPictures) or as text; ctab names the page, iUid 0 the site's own.</summary>
    public class B_Friendship
    {
        private const string Fields = "iFid,cTitle,cEmail,cPictures,cURL,cReverseURL";

        /// <summary>The links that match where, in the order they came.</summary>
        public DataSet GetDrList(string where)
        {
            return DbHelperServer.Query("select " + Fields + " from Friendship" + Sql.Where(where) + " order by iFid");
        }

        /// <summary>The links that match where, newest first.</summary>
        public DataSet GetDrListNew(string where)
        {
            return DbHelperServer.Query("select " + Fields + " from Friendship" + Sql.Where(where) + " order by iFid desc");
        }

        /// <summary>Adds a link to the site's link page (the table's defaults) and returns its id.</summary>
        public int AddNew_ra(M_Friendship m)
        {
            return Convert.ToInt32(DbHelperServer.Scalar("insert into Friendship (cTitle,cEmail,cPictures,cURL,cReverseURL) values (@t,@e,@p,@u,@r) returning iFid",
                new NpgsqlParameter("t", m.cTitle), new NpgsqlParameter("e", m.cEmail), new NpgsqlParameter("p", m.cPictures ?? ""),
                new NpgsqlParameter("u", m.cURL), new NpgsqlParameter("r", m.cReverseURL)));
        }

        /// <summary>True when a link holds value in the column field (the last two arguments are not used here).</summary>
        public bool Exists(string field, string value, string where, object pars)
        {
            return Convert.ToInt32(DbHelperServer.Scalar("select count(1) from Friendship where " + field + "=@v", new NpgsqlParameter("v", value))) > 0;
        }
    }
}
