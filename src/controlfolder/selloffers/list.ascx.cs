/*
 * Fills a category's sell-offer page, placed inside a host page that must expose public fields
 * _cataname, _catarulname, _cataid and _page; they are read by reflection. Page_Load lists the
 * category's subcategories, then searches offers by category id and, if that finds nothing, by
 * category name. When both searches fail or throw, googleerror fills ad HTML instead. Otherwise
 * Page_Load builds the intro text, top bar and pager HTML fields, which depend on the paging
 * values BindOfferList leaves behind. GetUL keeps a running counter over repeated calls to split
 * the subcategory list into columns of <ul> elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.WebBaseLib;
using TT2011.Error;
using System.Data;
using KaShang.Net.DataSources;
using KaShang.Net.Models;
using System.Text;

namespace EvmeTro.controlfolder.selloffers
{
    public partial class list : System.Web.UI.UserControl
    { 
        /// <summary>
        /// HTML fragments the markup writes out; googleerror replaces all four when there are no
        /// results.
        /// </summary>
        public string errorstr = string.Empty;
        public string tagdiv = string.Empty;
        public string topbardiv = string.Empty;
        public string pagediv = string.Empty;
        

        /// <summary>
        /// Number of GetUL calls so far.
        /// </summary>
        public int _i = 0;
        /// <summary>
        /// Number of subcategory items, set by BindSubCategoryList; GetUL's first call rounds it up
        /// to a multiple of 4.
        /// </summary>
        public int _count = 0;
        /// <summary>
        /// Column GetUL is currently filling, starting at 1.
        /// </summary>
        public int _j = 1;

        B_DirectoryIndustry bd = new B_DirectoryIndustry();
        PubFormatter pf = new PubFormatter();
        public int _page = 1;
        public int _pagesize = 20;
        public int _pagecount = 0;
        /// <summary>
        /// Hit count from whichever search last ran; it appears in the top bar.
        /// </summary>
        public int NumberOfMatches = 0;

        public string _cataname = "";
        public string _rulcata = "";
        public int _cataid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            // Binds the subcategories first; a host page without the category's data is redirected
            // to the error page here.
            BindSubCategoryList();

            BindOfferList();
            if (!string.IsNullOrEmpty(errorstr)) return; // keep the "no results" view of googleerror()

            // Built only after BindOfferList, since the fallback search changes _pagesize and
            // _pagecount.
            this.tagdiv = "<div class=\"tagdes\">Here you can find the latest products in different kinds of <strong>" + _cataname + "</strong>. Browse list to find Companies and Suppliers of <strong>" + _cataname + "</strong>.Select a vendor that products new and   used <strong>" + _cataname + "</strong>.</div>";
            // Shows _pagesize, which is 20 or 5, not the number of offers actually on the page.
            this.topbardiv = "" +
                         " <dl class=\"prolistTopBar\"><dt>Showing <em>" + _pagesize + "</em> of about " + NumberOfMatches + " recorders: <em>" + _cataname + "</em></dt><dd>" + GetTopCurrentPage() + "</dd></dl>";
            this.pagediv =
                         " <div class=\"page\">" + GetCurrentPage() + "</div> ";
        }
        public void Requests()
        {
            // GetField with default binding finds only public fields. If the host page lacks one
            // of these names, GetField returns null and the GetValue call throws.
            _cataname = GetParentStr(this.Page.GetType().GetField("_cataname").GetValue(this.Page));
            _rulcata = GetParentStr(this.Page.GetType().GetField("_catarulname").GetValue(this.Page));
            _cataid = GetParentInt(this.Page.GetType().GetField("_cataid").GetValue(this.Page));
            _page = GetParentInt(this.Page.GetType().GetField("_page").GetValue(this.Page));
        }

         /// <summary>
        /// 查询相关分类
        /// </summary>
        void BindSubCategoryList()
        {
            // Reading Tables[0] assumes the lookup returns at least one table; a table with no
            // rows still binds, leaving _count at 0.
            DataSet dsDir = bd.browseByCate(_cataid);

            bool b = false;

            if (dsDir.Tables.Count > 0)
            {
                SubCategoryList.DataSource = dsDir.Tables[0];
                SubCategoryList.DataBind();

                // GetUL uses this count to size its columns.
                _count = SubCategoryList.Items.Count;

            }
            else
            {
                b = true;
            }

            // The DataSet is released before the possible redirect.
            dsDir.Dispose();
            if (b) pf.go301Url("/error.aspx?meg=" + Request.Url);
        }

        /// <summary>
        /// 查询相关供求
        /// </summary>
        public void BindOfferList()
        {
            try
            {
                OfferNumberSearch fa = new OfferNumberSearch();
                fa.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";
                // Searches the offer index by category id; the hit count comes from the length of
                // the result's document set.
                FacetsResultDataSource fds = fa.Search(_cataid.ToString(), "China", 2, "iUserID");
                int sum = fds.DocSet.Length;
                NumberOfMatches = sum;
                if (sum > 0)
                {
                    PagedDataSource pd = new PagedDataSource();
                    pd.DataSource = fds;
                    pd.AllowPaging = true;
                    // Shows 20 offers per page; the 1-based _page becomes a 0-based page index.
                    pd.PageSize = _pagesize;
                    pd.CurrentPageIndex = _page - 1;
                    SearchOfferList.DataSource = pd;
                    SearchOfferList.DataBind();
                    _pagecount = pd.PageCount;
                    // Caps the pager at 5 pages; for example, 300 hits give 15 pages, capped to 5.
                    _pagecount = _pagecount > 5 ? 5 : _pagecount;

                    // A requested page past the cap, such as page 7 above, is redirected to the
                    // category's first page.
                    if (_page > _pagecount)
                    {
                        Response.Redirect(AppConfig.HttpWebSite+"/selloffer_dir/" + _cataid + "/" + _rulcata + ".html", true);
                    }
                }
                else
                {


                    FacetsOfferSearch fs = new FacetsOfferSearch();
                    fs.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";
                    // Fallback when no offer matches by id: searches by category name instead.
                    fds = fs.Search(_cataname, "", 1, "iUserID");
                    int count = fds.DocSet.Length;
                    NumberOfMatches = count;
                    if (count > 0)
                    {
                        PagedDataSource pd = new PagedDataSource();
                        pd.DataSource = fds;
                        pd.AllowPaging = true;
                        // The fallback shows only the first 5 hits on a single page, so _pagesize,
                        // _page and _pagecount are forced to match and the pager shows just one
                        // page.
                        pd.PageSize = _pagesize = 5;
                        pd.CurrentPageIndex = 0; _page = 1;
                        SearchOfferList.DataSource = pd;
                        SearchOfferList.DataBind();
                        _pagecount = pd.PageCount;
                        _pagecount = _pagecount > 1 ? 1 : _pagecount;

                        if (_page > _pagecount)
                        {
                            Response.Redirect(AppConfig.HttpWebSite+"/selloffer_dir/" + _cataid + "/" + _rulcata + ".html", true);
                        }
                    }
                    else
                        googleerror();
                }
            }
            catch
            {
                // Any failure in either search also shows the ad block.
                googleerror();    
            }
        }

        /// <summary>
        /// 下分页
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Uses the _pagecount left by BindOfferList, so it must be called after it; "$page$"
            // is replaced per page number, and page 1 links to the category's base URL.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite+"/selloffer_dir/" + _cataid + "/page_no_$page$.html", AppConfig.HttpWebSite+"/selloffer_dir/" + _cataid + "/" + _rulcata + ".html");
        }

        /// <summary>
        /// 上分页
        /// </summary>
        /// <returns></returns>
        public string GetTopCurrentPage()
        {
            // Same URLs as GetCurrentPage; note that this formatter takes page size before page
            // count.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite+"/selloffer_dir/" + _cataid + "/page_no_$page$.html", AppConfig.HttpWebSite+"/selloffer_dir/" + _cataid + "/" + _rulcata + ".html");
        }

        /// <summary>
        /// Each call counts one subcategory item and returns column-break markup when a column is
        /// full. The first call rounds _count up to a multiple of 4, so there are 4 columns of
        /// _count/4 items each, and later calls add 0. Example with 10 items: _count becomes 12 and
        /// each column holds 3. Calls 3 and 6 return "&lt;/ul&gt;&lt;ul&gt;" and advance _j. At
        /// call 9, 12/3 equals _j+1, so it returns the "nobd" opening for the last column, which
        /// gets item 10.
        /// </summary>
        public string GetUL()
        {
            string ul = string.Empty;
            _i++;
            _count += 4 - (_count % 4 == 0 ? 4 : _count % 4);
            int count = _count / 4;

            // With _count at 0, count is 0 and _i is at least 1, so this never matches and the
            // division below is never reached with a zero divisor.
            if (_i == count * _j)
            {
                if (_count / count == _j + 1)
                {
                    ul = "</ul><ul class=\"nobd\">";
                }
                else
                {
                    ul = "</ul><ul>";
                    _j++;
                }
            }

            return ul;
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
        /// <summary>
        /// 返回TT或WBS公司URL
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iUid"></param>
        /// <returns></returns>
        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            // A blank company site gives the on-site company page; otherwise it returns the
            // company's own host over http. CorWebSite must not be null.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite+"/companies/u" + iUid;
            }
            else
            {
                return "http://" + CorWebSite;
            }
        }
        /// <summary>
        /// Splits on commas and semicolons and links each non-blank tag to its products page,
        /// HTML-encoded, joined by commas with the trailing comma removed.
        /// </summary>
        public string getFormatProductsTags(string str)
        {
            StringBuilder builder = new StringBuilder();
            string[] st = str.Replace(";", ",").Split(new char[] { ',' });

            for (int i = 0; i < st.Length; i++)
            {
                if (st[i].Trim() != "")
                    builder.Append("<a href=\""+AppConfig.HttpWebSite+"/" + GetFormatURL(st[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(st[i]) + "\">" + HttpUtility.HtmlEncode(st[i]) + "</a>,");
            }

            if (!string.IsNullOrEmpty(builder.ToString()))
                str = builder.ToString().Substring(0, builder.ToString().Length - 1);
            else
                str = "";

            builder.Clear();
            return str;
        }

        /// <summary>
        /// Gives "[province,city]", "[province]" or ""; a city with a blank province matches no
        /// branch and returns "".
        /// </summary>
        public string ReturnProvince(string province, string city)
        {
            string str = string.Empty;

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
        /// Values other than "0", "1" or "2" fall through the switch and are returned unchanged.
        /// </summary>
        public string ReturnServer(string str)
        {
            switch (str)
            {
                case "0": str = string.Empty; break;
                case "1": str = "<div class=\"sm\">Silver Supplier</div>"; break;
                case "2": str = "<div class=\"gm\">Gold Supplier</div>"; break;
            }

            return str;
        }

        /// <summary>
        /// 检查父页面是否传入变量(字符串类型)
        /// </summary>
        /// <param name="str">父页面参数的值</param>
        /// <returns></returns>
        public string GetParentStr(object str)
        {
            // Maps a missing host value to "", so later string building never sees null.
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }

        /// <summary>
        /// 检查父页面是否传入变量(整数类型)
        /// </summary>
        /// <param name="str">父页面参数的值</param>
        /// <returns></returns>
        public int GetParentInt(object str)
        {
            // Maps a missing host value to 0; a value that cannot be converted to an integer makes
            // Convert.ToInt32 throw.
            if (object.Equals(str, null))
                return 0;
            else
                return Convert.ToInt32(str);
        }

        /// <summary>
        /// An empty path gives "123"; otherwise it returns the last path segment with ".jpg"
        /// removed. A null value throws.
        /// </summary>
        public string FormatPic(string pic)
        {
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }

        /// <summary>
        /// Builds the ad block shown when no offers are found. It also replaces the intro, top bar
        /// and pager fields with an ad box, a line break and nothing. Page_Load sees the non-empty
        /// errorstr and returns before overwriting them.
        /// </summary>
        public void googleerror()
        {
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

            // The local builder has the same name as the field, so the field is set through
            // this.errorstr.
            this.errorstr = errorstr.ToString();
            tagdiv = "<div class=\"box\"><script type=\"text/javascript\"><!--google_ad_client = \"pub-0000000000000000\";/* 728x90, Create on 10-12-27 */google_ad_slot = \"0000000000\";google_ad_width = 728;google_ad_height = 90;//--></script><script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></div><br />";
            topbardiv = "<br />";
            pagediv = string.Empty;
            errorstr.Clear();
        }
    }
}
