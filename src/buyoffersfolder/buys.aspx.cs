/*
 * Lists buy offers from the v_buy_com_tempur view, newest dBiupdate first, twenty per page, and
 * builds the pager markup for them. Page_Load reads the page number and binds the repeater only on
 * the first request, while Seo runs on every request. The pager helpers share two fields: _count,
 * which the paging query in BindData fills, and _pagecount, which GetTopPage or GetCurrentPage
 * compute. OtherCurrentPage reads _pagecount without computing it, so the markup has to call one
 * of those two first or it gets an empty string.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using EvmeTro.controlfolder;
using TT2011.BLL;
using TT2011.WebBaseLib;
using System.Data;

namespace EvmeTro.buyoffersfolder
{
    public class buys : PageSeo
    {
        protected ct_top_line ct_top_line1;
        protected ct_head_products ct_head_products1;
        protected Repeater re_prod;
        protected ct_down_search ct_down_search1;
        protected ct_right ct_right1;
        protected ct_root ct_root1;
        public PubFormatter pf = new PubFormatter();
        private int _page = 1;
        private int _pagesize = 20;
        private int _count = 0;
        private int _pagecount = 0;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                RequestInfo();
                BindData();
            }
            Seo();
        }
        /// <summary>
        /// 初始化页面变量信息
        /// </summary>
        private void RequestInfo()
        {
            // A zero from the query-string parse counts as no page number, so a missing or zero
            // value falls back to page 1.
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page == 0 ? 1 : _page;
        }
        public string GetDate(string str)
        {
            // Parses with Convert.ToDateTime and formats with the current thread culture's short
            // date pattern, so unparsable text throws.
            return Convert.ToDateTime(str).ToShortDateString();
        }
        public void BindData()
        {
            string tbName = "v_buy_com_tempur";
            string strGetFields = "*";
            string fldName = "iBiid";
            string strWhere = " where 1=1";
            string order = " order by dBiupdate desc";
            // PageCut returns one page of rows and writes the total row count to _count through
            // the out parameter; every pager method below depends on that total.
            System.Data.DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tbName, strGetFields, fldName, strWhere, order, _page, _pagesize, out _count);
            re_prod.DataSource = dt;
            re_prod.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        public string GetTopPage()
        {
            // Ceiling division: 41 rows at 20 per page gives 41 / 20 + 1 = 3 pages, while 40 rows
            // gives exactly 2.
            if (_count % _pagesize == 0)
                _pagecount = _count / _pagesize;
            else
                _pagecount = _count / _pagesize + 1;
            // The page URL template carries a $page$ placeholder, and page 1 is given its own URL,
            // page_no_1.html.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/buyoffer_dir/page_no_$page$.html", AppConfig.HttpWebSite + "/buyoffer_dir/page_no_1.html");
        }
        public string GetCurrentPage()
        {
            if (_count % _pagesize == 0)
                _pagecount = _count / _pagesize;
            else
                _pagecount = _count / _pagesize + 1;
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page,AppConfig.HttpWebSite + "/buyoffer_dir/page_no_$page$.html", AppConfig.HttpWebSite + "/buyoffer_dir/page_no_1.html");
        }
        public string OtherCurrentPage()
        {
            string b = "";
            // Pages are grouped in blocks of 15, because the body adds 14 to i and the loop adds
            // 1. With 40 pages and _page 18 the output is a link "1-15", the current span "16-30"
            // and a link "31-40", the last block's end clipped to _pagecount.
            for (int i = 1; i <= _pagecount; i++)
            {
                // The block is shown as current when _page lies between i and i + 14.
                if (i <= _page && i + 14 >= _page)
                {
                    b += "<span class=\"cur\">" + i.ToString();
                    b += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    b += "<a href=\"" + AppConfig.HttpWebSite + "/buyoffer_dir/page_no_" + i + ".html\">" + i;
                    b += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
                i = i + 14;
            }
            return b;
        }
        public string GetFormatURL(string str)
        {
            // Null or empty input returns an empty string instead of going to FormatUrl.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }
        public string GetFormatURLs(string str)
        {
            // Null or empty input returns an empty string; otherwise the hyphens in the
            // FormatUrl_1 result become spaces.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl_1(str).Replace("-", " ");
            else
                return "";
        }
        private void Seo()
        {
            string[] wordtemp = {
                                 "", "", "", ""
            };
            // Only the "buyleads" key and the page number vary here, because all four keyword
            // slots are left empty.
            base.SEO("buyleads", wordtemp, _page);
        }
    }
}
