using System;
using System.Data;
using System.Reflection;

namespace TT2011.BLL
{
    internal static class ModelRow
    {
        /// <summary>A model whose properties hold the row's columns of the same name; text that is missing or null is "".</summary>
        public static T Fill<T>(DataRow row) where T : new()
        {
            T m = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                    p.SetValue(m, Convert.ChangeType(row[p.Name], p.PropertyType));
                else if (p.PropertyType == typeof(string))
                    p.SetValue(m, "");
            }
            return m;
        }
    }
}
