/*
 * Lists supply offers whose city matches the ikey query value, 20 per page sorted by topic, and
 * provides paging links and small formatting helpers for the rows. Page_Load reads key, province
 * and country and redirects to the error page when any of them is empty. On first load it sets the
 * encoded heading and the page number, then binds the data. GetCurrentPage must run before
 * OtherCurrentPage, since only it sets _pagecount from the _count that BindData fills.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro.controlfolder;


namespace EvmeTro.indexfolder.selloffers
{
    public class city_index : System.Web.UI.Page
    {
        #region 页面代码

        protected ct_top_line ct_top_line1;

        protected ct_head ct_head1;

        protected ct_nav_left ct_nav_left1;

        protected System.Web.UI.WebControls.Repeater re_sell;

        protected ct_root ct_root1;
        #endregion
        public string head = string.Empty;
        public TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        string key, province, country;
        int _page = 1;
        int _pagesize = 20;//每页显示数
        int _count = 0;//总数
        int _pagecount = 0;//总页数
        protected void Page_Load(object sender, EventArgs e)
        {
            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            province = pf.SafeRequestStringToString(Request.QueryString["cpro"]);
            country = pf.SafeRequestStringToString(Request.QueryString["country"]);//国家名
            if (key != "" && province != "" && country != "")
            {
                // On a postback none of this runs, so _page stays 1 and head stays empty.
                if (!IsPostBack)
                {
                    head = HttpUtility.HtmlEncode(key);
                    RequestInfo();
                    BindData();
                }
            }
            else pf.go301Url("/error.aspx?meg=" + Request.Url);
        }
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // Page 0 is treated as page 1.
            _page = (_page == 0) ? 1 : _page;
        }
        public void BindData()
        {
            string tbn = "v_supply_user";
            string fn = "iUid,iSiid,cSitopic,iDioid,cFormat,cName,cFormat,dSicreate,iElevel "; //字段
            string pk = "iSiid"; //索引
            // Only key is used in the filter, matched against cCity with single quotes doubled;
            // province and country only shape the links.
            string tj = " where cCity = '" + (key ?? "").Replace("'", "''") + "'"; //条件              
            string order = " order by cSitopic";//排序
            // PageCut returns the rows of page _page and writes the total match count into _count.
            DataTable dt = TT2011.WebBaseLib.PubWebControlsFunc.PageCut(TT2011.WebBaseLib.DbHelperServer.eConfig.evmetro, tbn, fn, pk, tj, order, _page, _pagesize, out _count);
            re_sell.DataSource = dt;
            re_sell.DataBind();
            dt.Clear();
            dt.Dispose();
        }

        public string GetCurrentPage()
        {
            // Ceiling division: 41 rows give (41 + 19) / 20 = 3 pages, and 0 rows give 0.
            _pagecount = (_count + _pagesize - 1) / _pagesize; //计算总页数
            // Each URL segment is attribute-encoded because the string ends up inside an HTML
            // link. The first template carries a $page$ token in place of the page number.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-" + HttpUtility.HtmlAttributeEncode(province) + "-" + HttpUtility.HtmlAttributeEncode(country) + "-2040-$page$.html",
                                                                    AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-" + HttpUtility.HtmlAttributeEncode(province) + "-" + HttpUtility.HtmlAttributeEncode(country) + "-2040-1.html");
        }

        public string OtherCurrentPage()
        {
            string _sp = "";
            // Groups pages in blocks of 15. With 20 pages and page 3 current, it yields a span
            // 1-15 and a link 16-20.
            for (int i = 1; i <= _pagecount; i = i + 15)
            {
                if (i <= _page & (i + 14) >= _page)
                {
                    _sp = _sp + "<span class=\"cur\">" + i;
                    _sp = _sp + "-" + (((i + 14) <= _pagecount) ? (i + 14) : _pagecount) + "</span>&nbsp;";
                }
                else
                {
                    _sp = _sp + "<a href=\"" + AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-" + HttpUtility.HtmlAttributeEncode(province) + "-" + HttpUtility.HtmlAttributeEncode(country) + "-2040-" + i + ".html\">" + i + "";
                    _sp = _sp + "-" + (((i + 14) <= _pagecount) ? (i + 14) : _pagecount) + "</a>&nbsp;";
                }
            }
            return _sp;
        }



        #region SF

        public string Date(string str)
        {
            return Convert.ToDateTime(str).ToShortDateString();
        }
        /// <summary>
        /// Any value other than "2" or "1", including null, reads as Free Member.
        /// </summary>
        public string Level(string str)
        {
            if (str == "2") return "Gold Member";
            else if (str == "1") return "Silver Member";
            else return "Free Member";
        }
        public string Forma(string str)
        {
            return pf.FormatUrl(str);
        }
        #endregion
    }
}
