using System;
using System.Data;

namespace TT2011.WebBaseLib
{
    public static class PubWebControlsFunc
    {
        /// <summary>
        /// One page of rows: "select fields from table where ... order by ...", page 1-based;
        /// count receives the number of rows that match the where clause.
        /// </summary>
        public static DataTable PageCut(DbHelperServer.eConfig db, string table, string fields, string pkField, string where, string orderBy, int page, int pageSize, out int count)
        {
            if (page < 1) page = 1;
            count = Convert.ToInt32(DbHelperServer.Scalar("select count(*) from " + table + " " + where));
            return DbHelperServer.QueryTable("select " + fields + " from " + table + " " + where + " " + orderBy
                + " limit " + pageSize + " offset " + (page - 1) * pageSize);
        }

        public static DataTable SelectDistinct(DataTable dt, string[] columns)
        {
            return dt.DefaultView.ToTable(true, columns);
        }
    }
}
