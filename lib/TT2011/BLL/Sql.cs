using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Npgsql;

namespace TT2011.BLL
{
    /// <summary>The clauses of the where and order arguments that callers pass without their keywords; the insert of a model.</summary>
    internal static class Sql
    {
        public static string Where(string where)
        {
            return string.IsNullOrEmpty(where) || where.Trim().Length == 0 ? "" : " where " + where;
        }

        public static string OrderBy(string orderBy)
        {
            return string.IsNullOrEmpty(orderBy) || orderBy.Trim().Length == 0 ? "" : " order by " + orderBy;
        }

        public static string Limit(int top)
        {
            return top > 0 ? " limit " + top : "";
        }

        /// <summary>
        /// "insert into table (key, columns) select key, values": the model's properties but key are the
        /// columns, their values go to pars. With a key the caller adds the " from ..." that gives it.
        /// </summary>
        public static string Insert(string table, object model, string key, List<IDataParameter> pars)
        {
            List<string> cols = new List<string>(), vals = new List<string>();
            if (key != null) { cols.Add(key); vals.Add(key); }
            foreach (PropertyInfo p in model.GetType().GetProperties())
                if (p.Name != key)
                {
                    cols.Add(p.Name);
                    vals.Add("@p" + pars.Count);
                    pars.Add(new NpgsqlParameter("p" + pars.Count, p.GetValue(model, null) ?? DBNull.Value));
                }
            return "insert into " + table + " (" + string.Join(",", cols) + ") select " + string.Join(",", vals);
        }
    }
}
