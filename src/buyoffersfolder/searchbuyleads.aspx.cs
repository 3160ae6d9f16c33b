/*
 * Searches buy leads whose topic contains the "key" query-string term and shows one page of 20
 * rows in a repeater. When nothing matches, it builds an apology block with ad markup instead.
 * Page_Load reads the query string on every request but binds results only on the first load, then
 * sets SEO data from the term. GetCurrentPage depends on BindData having run, since it reads the
 * row total that BindData writes into _count and the repeater's item count.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.WebBaseLib;

namespace EvmeTro.buyoffersfolder
{
    public class search : TT2011.BLL.PageSeo
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_products ct_head_products1;
        protected Repeater re_prod;
        protected EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        /// <summary>
        /// Search term, cut to about 50 characters; it is also used for the SEO text and the pager
        /// links.
        /// </summary>
        public string q;
        /// <summary>
        /// HTML shown when the search returns no rows; stays null when rows were bound.
        /// </summary>
        public string errorstr;
        public PubFormatter pf = new PubFormatter();
        /// <summary>
        /// 1-based page number taken from the query string.
        /// </summary>
        private int _page = 1;
        private int _pagesize = 20;
        /// <summary>
        /// Total matching rows, set by PageCut through its out parameter.
        /// </summary>
        private int _count = 0;
        private int _pagecount = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                RequestInfo();
                BindData();
            }
            else
                RequestInfo();
            // Seo runs on first load and on postback, so RequestInfo must have set q before it.
            Seo();

        }
        private void RequestInfo()
        {
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A page value of 0 becomes the first page; negative values pass through unchanged.
            _page = _page == 0 ? 1 : _page;
            if (string.IsNullOrEmpty(q))
                pf.go301Url(AppConfig.HttpWebSite + "/error.aspx");
            // A 60-character term with no hyphen keeps its first 50 characters; a term with a
            // hyphen is cut just before its last hyphen, so the result can still exceed 50 if that
            // hyphen lies past position 50.
            if (q.Length > 50)
            {
                if (q.IndexOf("-") == -1)
                    q = q.Substring(0, 50);
                else
                    q = q.Substring(0, q.LastIndexOf("-"));
            }
            // Tells the right-hand control to list products.
            ct_right1.ListType = "products";
        }
        public string GetDate(string str)
        {
            // Convert.ToDateTime parses with the current culture and throws on text it cannot
            // read.
            return Convert.ToDateTime(str).ToShortDateString();
        }
        public void BindData()
        {


            // Arguments for PageCut: view name, selected columns, the key column used for paging,
            // the filter and the sort order.
            string v_name = "v_buy_com_tempur";
            string strField = "iBiid,cBitopic,cBiintro,dBibegin,dBiend,cAbbreviations,cFullName ";
            string cKId = "iBiid";
            // Single quotes are doubled so the term stays inside the SQL string literal; "1=1"
            // lets the LIKE condition follow with "and".
            string strWhere = " where 1=1 and cBitopic like '%" + q.Replace("'","''") + "%'";
            string orderstr = " order by iBiid";
            // Returns only the rows for _page at _pagesize rows per page, and sets _count to the
            // total number of matches.
            System.Data.DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, v_name, strField, cKId, strWhere, orderstr, _page, _pagesize, out _count);
            // A null table and an empty table both lead to the fallback block.
            if (dt != null && dt.Rows.Count > 0)
            {
                re_prod.DataSource = dt;
                re_prod.DataBind();

            }
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                sb.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
                sb.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000001\";google_ad_width = 336;google_ad_height = 280;//--></script>");
                sb.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
                sb.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000001\";google_ad_width = 336;google_ad_height = 280;//--></script>");
                sb.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
                sb.Append("<!--google_ad_client = \"pub-0000000000000000\";/* 728x15,  10-5-9 */google_ad_slot = \"0000000002\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
                sb.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");
                errorstr = sb.ToString();
                sb.Clear();
            }
            // DataBind has already run, so the table is cleared and disposed; the null-conditional
            // calls cover a null result.
            dt?.Clear();
            dt?.Dispose();

        }
        public string GetCurrentPage()
        {

            // Ceiling division: for 45 rows, 45 % 20 = 5, so the page count is 2 + 1 = 3; for 40
            // rows it is exactly 2.
            if (_count % _pagesize == 0)
                _pagecount = _count / _pagesize;
            else
                _pagecount = _count / _pagesize + 1;

            // With no repeater items, no pager is rendered.
            if (re_prod.Items.Count > 0)
            {
                // The term is URL-encoded; TagsCurrentPage fills $page$ in the first template for
                // each page link, and the second URL serves as the page-1 link.
                string key = HttpUtility.UrlEncode(q);
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/searchbuyleads.html?page=$page$&pagesize=20&key=" + key, AppConfig.HttpWebSite + "/searchbuyleads.html?page=1&pagesize=20&key=" + key);
            }
            else
                return "";

        }
        /// <summary>
        /// Seo
        /// </summary>
        void Seo()
        {
            // Hyphens in the term become spaces in the SEO text.
            SEO("searchbuyleads", q.Replace("-", " "), _page);
        }
    }
}
