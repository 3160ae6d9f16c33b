/*
 * Builds the sell-offer results page for the keyword in the key query value. Page_Load first calls
 * Requests, which normalizes the keyword and may redirect to a canonical lowercase URL. It then
 * binds offer search results, a few product results, related-search links and recommended
 * companies, and finally sets SEO data. The offer and product searches share the pd and ds1
 * fields, so the offer list must be bound before BindProductList changes them. Public fields such
 * as Tops, Tags, errorstr and NumberOfMatches carry results from these steps to the page.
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
using System.Text;
using TT2011.BLL;

namespace EvmeTro.selloffersfolder
{
    public partial class sm_tags_sells : PageSeo
    {
        PubFormatter pf = new PubFormatter();
        /// <summary>
        /// Reused by BindOfferList and BindProductList; each resets its source, page size and page
        /// index before binding.
        /// </summary>
        public PagedDataSource pd = new PagedDataSource();
        /// <summary>
        /// Holds whichever search ran last; BindProductList sets it back to null after use.
        /// </summary>
        public KaShang.Net.DataSources.FacetsResultDataSource ds1 = null;
        public KaShang.Net.DataSources.ResultDataSource ds2 = null;
        public int _page = 1;
        public int _pagesize = 20;
        public int _count = 0;
        /// <summary>
        /// Offer page count, capped at 5 in BindOfferList; both pager methods read it.
        /// </summary>
        public int _pagecount = 0;
        /// <summary>
        /// Number of offer hits; it stays 0 when the search throws.
        /// </summary>
        public int NumberOfMatches = 0;
        public string HeaderInfo = "";
        /// <summary>
        /// Stays empty unless googleerror runs, which happens when the offer search finds no hits
        /// or fails.
        /// </summary>
        public string errorstr = string.Empty;

        #region RequestInit
        public string q;
        /// <summary>
        /// keys keeps the trimmed keyword as requested, before spaces replace '/' and '_' in q; the
        /// pager and redirect links use keys.
        /// </summary>
        public string keys;
        protected void Page_Load(object sender, EventArgs e)
        {

            // Requests must run first, since every later step reads q or _page; Seo runs last so
            // it sees the final _page.
            Requests();
            BindOfferList();
            BindProductList();
            BindTagsList();
            BindComFoundaList();
            Seo();

        }
        public void Requests()
        {
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            q = q.Trim();
            keys = q;
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // Missing, zero or negative page numbers become 1.
            _page = _page < 1 ? 1 : _page;
            // An explicit page 0 or 1 in the query redirects to the keyword's lowercase -sell/ URL
            // with no page number. Redirect with true ends the response, so nothing below runs for
            // that request.
            if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
                Response.Redirect(AppConfig.HttpWebSite + "/" + q.ToLower() + "-sell/", true);
            // An empty keyword is redirected to the error page, with the request URL appended.
            if (string.IsNullOrEmpty(q)) pf.go301Url("/error.aspx?meg=" + Request.Url);
            if (q.Length > 50)
            {
                // Keywords longer than 50 characters are shortened before redirecting. With no
                // hyphen they are cut to 50 characters; otherwise everything from the last hyphen
                // on is dropped, so a 60-character 'red-...-pipe' loses '-pipe'.
                if (q.IndexOf("-") == -1)
                    q = q.Substring(0, 50);
                else
                    q = q.Substring(0, q.LastIndexOf("-"));
                Response.Redirect(AppConfig.HttpWebSite + "/" + q.ToLower() + "-sell/", true);
            }
            // Any uppercase letter sends the visitor to the lowercase URL.
            if (q != q.ToLower())
                Response.Redirect(AppConfig.HttpWebSite + "/" + q.ToLower() + "-sell/", true);
            q = q.Replace("/", " ");
            q = q.Replace("_", " ");
            ct_right1.ListType = "products";
        }
        #endregion
        #region Getdata


        /// <summary>
        /// 搜索供应信息
        /// </summary>
        public void BindOfferList()
        {
            try
            {
                KaShang.Net.Models.FacetsOfferSearch facetsOfferSearch = new KaShang.Net.Models.FacetsOfferSearch();
                facetsOfferSearch.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";
                // The search text is the slug form of q, with its hyphens turned back into spaces.
                ds1 = facetsOfferSearch.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                int iCount = ds1.DocSet.Length;
                NumberOfMatches = iCount;
                if (iCount > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    pd.PageSize = _pagesize;
                    // PagedDataSource counts pages from 0, so page 1 maps to index 0.
                    pd.CurrentPageIndex = _page - 1;
                    SearchOfferList.DataSource = pd;
                    SearchOfferList.DataBind();
                    _pagecount = pd.PageCount;
                    // At most 5 pages are offered: 130 hits at 20 per page make 7 pages, cut to 5,
                    // and a request for page 6 redirects to the first page.
                    _pagecount = _pagecount < 5 ? _pagecount : 5;
                    if (_page > _pagecount)
                    {
                        Response.Redirect(AppConfig.HttpWebSite + "/" + keys + "-sell/", true);
                    }
                }
                else this.googleerror();
            }
            catch { this.googleerror(); }
        }
        public string GetCurrentPage()
        {
            string keyPath = Uri.EscapeDataString(keys ?? "");
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/" + keyPath + "-sell/$page$.html", AppConfig.HttpWebSite + "/" + keyPath + "-sell/");
        }
        public string GetTopCurrentPage()
        {
            string keyPath = Uri.EscapeDataString(keys ?? "");
            // The argument order differs from GetCurrentPage: here the page size comes before the
            // page count.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/" + keyPath + "-sell/$page$.html", AppConfig.HttpWebSite + "/" + keyPath + "-sell/");

        }
        /// <summary>
        /// 搜索产品
        /// </summary>
        public void BindProductList()
        {
            // Any exception in the product search is ignored, which leaves searchResults unbound.
            try
            {
                KaShang.Net.Models.FacetsProductSearch facetsProductSearch = new KaShang.Net.Models.FacetsProductSearch();
                facetsProductSearch.IndexDir = PublicClass.LucenePath + "\\products";
                ds1 = facetsProductSearch.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                if (ds1.DocSet.Length > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    // Only the first 4 product hits are shown, whatever _page is.
                    pd.PageSize = 4;
                    pd.CurrentPageIndex = 0;
                    searchResults.DataSource = pd;
                    searchResults.DataBind();
                }
                else
                    lblNoSearchResults.Visible = true;
                ds1 = null;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 获取相关搜索
        /// </summary>
        public string Tops;
        public string Tags;
        public void BindTagsList()
        {


            // Fetches the related-term list as comma-separated text decoded as gb2312, asking for
            // 31 terms for the normalized keyword.
            string content = TT2011.WebBaseLib.PubFileFunc.GetFileContent(PublicClass.Relevance + "/default.aspx?key=" + pf.FormatUrl(q).Replace("-", " ") + "&count=31&xml=false", "gb2312");

            StringBuilder sb = new StringBuilder();
            StringBuilder tagsb = new StringBuilder();

            string[] related = content.Split(',');
            // With more than 10 terms, the first 10 become comma-joined inline links in Tops and
            // the rest become list items in Tags; 31 terms split into 10 and 21. Otherwise every
            // term goes into Tops and Tags is empty.
            if (related.Length > 10)
            {
                for (int i = 0; i < related.Length; i++)
                {
                    if (i < 10)
                        sb.Append(string.Format("<a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a>,", HttpUtility.HtmlEncode(related[i]), pf.FormatUrl(related[i])));
                    else
                        tagsb.Append(string.Format("<li><a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(related[i]), pf.FormatUrl(related[i])));
                }
                    // Substring drops the trailing comma after the last link.
                    Tops = sb.ToString().Substring(0, sb.ToString().Length - 1);
                    Tags = tagsb.ToString();
            }
            else
             {
                 // Empty content still splits into one empty term, so sb is never empty and the
                 // Substring below always has a comma to remove.
                 for (int i = 0; i < related.Length; i++)
                 {
                     sb.Append(string.Format("<a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a>,", HttpUtility.HtmlEncode(related[i]), pf.FormatUrl(related[i])));
                 }
                     Tops = sb.ToString().Substring(0, sb.ToString().Length - 1);
                     Tags = string.Empty;
                 
             }
            tagsb.Clear(); sb.Clear();
        }
        /// <summary>
        /// 精彩推介
        /// </summary>
        public void BindComFoundaList()
        {
            // Recommended companies are looked up with the hyphens in q turned into spaces;
            // binding needs at least one returned table.
            DataSet ComFLDs = new B_ComFounda().GetSm_Tags_Sell(q.Replace("-", " "));
            if (ComFLDs.Tables.Count > 0)
            {
                ComFoundaList.DataSource = ComFLDs;
                ComFoundaList.DataBind();
            }
            ComFLDs.Dispose();
        }
        #endregion
        #region GetFormat
        /// <summary>
        /// 获取没有搜到数据需要显示的Google Ad内容
        /// </summary>
        public void googleerror()
        {
            StringBuilder sbNotFound = new StringBuilder();
            // Builds a fixed message plus three Google ad blocks into errorstr; none of it depends
            // on the keyword.
            sbNotFound.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            sbNotFound.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
            sbNotFound.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            sbNotFound.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
            sbNotFound.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            sbNotFound.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
            sbNotFound.Append("<!--google_ad_client = \"pub-0000000000000000\";/* 728x15,  10-5-9 */google_ad_slot = \"1111111111\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
            sbNotFound.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");
            errorstr = sbNotFound.ToString();
            sbNotFound.Clear();
        }
        public string GetFormatURL(string str)
        {
            // Null or empty input returns an empty string without calling FormatUrl.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else return "";
        }
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // A blank company site gives an on-site product link: iUid 12 and iId 34 give
            // /products/u12p34/, then the formatted product name and .html. Otherwise the link
            // goes to the company's own site, using the product group and id.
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
            // A blank site gives the on-site company page /companies/u{iUid}; otherwise the result
            // is the company's own site root.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            }
            else
            {
                return "http://" + CorWebSite;
            }
        }
        /// <summary>
        /// 格式化TAGS变为连接
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatProductsTags(string str)
        {
            StringBuilder sbTags = new StringBuilder();
            // Semicolons count as commas and blank pieces are skipped. Links open in a new window,
            // and the trailing comma is dropped.
            string[] arr = str.Replace(";", ",").Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].Trim() != "")
                {
                    sbTags.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(arr[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(arr[i]) + "\">" + HttpUtility.HtmlEncode(arr[i]) + "</a>,");
                }
            }
            if (!string.IsNullOrEmpty(sbTags.ToString())) str = sbTags.ToString().Substring(0, sbTags.ToString().Length - 1);
            else str = "";
            sbTags.Clear();
            return str;
        }
        /// <summary>
        /// 返回不是数字的双供应信息,主要用于供应列表页面
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ReturnServer(string str)
        {
            // Values other than 0, 1 and 2 fall through and are returned unchanged; for example,
            // '3' returns '3'.
            switch (str)
            {
                case "0":
                    str = string.Empty;
                    break;
                case "1":
                    str = "<div class=\"sm\">Silver Supplier</div>";
                    break;
                case "2":
                    str = "<div class=\"gm\">Gold Supplier</div>";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 返回双供应信息单个字母,主要用于产品列表和首页
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ReturnServers(string str)
        {
            // Same mapping as ReturnServer but with empty badge divs; unmatched values are also
            // returned as given.
            switch (str)
            {
                case "0":
                    str = string.Empty;
                    break;
                case "1":
                    str = "<div class=\"sm\"></div>";
                    break;
                case "2":
                    str = "<div class=\"gm\"></div>";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 返回省市信息登陆
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public string ReturnProvince(string province, string city)
        {
            string result = string.Empty;
            // Both blank gives ''; province only gives '[p]'; both present gives '[p,c]'. A city
            // without a province matches no branch and also gives ''.
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                result = string.Empty;
            }
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                result = "[" + province + "]";
            }
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
            {
                result = "[" + province + "," + city + "]";
            }
            return result;
        }
        /// <summary>
        /// 去除HTML标记
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string Delhtml(string str)
        {
            return PubWebDP.DelHtml(str);
        }
        /// <summary>
        /// 获取地址中文件名
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        public string FormatPic(string pic)
        {
            // An empty path gives '123'. Otherwise the result is the text after the last '/' with
            // '.jpg' removed, so '/img/a/b.jpg' gives 'b', and a name with no slash is kept whole
            // before that removal.
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
        #endregion
        /// <summary>
        /// SEO
        /// </summary>
        private void Seo()
        {
            // HeaderInfo is passed by reference so the base SEO method can fill it; the keyword is
            // sent with hyphens as spaces, along with the current page.
            base.SEO("tagsubcategory_sell_list", q.Replace("-", " "), _page, ref HeaderInfo);
        }
    }
}
