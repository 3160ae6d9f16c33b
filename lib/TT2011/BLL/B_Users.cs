using System.Data;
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
    }
}
