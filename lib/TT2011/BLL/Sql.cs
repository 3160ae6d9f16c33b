namespace TT2011.BLL
{
    /// <summary>The clauses of the where and order arguments that callers pass without their keywords.</summary>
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
    }
}
