/*
 * Lists approved products whose names start with the prefix given in ikey, 20 per page; an ikey of
 * '0' means any name starting with a digit. Rows are bound only on the first load, and a missing
 * ikey redirects to the error page. The page also exposes an encoded heading and pager helpers,
 * which depend on the total row count PageCut returns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.products
{
    public partial class word_index : System.Web.UI.Page
    {
        private int _page = 1;
        private int _pagesize = 20;
        private int _count = 0;
        private int _pagecount = 0;
        public PubFormatter pf = new PubFormatter();
        string ikey;
        public string head;
        protected void Page_Load(object sender, EventArgs e)
        {
            RequestInfo();
            if (ikey != "" && ikey != null)
            {
                if (!IsPostBack)//页面第一次加载的时候加载
                {
                    BindProducts();
                }
            }
            else
            {
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
        }
        private void RequestInfo()
        {
            ikey = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            // head is the HTML-encoded form of the key for display, replaced by the label '0-9'
            // when the key is '0'.
            head = HttpUtility.HtmlEncode(ikey);
            if (ikey == "0") { head = "0-9"; }
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page == 0 ? 1 : _page;
        }
        private void BindProducts()
        {
            string tab = "v_pro_Industry_members";
            string field = "iPid,cProductName,dUpdateTime,iDioid,cName,iElevel,iUid ";
            string Key = "iPid";
            string sWhere = " where iState=2";
            if (ikey == "0")
                sWhere += " and cProductName like '[0-9]%'";
            else
                sWhere += " and cProductName like '" + ikey.Replace("'", "''") + "%'";
            string order = " order by dUpdateTime desc";
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tab, field, Key, sWhere, order, _page, _pagesize, out _count);
            Word_Index.DataSource = dt;
            Word_Index.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        /// <summary>
        /// Maps 0, 1 and 2 to member rank labels; any other value gives an empty string.
        /// </summary>
        public string FormatRank(string str)
        {
            string ranks = "";
            switch (str)
            {
                case "0":
                    ranks = "Free Member";
                    break;
                case "2":
                    ranks = "Gold Medal";
                    break;
                case "1":
                    ranks = "silver Medal";
                    break;
            }
            return ranks;
        }
        public string FormatDate(string str)
        {
            // Parses and formats with the current culture's short date pattern, so the output
            // depends on the server culture. Text that cannot be parsed throws a FormatException.
            return Convert.ToDateTime(str).ToShortDateString();
        }
        public string GetCurrentPage()
        {
            // Same rounding-up division: 41 rows at 20 per page give 40/20+1 = 3 pages.
            _pagecount = (_count - 1) / _pagesize + 1;
            string keyPath = Uri.EscapeDataString(ikey ?? "");
            // Links use the -1010- suffix, for example /products-index/a-1010-3.html, with the key
            // percent-escaped.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/products-index/" + keyPath + "-1010-$page$.html", AppConfig.HttpWebSite + "/products-index/" + keyPath + "-1010-1.html");
        }
        public string OtherCurrentPage()
        {
            string sr = "";
            // Reads the _pagecount set by GetCurrentPage; if called before it, the loop runs zero
            // times. Pages come in blocks of 15: with 20 pages and page 3, the span shows 1-15 and
            // the link shows 16-20.
            for (int i = 1; i <= _pagecount; i = i + 15)
            {
                if (i <= _page && i + 14 >= _page)
                {
                    sr += "<span class=\"cur\">" + i.ToString();
                    sr += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    sr += "<a href=\""
                                    + AppConfig.HttpWebSite
                                    + "/products-index/"
                                    + Uri.EscapeDataString(ikey ?? "")
                                    + "-1010-" + i + ".html\">" + i;
                    sr += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
            }
            return sr;
        }

    }
}
