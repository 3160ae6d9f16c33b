using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_DirectoryIndustry
    {
        private const string Fields = "iDioid,cName,cFormat,cSuperior";

        /// <summary>The industries that match where, iDioid and cName first.</summary>
        public DataSet GetDsListCache(string where)
        {
            return DbHelperServer.Query("select " + Fields + " from DirectoryIndustry" + Sql.Where(where) + " order by iSort,iDioid");
        }

        /// <summary>The first top industries (all when top is 0) that match where, iDioid and cName first.</summary>
        public DataTable GetDsListCache(int top, string where, string orderBy)
        {
            return DbHelperServer.QueryTable("select " + Fields + " from DirectoryIndustry" + Sql.Where(where)
                + Sql.OrderBy(string.IsNullOrEmpty(orderBy) ? "iSort,iDioid" : orderBy) + Sql.Limit(top));
        }

        /// <summary>The industry of the id; an empty model when there is none.</summary>
        public M_DirectoryIndustry GetModelCache(int id)
        {
            return BllCache.Get("DirectoryIndustry_" + id, delegate
            {
                M_DirectoryIndustry m = new M_DirectoryIndustry();
                DataTable dt = DbHelperServer.QueryTable("select " + Fields + " from DirectoryIndustry where iDioid=@id", new NpgsqlParameter("id", id));
                if (dt.Rows.Count > 0)
                {
                    m.iDioid = id;
                    m.cName = dt.Rows[0]["cName"].ToString();
                    m.cFormat = dt.Rows[0]["cFormat"].ToString();
                    m.cSuperior = dt.Rows[0]["cSuperior"].ToString();
                }
                return m;
            });
        }

        /// <summary>The industry of the id, with isNext holding a child's code when it has children.</summary>
        public DataSet ReturnDrIsExists(int cataId)
        {
            return DbHelperServer.Query("select d.iDioid,d.cName,d.cFormat,d.cSuperior,(select min(c.cSuperior) from DirectoryIndustry c where c.cSuperior like d.cSuperior||'____') isNext"
                + " from DirectoryIndustry d where d.iDioid=@id", new NpgsqlParameter("id", cataId));
        }

        /// <summary>The industries on the path to the code lev, top level first, the industry itself last.</summary>
        public DataSet GetNavPath(string lev)
        {
            return DbHelperServer.Query("select " + Fields + " from DirectoryIndustry where @lev like cSuperior||'%' order by len(cSuperior)", new NpgsqlParameter("lev", lev));
        }

        /// <summary>The catalogue that the stored procedure procName lists for the industry (0: the top level).</summary>
        public DataSet ReturnCataList(string procName, string cataName, int cataId)
        {
            return DbHelperServer.Query("select * from " + procName + "(@name,@id)", new NpgsqlParameter("name", cataName ?? ""), new NpgsqlParameter("id", cataId));
        }

        /// <summary>The sub-industries of the industry.</summary>
        public DataSet browseByCate(int cataId)
        {
            return DbHelperServer.Query("select c.iDioid,c.cName,c.cFormat,c.cSuperior from DirectoryIndustry c join DirectoryIndustry d on c.cSuperior like d.cSuperior||'____'"
                + " where d.iDioid=@id order by c.iSort,c.iDioid", new NpgsqlParameter("id", cataId));
        }
    }
}
