/*
 * Loads one member's view_userdetails row by uid into a model, cached per uid through BllCache for
 * ten minutes.
 */
using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_view_userdetails
    {
        /// <summary>The member with its company; null when the uid has no company.</summary>
        public M_view_userdetails GetModelCache(string uid)
        {
            return BllCache.Get("view_userdetails_" + uid, delegate
            {
                // This runs only on a cache miss; int.Parse throws there for a uid that is not a
                // whole number.
                DataTable dt = DbHelperServer.QueryTable("select * from view_userdetails where iUid=@uid", new NpgsqlParameter("uid", int.Parse(uid)));
                // BllCache does not store null, so a uid with no row queries the database again on
                // every call.
                return dt.Rows.Count > 0 ? ModelRow.Fill<M_view_userdetails>(dt.Rows[0]) : null;
            });
        }
    }
}
