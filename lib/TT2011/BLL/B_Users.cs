using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_Users
    {
        /// <summary>Members with their company names, mail addresses and own domains (for inquiries); where filters on iUid.</summary>
        public DataSet GetDrWBS(string where)
        {
            return DbHelperServer.Query("select u.iUid,u.cUsername,u.cEmail,c.cName,e.cMainEmail,e.cCopyToEmail,w.cWdDomain"
                + " from Users u join ComFounda c using (iUid) left join ExhibitionMembers e using (iUid) left join WBSDomain w using (iUid)" + Sql.Where(where));
        }

        /// <summary>True when a user's field holds the value (without regard to case, as SQL Server compares).</summary>
        public bool Exists(string field, string value, string keyField)
        {
            return Convert.ToInt32(DbHelperServer.Scalar("select count(" + keyField + ") from Users where lower(" + field + ")=lower(@v)",
                new NpgsqlParameter("v", value))) > 0;
        }

        /// <summary>What of the company name, user id and e-mail is already registered; "" when none is.</summary>
        public string ExistsWarning(string company, string userId, string email)
        {
            string s = "";
            if (new B_ComFounda().Exists("cName", company, "iCfid")) s += "The company name is already registered! ";
            if (Exists("cUsername", userId, "iUid")) s += "The user ID is already taken! ";
            if (Exists("cEmail", email, "iUid")) s += "The email address is already registered! ";
            return s.Trim();
        }

        /// <summary>Writes the user, the company and its factory in one statement; returns the new user id.</summary>
        public int RegInfo(M_Users user, M_ComFounda com, M_ComFactory factory)
        {
            List<IDataParameter> pars = new List<IDataParameter>();
            string sql = "with u as (" + Sql.Insert("Users", user, null, pars) + " returning iUid), c as ("
                + Sql.Insert("ComFounda", com, "iUid", pars) + " from u returning iCfid), f as ("
                + Sql.Insert("ComFactory", factory, "iCfid", pars) + " from c) select iUid from u";
            return Convert.ToInt32(DbHelperServer.Scalar(sql, pars.ToArray()));
        }

        /// <summary>Activates the account when email is its address; returns the rows changed.</summary>
        public int UpdateRole_ra(int uid, string email)
        {
            return DbHelperServer.Execute("update Users set iState=1 where iUid=@uid and lower(cEmail)=lower(@e)",
                new NpgsqlParameter("uid", uid), new NpgsqlParameter("e", email));
        }

        /// <summary>The fields of the users (u) and their companies (c, with iUid and cName) that match where.</summary>
        public DataSet GetDrList1(string fields, string where)
        {
            return DbHelperServer.Query("select " + fields + " from Users u left join (select iUid,cName from ComFounda) c on c.iUid=u.iUid" + Sql.Where(where));
        }

        /// <summary>Sets the password hash of the user.</summary>
        public bool Update1(int uid, string password)
        {
            return DbHelperServer.Execute("update Users set cPassword=@p where iUid=@uid",
                new NpgsqlParameter("p", password), new NpgsqlParameter("uid", uid)) > 0;
        }

        /// <summary>The users that match where (iUid, cUsername, cEmail).</summary>
        public DataSet GetDrList(string where)
        {
            return DbHelperServer.Query("select iUid,cUsername,cEmail from Users" + Sql.Where(where));
        }
    }
}
