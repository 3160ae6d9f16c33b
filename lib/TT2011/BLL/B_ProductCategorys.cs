using System.Collections.Generic;
using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    /// <summary>The companies' own product groups, in the order of cCategoryRelation (a group before its sub-groups).</summary>
    public class B_ProductCategorys
    {
        /// <summary>The first top groups (all when top is 0) of the member uid that match where.</summary>
        public DataTable GetDsListCache(int top, string where, string orderBy, string uid)
        {
            return BllCache.Get("ProductCategorys_" + uid + "_" + top + "_" + where + "_" + orderBy, delegate
            {
                return DbHelperServer.QueryTable("select iCID,cCategoryName,cCategoryRelation,cFormatedUrl from ProductCategorys where iUid=@uid"
                    + (string.IsNullOrWhiteSpace(where) ? "" : " and (" + where + ")")
                    + Sql.OrderBy(string.IsNullOrEmpty(orderBy) ? "cCategoryRelation,iCID" : orderBy) + Sql.Limit(top), new NpgsqlParameter("uid", int.Parse(uid)));
            });
        }

        public List<M_ProductCategorys> GetModelCache(string uid)
        {
            List<M_ProductCategorys> list = new List<M_ProductCategorys>();
            foreach (DataRow row in GetDsListCache(0, "", "", uid).Rows)
                list.Add(ModelRow.Fill<M_ProductCategorys>(row));
            return list;
        }
    }
}
