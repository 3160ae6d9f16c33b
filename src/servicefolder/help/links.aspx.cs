/*
 * Shows the help page's friend links and handles requests to add new ones. Page_Load fills two
 * repeaters with active links, where iState is 1, ctab is 'links' and iUid is 0. One repeater
 * holds links that have a banner picture and the other holds text-only links. The two static
 * WebMethods are called as page methods, one to submit a link and one to check whether a title is
 * free.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.Model;

namespace EvmeTro.servicefolder.help
{
    public partial class links : System.Web.UI.Page
    {
        private B_Friendship b_friendship = new B_Friendship();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindFriendshipByPic();
            BindFriendshipByTxt();
        }

        /// <summary>
        /// 绑定友情链接
        /// </summary>
        private void BindFriendshipByPic()
        {
            // Picture links are those with a non-empty cPictures. Text links use the empty case
            // through GetDrListNew.
            System.Data.DataSet ds = b_friendship.GetDrList(" iState=1 and cPictures!='' and ctab='links' and iUid=0");
            // When no table comes back, the repeater is left unbound, and the DataSet is disposed
            // either way.
            if (ds.Tables.Count > 0)
            {
                FriendshipByPic.DataSource = ds.Tables[0];
                FriendshipByPic.DataBind();
            }
            ds.Dispose();
        }

        private void BindFriendshipByTxt()
        {
            System.Data.DataSet ds = b_friendship.GetDrListNew(" iState=1 and cPictures ='' and ctab='links' and iUid=0");
            if (ds.Tables.Count > 0)
            {
                FriendshipByTxt.DataSource = ds.Tables[0];
                FriendshipByTxt.DataBind();
            }
            ds.Dispose();
        }

        /// <summary>
        /// 添加友情链接
        /// </summary>
        /// <param name="bannerurl">网站Banner</param>
        /// <param name="linkurl">链接地址</param>
        /// <param name="backlinkurl">反链地址</param>
        /// <returns>添加结果</returns>
        [WebMethod]
        public static string InsertData(string title, string email, string bannerurl, string linkurl, string backlinkurl)
        {
            M_Friendship m_friendship = new M_Friendship();
            m_friendship.cTitle = title;
            m_friendship.cEmail = email;
            m_friendship.cPictures = bannerurl;
            m_friendship.cURL = linkurl;
            m_friendship.cReverseURL = backlinkurl;
            // AddNew_ra returns an id. Any value above 0 counts as success, and each outcome
            // returns its own fixed message.
            int id = new B_Friendship().AddNew_ra(m_friendship);

            string flag = "";
            if (id > 0)
            {
                flag = "添加成功！";
            }
            else
            {
                flag = "添加失败！";
            }

            return flag;
        }

        /// <summary>
        /// 检查链接名
        /// </summary>
        [WebMethod]
        public static Boolean checktitle(string title)
        {
            Boolean flag = false;
            B_Friendship b_friendship = new B_Friendship();
            // Returns true only when no existing record has this cTitle, meaning the title is
            // still free.
            if (!b_friendship.Exists("cTitle", title, "", null))
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }


    }
}
