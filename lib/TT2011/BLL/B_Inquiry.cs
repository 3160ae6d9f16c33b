/*
 * Prepares an inquiry insert for SQL Server's client library instead of Npgsql: the SQL comes back
 * as text and its parameters go into a list the caller owns.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using TT2011.Model;

namespace TT2011.BLL
{
    public class B_Inquiry
    {
        /// <summary>
        /// The insert of the inquiry for a transaction: returns its SQL and appends its parameters to pars.
        /// </summary>
        public string Add(M_Inquiry m, ref List<SqlParameter[]> pars)
        {
            // One array per statement is added at the end of pars, so the caller must pair the nth
            // SQL string with the nth array; these names must match the placeholders below.
            pars.Add(new SqlParameter[] {
                new SqlParameter("@iUid", m.iUid), new SqlParameter("@iPid", m.iPid),
                new SqlParameter("@cTopical", m.cTopical), new SqlParameter("@cIcontent", m.cIcontent),
                new SqlParameter("@cVistcompany", m.cVistcompany), new SqlParameter("@cIcontacts", m.cIcontacts),
                new SqlParameter("@cIemail", m.cIemail), new SqlParameter("@cItel", m.cItel),
                new SqlParameter("@cIfax", m.cIfax), new SqlParameter("@cVisturl", m.cVisturl),
                new SqlParameter("@cVistcountry", m.cVistcountry), new SqlParameter("@dSendtime", m.dSendtime),
                new SqlParameter("@iIfrom", m.iIfrom), new SqlParameter("@iIestate", m.iIestate) });
            // Columns and values line up by position.
            return "insert into Inquiry (iUid,iPid,cTopical,cIcontent,cVistcompany,cIcontacts,cIemail,cItel,cIfax,cVisturl,cVistcountry,dSendtime,iIfrom,iIestate)"
                + " values (@iUid,@iPid,@cTopical,@cIcontent,@cVistcompany,@cIcontacts,@cIemail,@cItel,@cIfax,@cVisturl,@cVistcountry,@dSendtime,@iIfrom,@iIestate)";
        }
    }
}
