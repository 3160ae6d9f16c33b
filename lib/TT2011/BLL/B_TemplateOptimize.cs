/*
 * Fills one page's SEO templates with a company's name in one query.
 */
using System.Data;
using Npgsql;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_TemplateOptimize
    {
        /// <summary>The SEO texts of a showroom page (TemplateOptimize), {0} filled with the company's name.</summary>
        public DataTable SystemBoothSEO(string pageName, int uid, int page, int pageTo)
        {
            // c is joined only by @uid, so each template row of the page pairs with that company
            // and an unknown uid returns no rows; "{0} Products" becomes the name plus "
            // Products".
            return DbHelperServer.QueryTable("select replace(t.cTitleFieldId,'{0}',c.cName) cTitleFieldId,replace(t.cKeywordId,'{0}',c.cName) cKeywordId,"
                + "replace(t.cOdesc,'{0}',c.cName) cOdesc,replace(t.cOpageTop,'{0}',c.cName) cOpageTop,replace(t.cOpageBot,'{0}',c.cName) cOpageBot"
                + " from TemplateOptimize t join ComFounda c on c.iUid=@uid where t.cPageName=@page", new NpgsqlParameter("uid", uid), new NpgsqlParameter("page", pageName));
        }
    }
}
