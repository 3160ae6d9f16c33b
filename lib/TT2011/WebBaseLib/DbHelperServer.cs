/*
 * Each query opens a new connection for the call and closes it before returning, after Command
 * passes its SQL through Translate. Query copies every result set into DataTables, so QueryTable
 * and QueryReader results outlive the connection. Scalar returns the first value and Execute the
 * affected count. ExecuteSqlTransaction runs its statements on one connection inside one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace TT2011.WebBaseLib
{
    /// <summary>
    /// Database access over the PostgreSQL connection string "evmetro" of web.config; the SQL Server
    /// fragments that pages pass are read through Translate.
    /// </summary>
    public class DbHelperServer
    {
        public enum eConfig
        {
            evmetro
        }

        private eConfig config = eConfig.evmetro;

        public void SetConfig(eConfig c)
        {
            config = c;
        }

        /// <summary>
        /// Read on every call, so a changed web.config takes effect on the next connection; a
        /// missing "evmetro" entry throws NullReferenceException.
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["evmetro"].ConnectionString; }
        }

        /// <summary>
        /// Rewrites the SQL Server dialect that callers write into PostgreSQL's: "select top N",
        /// "db..table", "like '[0-9]%'" and the case-insensitive "like". Quoted text is left as it is.
        /// </summary>
        public static string Translate(string sql)
        {
            // This runs first, over the whole text, because the pattern spans a quoted literal.
            // For example like '[A-C]%' becomes ~ '^[A-C]', a regex match anchored at the start.
            // Only a bracket set followed directly by % is rewritten.
            sql = Regex.Replace(sql, @"\blike\s+'\[([^\]']+)\]%'", "~ '^[$1]'", RegexOptions.IgnoreCase);
            StringBuilder sb = new StringBuilder();
            // After splitting on single quotes, odd-indexed parts are the insides of string
            // literals and are copied unchanged. An escaped '' yields an empty even part, so the
            // alternation still holds.
            string[] parts = sql.Split('\'');
            for (int i = 0; i < parts.Length; i++)
            {
                // Puts back the quote that Split removed, so the quote count is unchanged.
                if (i > 0) sb.Append('\'');
                if (i % 2 == 1) { sb.Append(parts[i]); continue; }
                // Drops a database prefix with an empty schema, so evmetro..Users becomes Users.
                string p = Regex.Replace(parts[i], @"\b\w+\.\.(?=\w)", "");
                // Turns like, including in not like, into ilike. The lookbehind leaves ilike and
                // dotted names alone, and \b leaves words such as likes alone.
                p = Regex.Replace(p, @"(?<![\w.])like\b", "ilike", RegexOptions.IgnoreCase);
                sb.Append(p);
            }
            string[] statements = sb.ToString().Split(';');
            for (int i = 0; i < statements.Length; i++)
            {
                // Only the first select top N of each statement is rewritten, and \s is required
                // after the digits. For example select top 10 * from T order by x becomes select *
                // from T order by x limit 10.
                Match m = Regex.Match(statements[i], @"\bselect\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
                if (m.Success)
                    statements[i] = statements[i].Remove(m.Index, m.Length).Insert(m.Index, "select ").TrimEnd() + " limit " + m.Groups[1].Value;
            }
            return string.Join(";", statements);
        }

        /// <summary>
        /// Parameters are rebuilt as Npgsql ones, because callers may pass SqlParameter objects.
        /// The leading @ is stripped from each name, and a null value is sent as DBNull.
        /// </summary>
        private static NpgsqlCommand Command(NpgsqlConnection conn, string sql, IEnumerable<IDataParameter> pars)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(Translate(sql), conn);
            if (pars != null)
                foreach (IDataParameter p in pars)
                    cmd.Parameters.Add(new NpgsqlParameter(p.ParameterName.TrimStart('@'), p.Value ?? DBNull.Value));
            return cmd;
        }

        public static DataSet Query(string sql, params IDataParameter[] pars)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                conn.Open();
                DataSet ds = new DataSet();
                // The do/while reads the first result set before NextResult. Each result set, even
                // one with no rows or no columns, adds one table.
                using (NpgsqlDataReader r = Command(conn, sql, pars).ExecuteReader())
                {
                    do
                    {
                        DataTable dt = new DataTable();
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            string name = r.GetName(i);
                            while (dt.Columns.Contains(name)) name += "1";
                            dt.Columns.Add(name, r.GetFieldType(i));
                        }
                        while (r.Read())
                        {
                            object[] values = new object[r.FieldCount];
                            r.GetValues(values);
                            dt.Rows.Add(values);
                        }
                        ds.Tables.Add(dt);
                    } while (r.NextResult());
                }
                return ds;
            }
        }

        public static DataTable QueryTable(string sql, params IDataParameter[] pars)
        {
            // There is always at least one table, since the loop in Query runs once.
            return Query(sql, pars).Tables[0];
        }

        public static IDataReader QueryReader(string sql, params IDataParameter[] pars)
        {
            // The reader walks an in-memory table, and the connection is already closed when this
            // returns.
            return QueryTable(sql, pars).CreateDataReader();
        }

        public static object Scalar(string sql, params IDataParameter[] pars)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                conn.Open();
                // Returns the first column of the first row, or null when there is no row.
                return Command(conn, sql, pars).ExecuteScalar();
            }
        }

        public static int Execute(string sql, params IDataParameter[] pars)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                conn.Open();
                // Returns the number of rows affected.
                return Command(conn, sql, pars).ExecuteNonQuery();
            }
        }

        public DataSet ExecuteDataSet(CommandType type, string sql, SqlParameter[] pars)
        {
            // Command copies the SqlParameter values by name into Npgsql parameters.
            return Query(sql, pars);
        }

        /// <summary>Runs the statements, each with its own parameters, in one transaction.</summary>
        public bool ExecuteSqlTransaction(List<string> sqls, List<SqlParameter[]> pars, string table, eConfig c)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                conn.Open();
                using (NpgsqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < sqls.Count; i++)
                        {
                            // pars[i] pairs with sqls[i]; a null or shorter list runs the
                            // remaining statements without parameters.
                            NpgsqlCommand cmd = Command(conn, sqls[i], pars != null && i < pars.Count ? pars[i] : null);
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        // Any exception undoes every statement and returns false; the exception
                        // itself is not kept.
                        tran.Rollback();
                        return false;
                    }
                }
            }
        }
    }
}
