/*
 * Renders a paged list of sell offers for the category held by its hosting page. Page_Load copies
 * the category values from the page by reflection, then calls BindOfferList. BindOfferList
 * searches the offer index by category id and, when that finds nothing, by category name, then
 * binds the hits to the SearchOfferList repeater. If both searches are empty or anything throws,
 * googleerror fills the markup fields with an ad-based no-results view. Only while errorstr stays
 * empty does Page_Load build the tag, top-bar and pager strings from the counts BindOfferList
 * left. The other public methods format single record values such as URLs, tags, badges and
 * locations.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace EvmeTro.controlfolder.selloffers
{
    public class list_view : System.Web.UI.UserControl
    {
        public string _cataname = ""; //类别Name
        public string _rulcata = "";
        /// <summary>
        /// tagdiv, topbardiv and pagediv hold raw HTML. googleerror overwrites them, and Page_Load
        /// rebuilds them only after a successful search.
        /// </summary>
        public string tagdiv = string.Empty;
        public string topbardiv = string.Empty;
        public string pagediv = string.Empty;
        TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        public int _cataid; //类别id
        /// <summary>
        /// errorstr stays null until googleerror sets it; Page_Load checks it to skip the normal
        /// markup.
        /// </summary>
        public string errorstr;

        /// <summary>
        /// _page is 1-based and is replaced by the host page's value in Requests.
        /// </summary>
        public int _page = 1;//当前页
        public int _pagesize = 20;//每一页的记录数
        /// <summary>
        /// _pagecount is capped at 5 after the id search and at 1 after the name search.
        /// </summary>
        public int _pagecount = 0;//总页数
        /// <summary>
        /// Counts every hit of the search that was bound, not only the ones on the current page.
        /// </summary>
        public int NumberOfMatches = 0; //总记录数

        protected System.Web.UI.WebControls.Repeater SearchOfferList;
        protected ct_down_search ct_down_search1;
        protected ct_down_action ct_down_action1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Order matters: the search needs the values Requests copies, and the markup needs
            // NumberOfMatches and _pagecount from BindOfferList.
            Requests();
            BindOfferList();
            if (!string.IsNullOrEmpty(errorstr)) return; // keep the "no results" view of googleerror()
            tagdiv = "<div class=\"tagdes\">Here you can find the latest products in different kinds of <strong>" + this._cataname + "</strong>. Browse list to find Companies and Suppliers of <strong>" + this._cataname + "</strong>.Select a vendor that products new and   used <strong>" + this._cataname + "</strong>.</div>";

            // Shows _pagesize rather than the number of items on this page; after the name search
            // _pagesize has become 5.
            topbardiv = " <dl class=\"prolistTopBar\"><dt>Showing <em>" + _pagesize + "</em> of about " + NumberOfMatches + " recorders: <em>" + this._cataname + "</em></dt><dd>" + GetTopCurrentPage() + "</dd></dl>";
            pagediv = " <div class=\"page\">" + GetCurrentPage() + "</div> ";
        }

        /// <summary>
        ///从页面中取值
        /// </summary>
        public void Requests()
        {
            // Each value is read by reflection from a public field of the hosting page. The page
            // type must declare _cataname, _catarulname, _cataid and _page as public fields;
            // otherwise GetField returns null and the GetValue call throws.
            _cataname = GetParentStr(this.Page.GetType().GetField("_cataname").GetValue(this.Page)); //类别
            _rulcata = GetParentStr(this.Page.GetType().GetField("_catarulname").GetValue(this.Page));
            _cataid = GetParentInt(this.Page.GetType().GetField("_cataid").GetValue(this.Page)); //父类ID
            _page = GetParentInt(this.Page.GetType().GetField("_page").GetValue(this.Page)); //当前页
        }
        /// <summary>
        /// 取得查询到的记录
        /// </summary>
        public void BindOfferList()
        {
            try
            {
                KaShang.Net.Models.OfferNumberSearch searchModel = new KaShang.Net.Models.OfferNumberSearch();
                // Both searches use the same OfferSubject folder under the configured index root.
                searchModel.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";

                KaShang.Net.DataSources.FacetsResultDataSource results = searchModel.Search(_cataid.ToString(), "China", 2, "iUserID");
                int count = results.DocSet.Length;
                NumberOfMatches = count;

                if (count > 0)
                {

                    //分页.
                    System.Web.UI.WebControls.PagedDataSource dataSource = new System.Web.UI.WebControls.PagedDataSource();

                    dataSource.DataSource = results;
                    dataSource.AllowPaging = true;
                    dataSource.PageSize = _pagesize;

                    // PagedDataSource counts pages from 0, so page 1 maps to index 0.
                    dataSource.CurrentPageIndex = _page - 1;
                    SearchOfferList.DataSource = dataSource;
                    SearchOfferList.DataBind();
                    _pagecount = dataSource.PageCount;
                    // Only five pages are ever offered. For example, 130 hits at 20 per page give
                    // 7 pages, which is capped to 5.
                    _pagecount = _pagecount > 5 ? 5 : _pagecount;

                    // A page number past the cap, such as 6, redirects to the category's
                    // first-page URL. Passing true ends the response by raising
                    // ThreadAbortException, which the catch filter below lets through.
                    if (_page > _pagecount)
                        Response.Redirect(AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/" + this._rulcata + ".html", true);
                }
                else
                {
                    // Runs only when the id search finds nothing: it searches by category name and
                    // shows one page of at most five hits.
                    KaShang.Net.Models.FacetsOfferSearch searchModel1 = new KaShang.Net.Models.FacetsOfferSearch();
                    searchModel1.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";
                    results = searchModel1.Search(_cataname, "", 1, "iUserID");
                   
                    count = results.DocSet.Length;
                    NumberOfMatches = count;
                    if (count > 0)
                    {
                        //分页.
                        System.Web.UI.WebControls.PagedDataSource dataSource = new System.Web.UI.WebControls.PagedDataSource();

                        dataSource.DataSource = results;
                        dataSource.AllowPaging = true;
                        // The chained assignment also sets _pagesize to 5, which the top bar and
                        // both pagers read later.
                        dataSource.PageSize = _pagesize = 5;

                        dataSource.CurrentPageIndex = 0;
                        // The requested page number is replaced by 1 so the pager marks the first
                        // page.
                        _page = 1;
                        SearchOfferList.DataSource = dataSource;
                        SearchOfferList.DataBind();
                        _pagecount = dataSource.PageCount;
                        _pagecount = _pagecount > 1 ? 1 : _pagecount;

                        if (_page > _pagecount)
                            Response.Redirect(AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/" + this._rulcata + ".html", true);
                    }
                    else
                    {
                        this.googleerror();
                    }
                }
            }
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                TT2011.Error.OutError.WriteErrorLog(ex, "", "", "");
                this.googleerror();
            }
        }

        public string GetCurrentPage()
        {
            // The first URL carries a $page$ token for numbered pages and the second is the
            // category's first page. Here page count comes before page size, the reverse of
            // GetTopCurrentPage.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/page_no_$page$.html", AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/" + this._rulcata + ".html");
        }

        public string GetTopCurrentPage()
        {
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/page_no_$page$.html", AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/" + this._rulcata + ".html");
        }

        /// <summary>
        /// Builds the no-results view. errorstr gets a message with three ad slots and tagdiv gets
        /// one more ad slot. topbardiv becomes a line break and pagediv is emptied, so no pager
        /// shows.
        /// </summary>
        public void googleerror()
        {
            StringBuilder strHTML = new StringBuilder();
            strHTML.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            strHTML.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
            strHTML.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 336x280,  10-5-9 */google_ad_slot = \"XXXXXXXXXX\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            strHTML.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
            strHTML.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 336x280,  10-5-9 */google_ad_slot = \"XXXXXXXXXX\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            strHTML.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
            strHTML.Append("<!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 728x15,  10-5-9 */google_ad_slot = \"XXXXXXXXXX\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
            strHTML.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");
            errorstr = strHTML.ToString();
            tagdiv = "<div class=\"box\"><script type=\"text/javascript\"><!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 728x90, Create on 10-12-27 */google_ad_slot = \"XXXXXXXXXX\";google_ad_width = 728;google_ad_height = 90;//--></script><script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></div><br />";
            topbardiv = "<br />";
            pagediv = string.Empty;
            strHTML.Clear();
        }
        /// <summary>
        /// 格式化产品
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetFormatURL(string str)
        {
            // Null or empty input returns an empty string without calling the formatter.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }

        public string ReturnServer(string str)
        {
            // Maps a supplier level code to a badge: "0" gives nothing, "1" Silver and "2" Gold.
            // Any other value is returned unchanged.
            switch (str)
            {
                case "0":
                    str = string.Empty; break;
                case "1":
                    str = "<div class=\"sm\">Silver Supplier</div>"; break;
                case "2":
                    str = "<div class=\"gm\">Gold Supplier</div>"; break;
            }
            return str;
        }
        /// <summary>
        /// 返回 一级域名URL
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

        public string getFormatProductsTags(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Semicolons and commas both separate tags. For example, "a; b,,c" becomes "a", " b",
            // "" and "c", and the empty piece is skipped.
            var nStr = str.Replace(";", ",").Split(',');

            for (int i = 0; i < nStr.Length; i++)
            {
                if (nStr[i].Trim() != "")
                    sb.Append("<a href=\"" + AppConfig.HttpWebSite + "/" + HttpUtility.HtmlAttributeEncode(GetFormatURL(nStr[i])) + "-products/\" title=\"" + HttpUtility.HtmlAttributeEncode(nStr[i]) + "\">" + HttpUtility.HtmlEncode(nStr[i]) + "</a>,");
            }
            // Removes the comma after the last link; with no links the result is empty.
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";

            sb.Clear();
            return str;
        }

        /// <summary>
        /// 拼接字符串
        /// </summary>
        /// <param name="province">省</param>
        /// <param name="city">市</param>
        /// <returns></returns>
        public string ReturnProvince(string province, string city)
        {
            string strVal = string.Empty;
            // A province alone gives "[province]" and both give "[province,city]". A city without
            // a province matches no branch and returns empty.
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                strVal = string.Empty;
            }
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                strVal = "[" + province + "]";
            }
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
            {
                strVal = "[" + province + "," + city + "]";
            }
            return strVal;
        }
        public string GetParentStr(object str)
        {
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }
        public int GetParentInt(object str)
        {
            // Null becomes 0; a value Convert.ToInt32 cannot parse throws.
            if (object.Equals(str, null))
                return 0;
            else
                return Convert.ToInt32(str);
        }

        public string FormatPic(string pic)
        {
            // Keeps the file name after the last '/' with ".jpg" removed, so "img/ab/x1.jpg" gives
            // "x1". A path with no '/' is used whole, and "" gives "123".
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
    }
}
