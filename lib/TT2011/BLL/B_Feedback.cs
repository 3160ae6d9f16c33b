/*
 * Inserts one feedback message into the Feedback table and returns the id the database gives it.
 */
using System;
using Npgsql;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_Feedback
    {
        /// <summary>Stores the feedback and returns its id.</summary>
        public int Add_ra(M_Feedback m)
        {
            // The returning clause makes the insert yield its new key in the same round trip;
            // Scalar reads it and Convert.ToInt32 makes it an int. dFbcreate comes from the model,
            // not the server clock.
            return Convert.ToInt32(DbHelperServer.Scalar("insert into Feedback (iClassid,cContacts,cUname,cCompanyname,cEmail,cFbTitle,cFbcontent,cCertadd,dFbcreate)"
                + " values (@cl,@co,@un,@cn,@em,@ti,@ct,@ce,@d) returning iFbid",
                new NpgsqlParameter("cl", m.iClassid), new NpgsqlParameter("co", m.cContacts), new NpgsqlParameter("un", m.cUname),
                new NpgsqlParameter("cn", m.cCompanyname), new NpgsqlParameter("em", m.cEmail), new NpgsqlParameter("ti", m.cFbTitle),
                new NpgsqlParameter("ct", m.cFbcontent), new NpgsqlParameter("ce", m.cCertadd), new NpgsqlParameter("d", m.dFbcreate)));
        }
    }
}
