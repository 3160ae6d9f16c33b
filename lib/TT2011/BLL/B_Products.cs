using System.Data;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    public class B_Products
    {
        /// <summary>The 10 newest approved (iState=2) products.</summary>
        public DataSet GetDrList2()
        {
            return DbHelperServer.Query("select iPid,iUid,cProductName,cPhotoUrls,dUpdateTime from Products where iState=2 order by dUpdateTime desc,iPid desc limit 10");
        }

        /// <summary>Products with their companies (the inquiry basket and form); where filters on id, the iPid.</summary>
        public DataSet Getsdr(string where)
        {
            return DbHelperServer.Query("select * from (select 1 as itemtype,p.iPid as id,p.iUid,p.cProductName as title,p.cFormatedUrl,c.cName,c.cFullName,c.cWebSite,u.iType"
                + " from Products p join Users u on u.iUid=p.iUid join ComFounda c on c.iUid=p.iUid) t" + Sql.Where(where) + " order by id");
        }

        /// <summary>Products with their members' mail addresses and own domains (for inquiries); where filters on iPid.</summary>
        public DataSet GetDrWBS(string where)
        {
            return DbHelperServer.Query("select p.iPid,p.iUid,p.cProductName,p.cPhotoUrls,p.cFormatedUrl,u.cUsername,u.cEmail,e.cMainEmail,e.cCopyToEmail,w.cWdDomain"
                + " from Products p join Users u using (iUid) left join ExhibitionMembers e using (iUid) left join WBSDomain w using (iUid)" + Sql.Where(where));
        }

        /// <summary>The 50 newest approved products with their companies.</summary>
        public DataSet newproducts()
        {
            return DbHelperServer.Query("select p.iPid,p.iUid,p.cProductName,p.cKeywords,p.cPhotoUrls,p.dUpdateTime,c.cName from Products p"
                + " left join ComFounda c on c.iUid=p.iUid where p.iState=2 order by p.dUpdateTime desc,p.iPid desc limit 50");
        }
    }
}
