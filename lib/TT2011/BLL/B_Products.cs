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
    }
}
