/*
 * Renders the sell-offer search page for the "key" query value. Requests trims the key and
 * redirects to a lowercase, underscore-joined canonical URL when the page number is 0 or 1, the
 * key is too long, or it has uppercase letters or hyphens. BindOfferList pages Lucene offer
 * results at 12 per page, capped at three pages, and fills errorstr with ad markup when there are
 * no hits or an error. BindProductList reuses the same pd and ds1 fields to show four related
 * products. BindTagsList fetches related terms from the relevance service, and Seo runs last.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.BLL;
using System.Collections.Generic;
using System.Text;
using TT2011.WebBaseLib;
using KaShang.Net.Models;
using KaShang.Net.DataSources;
using TT2011.Error;
using EvmeTro.controlfolder;

namespace EvmeTro.selloffersfolder
{
    public class us_tags_sells : PageSeo
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public string q = string.Empty;
        public string errorstr = string.Empty;
        public PagedDataSource pd = new PagedDataSource();
        PubFormatter pf = new PubFormatter();

        public FacetsResultDataSource ds1 = null;
        public ResultDataSource ds2 = null;

        public int _page = 1;
        public int _pagesize = 12;
        public int _count = 0;
        public int _pagecount = 0;

        public int NumberOfMatches = 0;
        public string keys;
        public string Tags;

        protected ct_top_line ct_top_line1;
        protected ct_head_selloffer ct_head_selloffer1;
        protected Repeater SearchOfferList;
        protected Repeater searchResults;
        protected Panel lblNoSearchResults;
        protected ct_down_search ct_down_search1;
        protected ct_down_action ct_down_action1;
        protected ct_right ct_right1;
        protected ct_root ct_root1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            Requests();
            BindOfferList();
            BindProductList();
            BindTagsList();
            Seo();
        }
        /// <summary>
        /// 基本请求处理
        /// </summary>
        public void Requests()
        {
            // keys keeps the trimmed key for the paging links; every later change to q ends in a
            // redirect.
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            //去掉空格
            q = q.Trim();
            keys = q;

            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // Any page value below 1 is treated as page 1.
            _page = _page < 1 ? 1 : _page;
            //如果是第一页则跳转
            if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
            {
                Response.Redirect(AppConfig.HttpWebSite + "/selloffers/" + GetFormatURL(q).Replace("-", "_") + ".html", true);
            }
            if (string.IsNullOrEmpty(q))
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            //搜关键词长度超过50
            if (q.Length > 50)
            {
                if (q.IndexOf("-") == -1)
                    q = q.Substring(0, 50);
                else
                    q = q.Substring(0, q.LastIndexOf("-"));
                Response.Redirect(AppConfig.HttpWebSite + "/selloffers/" + GetFormatURL(q).Replace("-", "_") + ".html", true);
            }
            //如果包含大写字母，将转化为小写
            if (q != q.ToLower() || q.Split('-').Length > 1)
                Response.Redirect(AppConfig.HttpWebSite + "/selloffers/" + GetFormatURL(q.ToLower()).Replace("-", "_") + ".html", true);

            ct_right1.ListType = "products";
        }
        /// <summary>
        /// 求购列表
        /// </summary>
        public void BindOfferList()
        {
            try
            {
                FacetsOfferSearch indexSearch = new FacetsOfferSearch();
                indexSearch.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";
                // The search text is the formatted key with hyphens turned into spaces.
                ds1 = indexSearch.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                int count = ds1.DocSet.Length;
                NumberOfMatches = count;
                if (count > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    pd.PageSize = _pagesize;
                    // CurrentPageIndex is zero-based, so page 1 maps to index 0.
                    pd.CurrentPageIndex = _page - 1;

                    SearchOfferList.DataSource = pd;
                    SearchOfferList.DataBind();

                    _pagecount = pd.PageCount;
                    // Paging is capped at three pages, e.g. 40 hits at 12 per page gives 4 pages,
                    // which is cut to 3. A request for page 4 then redirects to the first page.
                    _pagecount = _pagecount > 3 ? 3 : _pagecount;
                    if (_page > _pagecount)
                        Response.Redirect(AppConfig.HttpWebSite + "/selloffers/" + GetFormatURL(q).Replace("-", "_") + ".html", true);
                }
                else
                    googleerror();

                // ds1 is cleared here because BindProductList reuses the same field.
                ds1 = null;
            }
            catch
            {
                // Any exception during the search or binding shows the same ad block as an empty
                // result.
                googleerror();
            }
        }
        public string GetCurrentPage()
        {
            // $page$ in the template is the page-number slot, and the second URL is the one for
            // the first page.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/selloffers/" + keys + "/page_no_$page$.html", AppConfig.HttpWebSite + "/selloffers/" + keys + ".html");
        }
        public string GetTopCurrentPage()
        {
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/selloffers/" + keys + "/page_no_$page$.html", AppConfig.HttpWebSite + "/selloffers/" + keys + ".html");
        }
        /// <summary>
        /// 关联产品
        /// </summary>
        public void BindProductList()
        {
            try
            {
                FacetsProductSearch indexSearch = new FacetsProductSearch();
                indexSearch.IndexDir = PublicClass.LucenePath + "\\products";
                ds1 = indexSearch.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                if (ds1.DocSet.Length > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    // The shared pd is reset to a page size of 4 and index 0 after the offer
                    // repeater is bound, so the products list always shows the first four hits.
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
                lblNoSearchResults.Visible = true;
            }
        }
        /// <summary>
        /// 关联标签
        /// </summary>
        public void BindTagsList()
        {
            // The relevance service is asked for 21 terms and its reply is read as gb2312; each
            // comma-separated term becomes one list item. An empty reply still yields one empty
            // item.
            string content = PubFileFunc.GetFileContent(PublicClass.Relevance + "/default.aspx?key=" + pf.FormatUrl(q).Replace("-", " ") + "&count=21&xml=false", "gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (string item in content.Split(','))
            {
                sb.Append(string.Format("<li><a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(item), HttpUtility.HtmlAttributeEncode(pf.FormatUrl(item))));
            }
            Tags = sb.ToString();
            sb.Clear();
        }
        /// <summary>
        /// 查询失败的情况下显示数据
        /// </summary>
        /// <returns></returns>
        public void googleerror()
        {
            // Fills errorstr with a fixed not-found message and ad markup; nothing about the
            // request changes its content.
            StringBuilder str = new StringBuilder();
            //未找到搜索的情况下
            str.Append(@"<div id=""ErrorBox""><table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"">");
            str.Append(@"<tr height=""90""><td colspan=""2"" class=""searchad"">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
            str.Append(@"<tr><td><script type=""text/javascript""><!--google_ad_client = ""pub-XXXXXXXXXXXXXXXX"";/* 336x280,  10-5-9 */google_ad_slot = ""XXXXXXXXXX"";google_ad_width = 336;google_ad_height = 280;//--></script>");
            str.Append(@"<script type=""text/javascript"" src=""http://pagead2.googlesyndication.com/pagead/show_ads.js ""></script></td><td>");
            str.Append(@"<script type=""text/javascript""><!--google_ad_client = ""pub-XXXXXXXXXXXXXXXX"";/* 336x280,  10-5-9 */google_ad_slot = ""XXXXXXXXXX"";google_ad_width = 336;google_ad_height = 280;//--></script>");
            str.Append(@"<script type=""text/javascript"" src=""http://pagead2.googlesyndication.com/pagead/show_ads.js ""></script></td></tr><tr><td colspan=""2""><script type=""text/javascript"">");
            str.Append(@"<!--google_ad_client = ""pub-XXXXXXXXXXXXXXXX"";/* 728x15,  10-5-9 */google_ad_slot = ""YYYYYYYYYY"";google_ad_width = 728;google_ad_height = 15;//--></script><script type=""text/javascript"" src="" http://pagead2.googlesyndication.com/pagead/show_ads.js "">");
            str.Append(@"</script></td></tr></table></div><div class=""clear""></div><div class=""clear""></div>");
            errorstr = str.ToString();
            str.Clear();
        }
        /// <summary>
        /// 地址重写
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetFormatURL(string str)
        {
            return pf.FormatUrl(str);
        }
        /// <summary>
        /// 图片替换
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        public string FormatPic(string pic)
        {
            // An empty path gives "123"; otherwise the file name after the last '/' is returned
            // without ".jpg", e.g. "/img/u/b.jpg" gives "b".
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
        /// <summary>
        /// 产品地址替换
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iId"></param>
        /// <param name="iUid"></param>
        /// <param name="cProName"></param>
        /// <param name="cProGroup"></param>
        /// <returns></returns>
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
                return AppConfig.HttpWebSite + "/products/u" + iUid + "p" + iId + "/" + GetFormatURL(cProName) + ".html";
            else
                return "http://" + CorWebSite + "/" + GetFormatURL(cProGroup) + "/" + iId + ".html";
        }
        /// <summary>
        /// 企业地址替换
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iUid"></param>
        /// <returns></returns>
        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            // A blank company site falls back to the platform's /companies/u{iUid} page.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            else
                return "http://" + CorWebSite;
        }
        /// <summary>
        /// 相关搜索替换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatProductsTags(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Works like the tag formatter on the products page, but each link opens in a new
            // window.
            string[] str1 = str.Replace(";", ",").Split(',');
            for (int i = 0; i < str1.Length; i++)
            {
                if (str1[i].Trim() != "")
                    sb.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + HttpUtility.HtmlAttributeEncode(GetFormatURL(str1[i])) + "-products/\" title=\"" + HttpUtility.HtmlEncode(str1[i]) + "\">" + HttpUtility.HtmlEncode(str1[i]) + "</a>,");
            }
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";
            sb.Clear();
            return str;
        }
        /// <summary>
        /// 服务图标替换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ReturnServer(string str)
        {
            // "0" maps to empty, "1" to Silver Supplier and "2" to Gold Supplier; any other value
            // is returned unchanged.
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
        public string ReturnProvince(string province, string city)
        {
            string str = string.Empty;
            // Both blank gives empty, province only gives "[p]", and both give "[p,c]". A city
            // with a blank province matches no branch and also gives empty.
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
        /// seo
        /// </summary>
        private void Seo()
        {
            // Underscores from the canonical URL are turned back into spaces for the SEO text.
            SEO("user_tag_leads", q.Replace("_", " "),_page);
        }
    }
}
