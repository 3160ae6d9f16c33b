using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_Products
    {
        /// <summary>The 10 newest approved (iState=2) products.</summary>
        public DataSet GetDrList2()
        {
            return DbHelperServer.Query("select iPid,iUid,cProductName,cPhotoUrls,dUpdateTime from Products where iState=2 order by dUpdateTime desc,iPid desc limit 10");
        }

        /// <summary>Products with their companies (the inquiry basket and form); where filters on id, the iPid.</summary>
        public DataSet Getsdr(string where)
        {
            return DbHelperServer.Query("select * from (select 1 as itemtype,p.iPid as id,p.iUid,p.cProductName as title,p.cFormatedUrl,c.cName,c.cFullName,c.cWebSite,u.iType"
                + " from Products p join Users u on u.iUid=p.iUid join ComFounda c on c.iUid=p.iUid) t" + Sql.Where(where) + " order by id");
        }

        /// <summary>Products with their members' mail addresses and own domains (for inquiries); where filters on iPid.</summary>
        public DataSet GetDrWBS(string where)
        {
            return DbHelperServer.Query("select p.iPid,p.iUid,p.cProductName,p.cPhotoUrls,p.cFormatedUrl,u.cUsername,u.cEmail,e.cMainEmail,e.cCopyToEmail,w.cWdDomain"
                + " from Products p join Users u using (iUid) left join ExhibitionMembers e using (iUid) left join WBSDomain w using (iUid)" + Sql.Where(where));
        }

        /// <summary>The 50 newest approved products with their companies.</summary>
        public DataSet newproducts()
        {
            return DbHelperServer.Query("select p.iPid,p.iUid,p.cProductName,p.cKeywords,p.cPhotoUrls,p.dUpdateTime,c.cName from Products p"
                + " left join ComFounda c on c.iUid=p.iUid where p.iState=2 order by p.dUpdateTime desc,p.iPid desc limit 50");
        }

        /// <summary>The first top approved products (all when top is 0) of the member uid that match where.</summary>
        public DataTable GetDsListCache(int top, string where, string orderBy, string uid)
        {
            return BllCache.Get("Products_" + uid + "_" + top + "_" + where + "_" + orderBy, delegate
            {
                return DbHelperServer.QueryTable("select iPid,iUid,iCID,cProductName,cProductPattern,cDes,cPhotoUrls,dUpdateTime from Products where iUid=@uid and iState=2"
                    + (string.IsNullOrWhiteSpace(where) ? "" : " and (" + where + ")")
                    + Sql.OrderBy(string.IsNullOrEmpty(orderBy) ? "iShowIndex,iPid" : orderBy) + Sql.Limit(top), new Npgsql.NpgsqlParameter("uid", int.Parse(uid)));
            });
        }

        /// <summary>One page of the member's approved products of a group (0: all groups).</summary>
        public DataTable GetPagedTable(int categoryId, int page, int pageSize, string uid, string orderBy, out int count, out int pageCount)
        {
            return GetPagedTable(categoryId > 0 ? categoryId.ToString() : "", page, pageSize, uid, orderBy, out count, out pageCount);
        }

        /// <summary>One page of the member's approved products of the groups categoryIds (a comma list; "": all groups).</summary>
        public DataTable GetPagedTable(string categoryIds, int page, int pageSize, string uid, string orderBy, out int count, out int pageCount)
        {
            string from = " from Products where iUid=@uid and iState=2" + (categoryIds.Length > 0 ? " and iCID in (" + categoryIds + ")" : "");
            count = System.Convert.ToInt32(DbHelperServer.Scalar("select count(*)" + from, new Npgsql.NpgsqlParameter("uid", int.Parse(uid))));
            pageCount = (count + pageSize - 1) / pageSize;
            return DbHelperServer.QueryTable("select iPid,iUid,iCID,cProductName,cProductPattern,cDes,cPhotoUrls,dUpdateTime" + from + Sql.OrderBy(orderBy)
                + " limit " + pageSize + " offset " + System.Math.Max(page - 1, 0) * pageSize, new Npgsql.NpgsqlParameter("uid", int.Parse(uid)));
        }

        /// <summary>The product; null when there is none.</summary>
        public Model.M_Products GetModel(int pid)
        {
            DataTable dt = DbHelperServer.QueryTable("select * from Products where iPid=@pid", new Npgsql.NpgsqlParameter("pid", pid));
            return dt.Rows.Count > 0 ? ModelRow.Fill<Model.M_Products>(dt.Rows[0]) : null;
        }

        public DataSet GetDrList(string fields, string where, string orderBy)
        {
            return DbHelperServer.Query("select " + fields + " from Products" + Sql.Where(where) + Sql.OrderBy(orderBy));
        }

        /// <summary>The member's approved products, newest first.</summary>
        public DataTable GetAllListCache(string uid)
        {
            return BllCache.Get("Products_all_" + uid, delegate
            {
                return DbHelperServer.QueryTable("select iPid,cProductName,dUpdateTime from Products where iUid=@uid and iState=2 order by iPid desc", new Npgsql.NpgsqlParameter("uid", int.Parse(uid)));
            });
        }
    }
}
