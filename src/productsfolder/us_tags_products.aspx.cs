/*
 * Serves a product search page for a tag taken from the "key" query value. Requests turns
 * underscores into spaces and redirects to a canonical lowercase address in several cases: when
 * page 0 or 1 is given explicitly, when the key is over 50 characters, or when it has uppercase
 * letters or hyphens. BindProductList runs a facet search over the products index and binds one
 * page of 12 results through the shared pd, with paging capped at 3 pages. When nothing is found
 * or an exception occurs, it builds ad markup in errorstr instead. BindOfferList then reuses pd
 * and ds1 for up to 4 offers, and BindTagsList builds related-keyword links into Tags. The
 * remaining public helpers format URLs and labels for the bound items.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using TT2011.BLL;
using TT2011.WebBaseLib;
using KaShang.Net.Models;
using KaShang.Net.DataSources;

namespace EvmeTro.productsfolder
{
    public partial class us_tags_products : PageSeo
    {
        /// <summary>
        /// BindOfferList reconfigures this same object after SearchProductList has already bound
        /// from it.
        /// </summary>
        public PagedDataSource pd = new PagedDataSource();
        public string errorstr = string.Empty;
        private PubFormatter pf = new PubFormatter();
        public string q;
        public string keys;
        public string Tags;
        /// <summary>
        /// This first holds the product results. The offer search then replaces it, and
        /// BindOfferList sets it to null.
        /// </summary>
        public KaShang.Net.DataSources.FacetsResultDataSource ds1 = null;
        public KaShang.Net.DataSources.ResultDataSource ds2 = null;
        public int _page = 1;
        public int _pagesize = 12;
        public int _count = 0;
        public int _pagecount = 0;

        public int NumberOfMatches = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();

            BindProductList();

            BindOfferList();
            BindTagsList();
            Seo();
        }
        #region 判断字符串是否在请求列表中
        public void Requests()
        {
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            // keys keeps this spaced form before any truncation, and the pager and redirect URLs
            // are built from it with spaces turned back into underscores.
            q = q.Trim().Replace("_", " ");
            keys = q;
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // Missing, zero and negative values all become page 1.
            _page = _page < 1 ? 1 : _page;
            // An explicit page of 0 or 1 redirects to the address with no page part, so the first
            // page has a single URL. Passing true ends the response.
            if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1") Response.Redirect(AppConfig.HttpWebSite + "/products-tp/" + GetFormatURL(q).Replace("-", "_") + ".html", true);

            //搜索为空则返回地址错误
            if (string.IsNullOrEmpty(q)) pf.go301Url("/error.aspx?meg=" + Request.Url);
            //先截取50个字符
            if (q.Length > 50)
            {
                // A key with no space is cut to 50 characters. Otherwise it is cut at the last
                // space in the whole string, which can still leave more than 50 characters. For
                // example, a 60-character key whose last space is at index 55 becomes 55
                // characters, and the next request cuts it again.
                if (q.IndexOf(" ") == -1) q = q.Substring(0, 50);
                else q = q.Substring(0, q.LastIndexOf(" "));
                Response.Redirect(AppConfig.HttpWebSite + "/products-tp/" + GetFormatURL(q).Replace("-", "_") + ".html", true);
            }
            //如果不是全小写，进行301处理
            if (q != q.ToLower() || q.Split('-').Length > 1)
                Response.Redirect(AppConfig.HttpWebSite + "/products-tp/" + GetFormatURL(q).ToLower().Replace("-", "_") + ".html", true);
            // Tells the right-hand sidebar control to show its product variant.
            ct_right1.ListType = "products";
        }
        #endregion

        #region 绑定产品列表信息
        public void BindProductList()
        {
            try
            {
                FacetsSearchModel<FacetsResultDataSource> fs = new FacetsProductSearch();
                fs.IndexDir = PublicClass.LucenePath + @"\products";
                // FormatUrl output has its hyphens turned back into spaces to form the search
                // text.
                ds1 = fs.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                // DocSet.Length is the total number of hits. It is also exposed as
                // NumberOfMatches.
                int SearchCount = ds1.DocSet.Length;
                NumberOfMatches = SearchCount;
                if (SearchCount > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    pd.PageSize = _pagesize;
                    // PagedDataSource counts pages from zero, so page 3 becomes index 2.
                    pd.CurrentPageIndex = _page - 1;
                    SearchProductList.DataSource = pd;
                    SearchProductList.DataBind();
                    _pagecount = pd.PageCount;
                    // For example, 50 hits at 12 per page give 5 pages, which is reduced to 3. A
                    // request for page 4 is then sent back to the first-page address.
                    _pagecount = _pagecount > 3 ? 3 : _pagecount;
                    if (_page > _pagecount) Response.Redirect(AppConfig.HttpWebSite + "/products-tp/" + keys.Replace(" ", "_") + ".html");
                }
                else googleerror();

            }
            catch
            {
                // Any failure in the search or the binding shows the ad block in place of results.
                googleerror();
            }

        }
        public string GetCurrentPage()
        {
            // Later pages use ".../page_no_N.html", while the first page uses the bare ".html"
            // address.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/products-tp/" + keys.Replace(" ", "_") + "/page_no_$page$.html", AppConfig.HttpWebSite + "/products-tp/" + keys.Replace(" ", "_") + ".html");
        }
        //查询结果显示
        public string GetTopCurrentPage()
        {
            // This takes page size before page count, which is the reverse of the TagsCurrentPage
            // call above.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/products-tp/" + keys.Replace(" ", "_") + "/page_no_$page$.html", AppConfig.HttpWebSite + "/products-tp/" + keys.Replace(" ", "_") + ".html");
        }
        #endregion

        #region 绑定offer列表信息
        public void BindOfferList()
        {
            try
            {
                FacetsSearchModel<FacetsResultDataSource> ofs = new FacetsOfferSearch();
                // Offers come from a separate index but are searched with the same text as the
                // products.
                ofs.IndexDir = PublicClass.LucenePath + @"\OfferSubject\";
                ds1 = ofs.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                if (ds1.DocSet.Length > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    // Only the first 4 offers are shown, with no pager.
                    pd.PageSize = 4;
                    pd.CurrentPageIndex = 0;
                    searchResults.DataSource = pd;
                    searchResults.DataBind();
                }
                else lblNoSearchResults.Visible = true;
                // Any exception above is swallowed, so the offer repeater can stay unbound without
                // a message.
                ds1 = null;
            }
            catch
            {
            }
        }
        #endregion

        #region 获取相关产品
        public void BindTagsList()
        {
            // Asks the relevance service for up to 21 related keywords, decodes the reply as
            // gb2312 and expects a comma-separated list.
            string cContent = PubFileFunc.GetFileContent(PublicClass.Relevance + "/default.aspx?key=" + pf.FormatUrl(q).Replace("-", " ") + "&count=21&xml=false", "gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (string info in cContent.Split(','))
            {
                // Each keyword becomes a link to "/{formatted}-products/", with its title and text
                // HTML-encoded. An empty reply still yields one item with empty text.
                sb.Append(string.Format("<li><a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(info), pf.FormatUrl(info)));
            }
            Tags = sb.ToString();
            sb.Clear();
        }
        #endregion

        #region 获取相关广告
        public void googleerror()
        {
            StringBuilder ad = new StringBuilder();
            ad.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            ad.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
            ad.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            ad.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
            ad.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            ad.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
            ad.Append("<!--google_ad_client = \"pub-0000000000000000\";/* 728x15,  10-5-9 */google_ad_slot = \"1111111111\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
            ad.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");
            // errorstr holds the finished markup for the no-results message and its ad slots.
            errorstr = ad.ToString();
            ad.Clear();
        }
        #endregion

        #region 产品相关函数
        public string GetFormatURL(string str)
        {
            return pf.FormatUrl(str);
        }
        public string FormatPic(string pic)
        {
            // An empty value returns "123". Otherwise the file name after the last '/' is returned
            // with ".jpg" removed, so "/img/p/b42.jpg" gives "b42".
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // A blank CorWebSite gives the on-site URL "/products/u{uid}p{id}/{name}.html".
            // Otherwise the URL points at that host with the product group and id. A null
            // CorWebSite throws on Trim.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/products/u" + iUid + "p" + iId + "/" + GetFormatURL(cProName) + ".html";
            }
            else
            {
                return "http://" + CorWebSite + "/" + GetFormatURL(cProGroup) + "/" + iId + ".html";
            }
        }
        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            // Uses the same rule as ReturnTTorWbsProUrl, giving the on-site company page or the
            // company's own host.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            }
            else
            {
                return "http://" + CorWebSite;
            }
        }
        //链接搜索
        public string getFormatProductsTags(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Semicolons count as separators just like commas, and blank entries are skipped. For
            // example, "a; b,,c" yields three comma-separated links.
            string[] strArr = str.Replace(";", ",").Split(',');
            for (int i = 0; i < strArr.Length; i++)
            {
                if (strArr[i].Trim() != "")
                {
                    sb.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(strArr[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(strArr[i]) + "\">" + HttpUtility.HtmlEncode(strArr[i]) + "</a>,");
                }
            }
            // Removes the trailing comma. If no entries were kept, the result is "".
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";

            sb.Clear();
            return str;
        }

        public string ReturnServer(string str)
        {
            // "0" gives an empty string, "1" and "2" give badge markup, and any other value is
            // returned unchanged.
            switch (str)
            {
                case "0": str = "";
                    break;
                case "1": str = "<div class=\"sm\">Silver Supplier</div>"; 
                    break;
                case "2":
                    str = "<div class=\"gm\">Gold Supplier</div>";
                    break;
                default:
                    break;
            }
            return str;

        }
        public string ReturnProvince(string province, string city)
        {
            string linfo = "";
            // A blank province with a non-blank city matches no branch, so it also returns "".
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                linfo = "";
            }
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                linfo = "[" + province + "]";
            }
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
            {
                linfo = "[" + province + "," + city + "]";
            }

            return linfo;
        }
        #endregion

      //  SEO优化加载Title页面关键字页面描述和链接地址
        private void Seo()
        {
            // The words zhengxiegang and fangxiegang in keys are replaced by "/" and "\" before
            // the SEO call.
            SEO(keys.Replace("zhengxiegang", "/").Replace("fangxiegang", "\\"), 1, _page);
        }

    }
}
