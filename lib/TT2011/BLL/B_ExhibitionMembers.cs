/*
 * Looks up and inserts rows of the ExhibitionMembers table through DbHelperServer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_ExhibitionMembers
    {
        public bool Exists(string field, string value)
        {
            // Casting the column to text lets one string parameter match any column type, so a
            // stored 5 matches "5".
            return Convert.ToInt32(DbHelperServer.Scalar("select count(1) from ExhibitionMembers where cast(" + field + " as text)=@v",
                new NpgsqlParameter("v", value))) > 0;
        }

        public int Add_RA(M_ExhibitionMembers m)
        {
            List<IDataParameter> pars = new List<IDataParameter>();
            // Arguments are evaluated left to right, so Sql.Insert fills pars before ToArray
            // copies it.
            return DbHelperServer.Execute(Sql.Insert("ExhibitionMembers", m, null, pars), pars.ToArray());
        }
    }
}
