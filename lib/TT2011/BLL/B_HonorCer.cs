/*
 * Reads one member's certificate rows ordered by id; GetModelCache turns them into models and
 * hands the building of that list to BllCache.Get under HonorCer_ plus the uid.
 */
using System.Collections.Generic;
using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    /// <summary>The companies' certificates.</summary>
    public class B_HonorCer
    {
        public DataTable GetAllList(string uid)
        {
            // int.Parse throws on a uid that is not a number, before any query runs.
            return DbHelperServer.QueryTable("select iHcid,cCerName,cCerPictures from HonorCer where iUid=@uid order by iHcid", new NpgsqlParameter("uid", int.Parse(uid)));
        }

        public List<M_HonorCer> GetModelCache(string uid)
        {
            return BllCache.Get("HonorCer_" + uid, delegate
            {
                List<M_HonorCer> list = new List<M_HonorCer>();
                foreach (DataRow row in GetAllList(uid).Rows)
                    list.Add(ModelRow.Fill<M_HonorCer>(row));
                return list;
            });
        }
    }
}
