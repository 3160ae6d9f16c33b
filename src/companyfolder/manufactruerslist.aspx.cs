/*
 * Builds a keyword page that lists manufacturers whose main-sell text matches a search key, with a
 * short list of matching products beside it. Page_Load first normalises the "key" and "page" query
 * values, redirecting to the lowercase canonical URL when needed. It then fills the manufacturer
 * repeater from a paged database query and the product repeater from an index search, and sets SEO
 * header data last. The pager methods read the total row count the query stores, so their output
 * is only correct after Page_Load has run. The remaining public methods turn raw row values into
 * URLs, tag links, badges and location text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.WebBaseLib;
using KaShang.Net.DataSources;
using KaShang.Net.Models;
using System.Text;
namespace EvmeTro.companyfolder
{
    public partial class manufactruerslist : PageSeo
    {
        /// <summary>
        /// Working search key: trimmed, and after the canonical checks in Requests, slashes and
        /// underscores are turned into spaces.
        /// </summary>
        public string q;
        /// <summary>
        /// Trimmed copy of the raw key, taken before any lowercasing or character replacement.
        /// </summary>
        public string keys;
        /// <summary>
        /// HTML for the no-results block; it stays empty when manufacturers are found.
        /// </summary>
        public string errorstr = string.Empty;
        /// <summary>
        /// Filled by the base SEO method through its ref parameter in Seo().
        /// </summary>
        public string HeaderInfo = "";
        PubFormatter pf = new PubFormatter();
        public FacetsResultDataSource ds1 = null;
        /// <summary>
        /// Pager for the product results; BindProductList sets it to show only the first 4 hits.
        /// </summary>
        public PagedDataSource pd = new PagedDataSource();

        /// <summary>
        /// Current page, at least 1 after Requests clamps it.
        /// </summary>
        protected int _page = 1;
        protected int _pagesize = 20;
        /// <summary>
        /// Total matching manufacturer rows, written by PageCut through its out parameter.
        /// </summary>
        protected int _count = 0;
        /// <summary>
        /// Page count, worked out inside the pager methods rather than at load time.
        /// </summary>
        protected int _pagecount = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // Must run first, because every bind step and Seo read q and _page.
            Requests();

            BindManufacturers();
            BindProductList();

            Seo();
        }

        void Requests()
        {
            // The raw key comes from the "key" query value; q is then trimmed in place while keys
            // keeps its own trimmed copy.
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            keys = q.Trim();
            q = q.Trim();

            // Values that are missing or not numbers end up at 1 through the clamp below, as does
            // any value under 1.
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page < 1 ? 1 : _page;

            // An explicit "page=0" or "page=1" is redirected to the page-less URL, so the first
            // page has a single address; the true argument ends the response.
            if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
               Response.Redirect(AppConfig.HttpWebSite+"/" + q.ToLower()+"-manufacturers/", true);

            // An empty key sends the request to the error page, passing the current URL in the
            // query string.
            if (string.IsNullOrEmpty(q)) 
                pf.go301Url("/error.aspx?meg=" + Request.Url);

            // Keys over 50 characters are shortened and redirected: with no hyphen the first 50
            // characters are kept, otherwise everything before the last hyphen. For example, a
            // 60-character key whose last hyphen is at index 48 becomes its first 48 characters.
            if (q.Length > 50)
            {
                if (q.IndexOf("-") == -1) q = q.Substring(0, 50);
                else
                    q = q.Substring(0, q.LastIndexOf("-"));

                Response.Redirect(AppConfig.HttpWebSite+"/" + q.ToLower() + "-manufacturers/", true);
            }

            // A key with any uppercase letter is redirected to its lowercase form, so each key has
            // one URL.
            if (q != q.ToLower()) Response.Redirect(AppConfig.HttpWebSite+"/" + q.ToLower() + "-manufacturers/", true);
            // The replacements come after the redirects, so canonical URLs are built from the key
            // as typed.
            q = q.Replace("/", " ");
            q = q.Replace("_", " ");
            // Tells the right-hand control which kind of list to show.
            ct_right1.ListType = "products";
        }
        /// <summary>
        /// 绑定供应商信息
        /// </summary>
        void BindManufacturers()
        {
            // Query parts for PageCut: view name, column list, key column used for paging, filter
            // and sort order.
            const string fd = "view_Manfactruers";
            const string cols = "*";
            const string pkid = "iCfid";
            // Turns the key into its URL form, replaces hyphens with spaces and doubles each
            // single quote before placing it inside the LIKE pattern.
            string where = " where cMainSell like '%" + pf.FormatUrl(q).Replace("-", " ").Replace("'", "''") + "%' ";
            const string ord = " order by iCfid desc";

            // Returns only the rows for _page, at _pagesize per page, and writes the full match
            // count to _count for the pager methods.
            System.Data.DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, fd, cols, pkid, where, ord, _page, _pagesize, out _count);

            if (dt.Rows.Count > 0 && dt != null)
            {
                Manufactruerslist.DataSource = dt;
                Manufactruerslist.DataBind();
            }
            else
            {
                // This local builder has the same name as the field, so the result is stored
                // through this.errorstr.
                StringBuilder errorstr = new StringBuilder();

                errorstr.Append("<div id=\"ErrorBox\">");
                errorstr.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                errorstr.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
                errorstr.Append("<tr><td>");
                errorstr.Append("<script type=\"text/javascript\"><!--");
                errorstr.Append("google_ad_client = \"pub-0000000000000000\";");
                errorstr.Append("/* 336x280,  10-5-9 */");
                errorstr.Append("google_ad_slot = \"0000000000\";");
                errorstr.Append("google_ad_width = 336;");
                errorstr.Append("google_ad_height = 280;");
                errorstr.Append("//-->");
                errorstr.Append("</script>");
                errorstr.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
                errorstr.Append("</script>");
                errorstr.Append("</td>");
                errorstr.Append("<td>");
                errorstr.Append("<script type=\"text/javascript\"><!--");
                errorstr.Append("google_ad_client = \"pub-0000000000000000\";");
                errorstr.Append("/* 336x280,  10-5-9 */");
                errorstr.Append("google_ad_slot = \"0000000000\";");
                errorstr.Append("google_ad_width = 336;");
                errorstr.Append("google_ad_height = 280;");
                errorstr.Append("//-->");
                errorstr.Append("</script>");
                errorstr.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
                errorstr.Append("</script>");
                errorstr.Append("</td>");
                errorstr.Append("</tr>");
                errorstr.Append("<tr>");
                errorstr.Append("<td colspan=\"2\">");
                errorstr.Append("<script type=\"text/javascript\">");
                errorstr.Append("<!--");
                errorstr.Append("google_ad_client = \"pub-0000000000000000\";");
                errorstr.Append("/* 728x15,  10-5-9 */");
                errorstr.Append("google_ad_slot = \"0000000000\";");
                errorstr.Append("google_ad_width = 728;");
                errorstr.Append("google_ad_height = 15;");
                errorstr.Append("//-->");
                errorstr.Append("</script>");
                errorstr.Append("<script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
                errorstr.Append("</script>");
                errorstr.Append("</td>");
                errorstr.Append("</tr>");
                errorstr.Append("</table>");
                errorstr.Append("</div>");
                errorstr.Append("<div class=\"clear\"></div>");
                errorstr.Append("<div class=\"clear\"></div>");

                // Once errorstr is non-empty, the markup has HTML to show in place of the
                // manufacturer list.
                this.errorstr = errorstr.ToString();

                errorstr.Clear();
            }
            // The repeater has already copied the rows during DataBind, so the table can be
            // released here.
            dt.Clear();
            dt.Dispose();

        }

        /// <summary>
        /// 绑定产品信息
        /// </summary>
        public void BindProductList()
        {
            try
            {
                // Searches the products index held in a subfolder of the shared index path.
                FacetsProductSearch fp = new FacetsProductSearch();
                fp.IndexDir = PublicClass.LucenePath + "\\products";
                ds1 = fp.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                // With at least one hit, the first page of 4 results is bound; with none, the
                // no-results panel is made visible.
                if (ds1.DocSet.Length > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    pd.PageSize = 4;
                    pd.CurrentPageIndex = 0;
                    searchResults.DataSource = pd;
                    searchResults.DataBind();
                }
                else
                    lblNoSearchResults.Visible = true;

                // The repeater already holds the bound items, so the search result is dropped.
                ds1 = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 下分页
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Rounds up the page count: 45 rows at 20 per page gives 44/20+1 = 3 pages. With 0
            // rows, -1/20 truncates to 0, giving 1 page.
            _pagecount = (_count - 1) / _pagesize + 1;
            // Caps the pager at 5 pages, so at most the first 100 manufacturers can be reached.
            _pagecount = _pagecount > 5 ? 5 : _pagecount;
            // "$page$" in the first pattern is the page-number placeholder; the second URL is used
            // for page 1, matching the redirect in Requests.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/" + q + "-manufacturers/$page$.html", AppConfig.HttpWebSite+"/" + q + "-manufacturers/");
        }

        /// <summary>
        /// 上分页
        /// </summary>
        /// <returns></returns>
        public string GetTopCurrentPage()
        {
            _pagecount = (_count - 1) / _pagesize + 1;
            _pagecount = _pagecount > 5 ? 5 : _pagecount;
            // Same count and cap as GetCurrentPage. Note that this formatter takes page size
            // before page count, the reverse of TagsCurrentPage.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite+"/" + q + "-manufacturers/$page$.html", AppConfig.HttpWebSite+"/" + q + "-manufacturers/");
        }

        /// <summary>
        /// Cuts s to at most len characters; s must not be null.
        /// </summary>
        protected string SubStr(string s, int len)
        {
            return s.Length > len ? s.Substring(0, len) : s;
        }

        /// <summary>
        /// 格式化tags
        /// </summary>
        /// <param name="tagstr"></param>
        /// <returns></returns>
        public string FormatTagsLinks(string tagstr)
        {
            // Turns a semicolon-separated tag list into manufacturer-page links joined by commas.
            // For example, "led;;lamp" gives two links, because blank entries are skipped.
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            string[] keyword = tagstr.Split(';');

            for (int i = 0; i < keyword.Length; i++)
            {
                if (keyword[i].Trim().Length > 0)
                    builder.Append(string.Format("<a href=\"{2}/{1}-manufacturers/\">{0}</a>,", keyword[i], pf.FormatUrl(keyword[i]),AppConfig.HttpWebSite));
            }

            // Drops the trailing comma from the last link; empty or blank input returns an empty
            // string.
            if (!string.IsNullOrEmpty(builder.ToString()))
                return builder.ToString().Substring(0, builder.ToString().Length -1);
            else
                return string.Empty;
        }

        /// <summary>
        /// 供应商类型
        /// </summary>
        /// <param name="itype"></param>
        /// <returns></returns>
        public string Type(string itype)
        {
            // The value itself is never inspected: any non-empty input gets the same two badges.
            if (string.IsNullOrEmpty(itype)) return string.Empty;

            return "<div class=\"wbs\">Trade Train</div><div class=\"au\">Audited Supplier</div>";
        }

        /// <summary>
        /// 供应商类型
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public string TypeLevel(string level)
        {
            string type = "";
            // Only "2" produces a badge; "0" and any other value give an empty string.
            switch (level)
            {
                case "0": type = ""; break;
                case "2": type = "<div class=\"gm\">Gold Supplier</div>"; break;
            }

            return type;
        }

        /// <summary>
        /// 格式化Url字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetFormat(string str)
        {
            // Null or empty input returns "" before the formatter is called.
            if (string.IsNullOrEmpty(str)) return "";
            return pf.FormatUrl_1(str);
        }

        /// <summary>
        /// 格式化Tags
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatProductsTags(string str)
        {
            StringBuilder builder = new StringBuilder();
            // Commas and semicolons are both treated as separators. Each non-blank tag is
            // HTML-encoded for its title and text and linked to its products page in a new tab.
            string str1 = str.Replace(";", ",");
            string[] st = str1.Split(new char[] { ',' });
            List<string> ltag = new List<string>();

            for (int i = 0; i < st.Length; i++)
            {
                if (st[i].Trim() != "")
                    builder.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite +"/" + GetFormatURL(st[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(st[i]) + "\">" + HttpUtility.HtmlEncode(st[i]) + "</a>,");
            }

            // Removes the trailing comma; if no tag was usable the result is "".
            if (!string.IsNullOrEmpty(builder.ToString()))
                str = builder.ToString().Substring(0, builder.ToString().Length - 1);
            else
                str = "";

            builder.Clear();
            return str;
        }

        /// <summary>
        /// 返回认证Type
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ReturnServers(string str)
        {
            // There is no default branch, so any value other than "0", "1" or "2" is returned
            // unchanged.
            switch (str)
            {
                case "0": str = string.Empty; break;
                case "1": str = "<div class=\"sm\"></div>"; break;
                case "2": str = "<div class=\"gm\"></div>"; break;
            }

            return str;
        }

        /// <summary>
        /// 返回公司地址
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public string ReturnProvince(string province, string city)
        {
            string str = string.Empty;

            // Gives "[province,city]", "[province]" or "". A city with a blank province matches no
            // branch, so it also returns "".
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                str = string.Empty;
            }
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                str = "[" + province + "]";
            }
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
            {
                str = "[" + province + "," + city + "]";
            }

            return str;
        }

        /// <summary>
        /// 格式化图片
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        public string FormatPic(string pic)
        {
            // An empty path gives "123"; otherwise the last path segment is returned with ".jpg"
            // removed, so "img/a/b12.jpg" becomes "b12". A null value throws.
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");   
        }

        /// <summary>
        /// 返回TT或WBS产品URL
        /// </summary>
        /// <param name="CorWebSite">公司网址</param>
        /// <param name="iId">产品ID</param>
        /// <param name="iUid">用户ID</param>
        /// <param name="cProName">产品名称</param>
        /// <param name="cProGroup">产品分组</param>
        /// <returns></returns>
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // A blank company site means the product lives on this site: user 7 with product 9
            // gives "/products/u7p9/<name slug>.html". Otherwise the link points to the company's
            // own host, built from the group slug and the product id. CorWebSite must not be null.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite+"/products/u" + iUid + "p" + iId + "/" + GetFormatURL(cProName) + ".html";
            }
            else
            {
                return "http://" + CorWebSite + "/" + GetFormatURL(cProGroup) + "/" + iId + ".html";
            }
        }

        /// <summary>
        /// 返回TT或WBS公司URL
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iUid"></param>
        /// <returns></returns>
        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            // A blank company site gives the on-site company page "/companies/u" plus the user id;
            // otherwise it returns the company's own host over http.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite+"/companies/u" + iUid;
            }
            else
            {
                return  "http://" + CorWebSite;
            }
        }

        /// <summary>
        /// Null or empty input returns "" before the formatter is called.
        /// </summary>
        public string GetFormatURL(string str)
        {
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }


        private void Seo()
        {
            // Runs last, so it gets the final key and page number; it passes the key in readable
            // form, with hyphens turned into spaces.
            SEO("companytagsindexlist", pf.FormatUrl(q).Replace("-", " "), _page,ref HeaderInfo);
        }
    }
}
