/*
 * Runs a paged company-name search. RequestInfo reads and trims the key and page values.
 * LoadCompany queries one page of twenty rows from the industry view and binds it to CompanyList,
 * or builds fallback ad markup when nothing matches, and Seo sets page text from the key. The
 * other public methods are formatting helpers called while the repeater and pager render;
 * GetCurrentPage depends on the _count set by LoadCompany and on the bound items.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
using EvmeTro.Session;
using TT2011.Model;
using TT2011.BLL;

namespace EvmeTro.companyfolder
{
    public partial class search : PageSeo
    {
        public PubFormatter pf = new PubFormatter();
        /// <summary>
        /// 当前页从1开始
        /// </summary>
        protected int _page = 1;
        /// <summary>
        /// _count holds the total row count filled by PageCut, and GetCurrentPage derives
        /// _pagecount from it.
        /// </summary>
        protected int _pagesize = 20;
        protected int _count = 0;
        protected int _pagecount = 0;
        private static object i;
        /// <summary>
        /// 查询关键字
        /// </summary>
        public string q;
        /// <summary>
        /// Stays null unless the search finds no rows.
        /// </summary>
        public string errorstr;//错误信息
        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            RequestInfo();//参数获取
            LoadCompany(i);
            Seo();//Seo修改
                        
        }
        #endregion
        #region 方法
        /// <summary>
        /// 获取URL参数
        /// </summary>
        private void RequestInfo()
        {
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A page value of zero becomes page 1.
            _page = _page == 0 ? 1 : _page;
            if (string.IsNullOrEmpty(q)) pf.go301Url(AppConfig.HttpWebSite + "/error.aspx");
            // Keys over 50 characters are cut: without a hyphen, to the first 50 characters;
            // otherwise, to the text before the last hyphen, which can still be longer than 50.
            if (q.Length > 50)
            {
                if (q.IndexOf("-") == -1)
                    q = q.Substring(0, 50);
                else
                    q = q.Substring(0, q.LastIndexOf("-"));
            }
            ct_right1.ListType = "products";              
        }
        /// <summary>
        /// 读取搜索后数据
        /// </summary>
        private void LoadCompany(object obj)
        {
            string viewtable = "v_Industry_iMainClass";
            string fields = "*";
            string key = "iCfid";
            // The key is filtered and its single quotes are doubled before it goes into the LIKE
            // pattern, so a key like a'b is sent as a''b and matches names containing a'b.
            string where = " where cName like '%" + PubWebDP.FilterData(q).Replace("'", "''") + "%'";
            // Rows sort by iMainClass ascending, then by higher iCfid first within each class.
            string orderby = " order by iMainClass asc, iCfid desc";
            // PageCut returns only the requested page of rows and sets _count through its out
            // parameter.
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, viewtable, fields, key, where, orderby, _page, _pagesize, out _count);
            if (dt.Rows.Count > 0)
            {
                CompanyList.DataSource = dt;//绑定数据           
                CompanyList.DataBind();
            }
            else
            {
                // When nothing matches, the repeater stays unbound and errorstr instead carries an
                // apology line with three Google ad placements.
                StringBuilder sb = new StringBuilder();
                sb.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                sb.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
                sb.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
                sb.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
                sb.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
                sb.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
                sb.Append("<!--google_ad_client = \"pub-0000000000000000\";/* 728x15,  10-5-9 */google_ad_slot = \"1111111111\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
                sb.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");
                errorstr = sb.ToString();
                sb.Clear();
            }
            dt.Clear();
            dt.Dispose();
        }
        /// <summary>
        /// 动态生成列表层
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // This is ceiling division: 45 rows at 20 per page give 3 pages, and 40 rows give
            // exactly 2.
            if (_count % _pagesize == 0)
                _pagecount = _count / _pagesize;
            else
                _pagecount = (_count / _pagesize) + 1;
            // The pager is built only when the repeater has items; $page$ in the first URL pattern
            // marks where the page number goes.
            if (CompanyList.Items.Count > 0)
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite+"/searchcompanies.html?page=$page$&pagesize=20&key=" + q, AppConfig.HttpWebSite+"/searchcompanies.html?page=1&pagesize=20&key=" + q);
            else
                return "";
        }
        /// <summary>
        /// 字符串拆分，防止发生意外
        /// </summary>
        protected string SubStr(string s, int len)
        {
            return s.Length > len ? s.Substring(0, len) : s;
        }
        /// <summary>
        /// 关键字链接格式化
        /// </summary>
        public string FormatTagsLinks(string tagstr)
        {
            bool isHasKey = false;//是否得到一个关键词
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Commas are treated like semicolons, so a,b;;c yields links for a, b and c; blank
            // entries are skipped, and an all-blank list returns an empty string without the Main
            // Sell prefix.
            string key = tagstr.Replace(",", ";");
            string[] tags = key.Split(';');
            for (int i = 0; i < tags.Length; i++)
            {
                if (tags[i].Trim().Length > 0)
                {
                    sb.Append(string.Format("<a target=\"_blank\" href=\"{2}/{1}-products/\">{0}</a>", tags[i], pf.FormatUrl(tags[i]),AppConfig.HttpWebSite));
                    isHasKey = true;
                }
            }
            if (isHasKey)
                return "Main Sell:" + sb.ToString();
            else
                return string.Empty;
        }
        /// <summary>
        /// 供应商类型：穿越会员/WBS会员
        /// </summary>        
        public string Type(string itype)
        {
            DateTime iyear;
            // Badges show only when itype parses as a date on or after today; unparsable text or a
            // past date gives nothing.
            if (DateTime.TryParse(itype, out iyear) && iyear.CompareTo(DateTime.Now.Date) >= 0)
            {
                return "<div class=\"wbs\">Trade Train</div><div class=\"au\">Audited Supplier</div>";
            }
            else
            {
                return string.Empty; ;
            }
        }
        /// <summary>
        /// 供应商级别：金牌商铺/普通商铺
        /// </summary>
        public string TypeLevel(string level)
        {
            string returnstring = "";
            // Only 1 and 2 produce a badge; 0 and any other value leave the empty default.
            switch (level)
            {
                case "0": returnstring = ""; break;
                case "1": returnstring = "<div class=\"sm\">Silver Supplier</div>"; break;
                case "2": returnstring = "<div class=\"gm\">Gold Supplier</div>"; break;
            }
            return returnstring;
        }
        /// <summary>
        /// 格式化标记
        /// </summary>
        public string GetFormat(string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            return pf.FormatUrl_1(str);
        }
        /// <summary>
        /// 穿越会员URL
        /// </summary>
        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            }
            else
            {
                return "http://" + CorWebSite;
            }
        }
        private void Seo()
        {
            // Hyphens in the key become spaces for the SEO text.
            SEO("searchcompanies", q.Replace("-", " "), _page);
        }
        #endregion
    }
}
