/*
 * Renders one page of products for a category taken from the hosting page. Requests reads the
 * category name, URL name, id and page number from the page's public fields by reflection.
 * BindProList first searches the product index by category id, paging 20 per page with at most 5
 * pages. If that finds nothing, it searches by category name and shows only the first 5 hits. When
 * both searches come up empty, or anything throws, googleerror fills errorstr and replaces the
 * header strings with ad markup, and Page_Load returns early so that content is kept. The
 * remaining public methods turn row values into URLs, tag links, region and supplier labels.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using TT2011.Model;
using TT2011.BLL;
using System.Text;
using KaShang.Net.Models;
using KaShang.Net.DataSources;

using TT2011.WebBaseLib;
namespace EvmeTro.controlfolder.products
{
    public class list_view : System.Web.UI.UserControl
    {
        /// <summary>
        /// Intro text about the category; googleerror replaces it with an ad block.
        /// </summary>
        public string tagdiv = string.Empty;
        public string topbardiv = string.Empty;
        public string pagediv = string.Empty;
        PubFormatter pf = new PubFormatter();
        /// <summary>
        /// One-based page number; Requests overwrites it from the hosting page.
        /// </summary>
        public int _page = 1;
        /// <summary>
        /// Rows per page: 20 normally, set to 5 by the name-search fallback.
        /// </summary>
        public int _pagesize = 20;
        /// <summary>
        /// Page count after capping: at most 5 for the id search and at most 1 for the name search.
        /// </summary>
        public int _pagecount = 0;

        public string _cataname;
        public string _rulcata;
        /// <summary>
        /// Total hit count shown in the top bar.
        /// </summary>
        public int NumberOfMatches = 0;
        /// <summary>
        /// Set only by googleerror; Page_Load treats a non-empty value as the no-results signal.
        /// </summary>
        public string errorstr;
        public int _cataid;

        protected Repeater SearchProList;
        protected ct_down_search ct_down_search1;
        protected ct_down_action ct_down_action1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            BindProList();
            if (!string.IsNullOrEmpty(errorstr)) return; // keep the "no results" view of googleerror()
            tagdiv = "<div class=\"tagdes\">Here you can find the latest products in different kinds of <strong>" + _cataname + "</strong>. Browse list to find Companies and Suppliers of <strong>" + _cataname + "</strong>.Select a vendor that products new and   used <strong>" + _cataname + "</strong>.</div>";
            // Shows the page size and the total hit count, e.g. "Showing 20 of about 137
            // recorders: Lamps".
            topbardiv = " <dl class=\"prolistTopBar\"><dt>Showing <em>" + _pagesize + "</em> of about " + NumberOfMatches + " recorders: <em>" + _cataname + "</em></dt><dd>" + GetTopCurrentPage() + "</dd></dl>";
            pagediv = " <div class=\"page\">" + GetCurrentPage() + "</div> ";
        }
        #region 获取父页面请求值
        /// <summary>
        /// 获取父页面请求值
        /// </summary>
        public void Requests()
        {
            // The hosting page must declare public fields _cataname, _catarulname, _cataid and
            // _page, because each one is read by name through reflection.
            _cataname = GetParentStr(Page.GetType().GetField("_cataname").GetValue(Page));
            _rulcata = GetParentStr(Page.GetType().GetField("_catarulname").GetValue(Page));
            _cataid = GetParentInt(Page.GetType().GetField("_cataid").GetValue(Page));
            // The page value goes through GetParentInt, so null becomes 0.
            _page = GetParentInt(Page.GetType().GetField("_page").GetValue(Page));
        }
        #endregion
        public void BindProList()
        {
            try
            {
                ProductNumberSearch MySearch = new ProductNumberSearch();
                MySearch.IndexDir = PublicClass.LucenePath + @"\products";
                // The first search is keyed on the category id as text; its other arguments are
                // fixed.
                FacetsResultDataSource data = MySearch.Search(_cataid.ToString(), "China", 3, "iUserID");

                // The total is the length of the returned document set.
                int total = data.DocSet.Length;
                NumberOfMatches = total;

                if (total > 0)
                {
                    PagedDataSource pds = new PagedDataSource();
                    pds.DataSource = data;
                    pds.AllowPaging = true;
                    pds.PageSize = _pagesize;
                    // CurrentPageIndex is zero-based, so page 3 maps to index 2.
                    pds.CurrentPageIndex = _page - 1;
                    SearchProList.DataSource = pds;
                    SearchProList.DataBind();
                    _pagecount = pds.PageCount;
                    // Caps the page count at 5; e.g. 137 hits at 20 per page give 7 pages, which
                    // is reduced to 5.
                    _pagecount = _pagecount > 5 ? 5 : _pagecount;
                    // Asking for a page past the cap redirects to the category's first-page URL
                    // and ends the response.
                    if (_page > _pagecount)
                    {
                        Response.Redirect(AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html", true);
                    }
                }
                else
                {
                    // Fallback search on the category name, with an empty second argument.
                    FacetsProductSearch MySearch2 = new FacetsProductSearch();
                    MySearch2.IndexDir = PublicClass.LucenePath + @"\products";
                    data = MySearch2.Search(_cataname, "", 1, "iUserID");
                    int total2 = data.DocSet.Length;
                    NumberOfMatches = total2;
                    if (total2 > 0)
                    {
                        PagedDataSource pds = new PagedDataSource();
                        pds.DataSource = data;
                        pds.AllowPaging = true;
                        // Sets both the paged source and the _pagesize field to 5, so the top bar
                        // reports 5.
                        pds.PageSize = _pagesize = 5;
                        pds.CurrentPageIndex = 0;
                        // The fallback always shows the first page, whatever page was requested.
                        _page = 1;
                        SearchProList.DataSource = pds;
                        SearchProList.DataBind();
                        _pagecount = pds.PageCount;
                        // Caps the page count at 1, so the pagers offer a single page.
                        _pagecount = _pagecount > 1 ? 1 : _pagecount;

                        if (_page > _pagecount)
                        {
                            Response.Redirect(AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html", true);
                        }
                    }
                    else
                        googleerror();
                }
            }
            catch
            {
                // Any exception during search or binding shows the same ad fallback as an empty
                // result.
                googleerror();
            }
        }
        /// <summary>
        /// 返回上方分页状态
        /// </summary>
        /// <returns></returns>
        public string GetTopCurrentPage()
        {
            // Top pager: gets a URL pattern in which $page$ stands for the page number, plus a
            // separate first-page URL.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/page_no_$page$.html", AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html");
        }
        /// <summary>
        /// 返回下方分页状态
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Bottom pager; this call passes page count before page size, which is the reverse of
            // the top pager's order.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/page_no_$page$.html", AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html");
        }
        /// <summary>
        /// 返回URL格式化
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetFormatURL(string str)
        {
            // Null or empty input gives "" instead of calling FormatUrl.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }
        /// <summary>
        /// 返回公司Url
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iUid"></param>
        /// <returns></returns>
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
        /// <summary>
        /// 返回产品URL
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iId"></param>
        /// <param name="iUid"></param>
        /// <param name="cProName"></param>
        /// <param name="cProGroup"></param>
        /// <returns></returns>
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // Internal links use user id, product id and formatted product name, e.g.
            // ".../products/u42p7/name.html"; external links use the formatted product group and
            // the product id instead.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/products/u" + iUid + "p" + iId + "/" + GetFormatURL(cProName) + ".html";
            }
            else
            {
                return "http://" + CorWebSite + "/" + GetFormatURL(cProGroup) + "/" + iId + ".html";
            }
        }
        /// <summary>
        /// 关键词添加SEO
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatProductsTags(string str)
        {
            // Splits on semicolons or commas. Each non-blank term becomes an HTML-encoded link to
            // "/term-products/", and the links are joined with commas; e.g. "a; ;b" gives two
            // links.
            StringBuilder sb = new StringBuilder();
            string[] strlist = str.Replace(";", ",").Split(',');
            for (int i = 0; i < strlist.Length; i++)
            {
                if (strlist[i].Trim() != "")
                    sb.Append("<a href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(strlist[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(strlist[i]) + "\">" + HttpUtility.HtmlEncode(strlist[i]) + "</a>,");
            }
            // Drops the trailing comma; input with no usable terms gives "".
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";
            sb.Clear();
            return str;
        }
        /// <summary>
        /// 格式话地区
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public string ReturnProvince(string province, string city)
        {
            string strDQ = string.Empty;
            // Both parts blank give ""; province only gives "[P]"; both give "[P,C]". City without
            // province matches no branch and also gives "".
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                strDQ = string.Empty;
            }
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                strDQ = "[" + province + "]";
            }
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
            {
                strDQ = "[" + province + "," + city + "]";
            }
            return strDQ;
        }

        /// <summary>
        /// 供标Logo标签
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ReturnServer(string str)
        {
            // "0" gives empty text, "1" gives the silver badge and "2" the gold badge; any other
            // value is returned unchanged.
            switch (str)
            {
                case "0":
                    str = string.Empty;
                    break;
                case "1":
                    str = @"<div class=""sm"">Silver Supplier</div>";
                    break;
                case "2":
                    str = @"<div class=""gm"">Gold Supplier</div>";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 获取父页面变量(string)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetParentStr(object str)
        {
            if (Equals(str, null))
                return "";
            else
                return str.ToString();
        }
        /// <summary>
        /// 获取父级页面变量(int)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int GetParentInt(object str)
        {
            // Null becomes 0; any other value goes through Convert.ToInt32, which throws on
            // non-numeric strings.
            if (Equals(str, null))
                return 0;
            else
                return Convert.ToInt32(str);
        }
        /// <summary>
        /// 处理图片路径格式
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        public string FormatPic(string pic)
        {
            // An empty path gives "123"; otherwise it returns the last path segment with ".jpg"
            // removed, e.g. "/img/p/abc.jpg" gives "abc".
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
        /// <summary>
        /// 显示Google广告
        /// </summary>
        public void googleerror()
        {
            // Builds the no-results message plus ad script blocks into errorstr. It also replaces
            // tagdiv with another ad block, reduces topbardiv to a line break and clears pagediv.
            StringBuilder stb = new StringBuilder();
            stb.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            stb.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
            stb.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            stb.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
            stb.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 336x280,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            stb.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
            stb.Append("<!--google_ad_client = \"pub-0000000000000000\";/* 728x15,  10-5-9 */google_ad_slot = \"0000000000\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
            stb.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");
            errorstr = stb.ToString();
            tagdiv = @"<div class=""box""><script type=""text/javascript""><!--google_ad_client = ""pub-0000000000000000"";/* 728x90, Create on 10-12-27 */google_ad_slot = ""0000000000"";google_ad_width = 728;google_ad_height = 90;//--></script><script type=""text/javascript"" src=""http://pagead2.googlesyndication.com/pagead/show_ads.js ""></script></div><br />";
            topbardiv = "<br />";
            pagediv = string.Empty;
            stb.Clear();
        }
    }
}
