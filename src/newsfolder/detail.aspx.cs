/*
 * Shows one news item chosen by the id query value and, beside it, the titles of the other items
 * with iSncid 2, newest first. Page_Load runs on every request, postbacks included. RequestInfo
 * reads the id, BindNews fills the public title, content, date and label fields and the browser
 * title, and BindNewsList binds the other titles to SystemNewsList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvmeTro.controlfolder;

namespace EvmeTro.newsfolder
{
    public class detail : System.Web.UI.Page
    {
        #region 页面代码

        protected ct_top_line ct_top_line1;

        protected ct_head ct_head1;

        protected System.Web.UI.WebControls.Repeater SystemNewsList;

        protected ct_right ct_right1;

        protected ct_root ct_root1;

        #endregion
        private static object obj;
        public TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        private TT2011.BLL.B_SystemNews b_systemnews = new TT2011.BLL.B_SystemNews();
        private int id;
        public string title, content, date, label;


        protected void Page_Load(object sender, EventArgs e)
        {
            RequestInfo();
            BindNews();
            BindNewsList(obj);

        }
        private void RequestInfo()
        {
            id = pf.SafeRequestStringToInt(Request.QueryString["id"]);
        }

        private void BindNews()
        {
            // The id is an int, so the filter text holds only a number.
            DataSet ds = b_systemnews.GetDrList("iSnid=" + id);
            // An empty result set and a result with no rows both show the same alert and leave the
            // public fields null.
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    title = ds.Tables[0].Rows[0]["cStitle"].ToString();//标题
                    content = ds.Tables[0].Rows[0]["cScontent"].ToString();//内容
                    date = ds.Tables[0].Rows[0]["dSupdate"].ToString();//日期
                    label = FormatTagsLinks(ds.Tables[0].Rows[0]["cSlabel"].ToString());//标签

                    this.Page.Title = title;//修改标签页标题
                }
                else
                {
                    TT2011.WebBaseLib.PubMessageBoxFunc.Alert(this, "没有相关的数据！");
                }
            }
            else
            {
                TT2011.WebBaseLib.PubMessageBoxFunc.Alert(this, "没有相关的数据！");
            }
            ds.Dispose();
        }

        private void BindNewsList(object obj)
        {
            // Excludes the item being shown by its id and orders the rest by update date, newest
            // first.
            DataSet ds = new TT2011.BLL.B_SystemNews().GetNewsTitle("iSncid=2 and iSnid !=" + id + " order by dSupdate desc");
            if (ds.Tables.Count > 0)
            {
                SystemNewsList.DataSource = ds.Tables[0];
                SystemNewsList.DataBind();
            }
            else
            {
                TT2011.WebBaseLib.PubMessageBoxFunc.Alert(this, "没有相关的数据！");
            }
            ds.Dispose();
        }
        /// <summary>
        /// 格式化标签链接
        /// </summary>
        /// <param name="tagstr"></param>
        /// <returns></returns>
        private string FormatTagsLinks(string tagstr)
        {
            string tempTagstr = "";
            // Each semicolon-separated tag becomes one list item linking to the site's path of the
            // formatted tag followed by -products/, with the tag as title and text. For example,
            // "a;b" gives two items, and an empty or trailing segment still yields an item with no
            // text.
            string[] ArrTagstr = tagstr.Split(';');
            for (int i = 0; i < ArrTagstr.Length; i++)
            {
                tempTagstr += string.Format("<li><a href=\"{2}/{1}-products/\" title=\"{0}\" target=\"_blank\">{0}</a></li>", ArrTagstr[i], pf.FormatUrl(ArrTagstr[i]), AppConfig.HttpWebSite);
            }
            return tempTagstr;
        }
    }
}
