/*
 * Renders one product category page. Page_Load first copies the category name, URL name, id and
 * page number from the hosting page, so it must run before the binding steps. It then binds the
 * sub-category repeater and searches the product index by category id. If that finds nothing, it
 * searches by category name and offers one page of five results. If both fail, it swaps the list
 * for an ad block. After a successful search it builds the description, top bar and pager HTML
 * strings. The remaining public methods turn single field values into URLs, tag links, location
 * and supplier labels, and list breaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.UI.WebControls;

namespace EvmeTro.controlfolder.products
{
    public class list : System.Web.UI.UserControl
    {
        #region 控件定义
        protected Repeater SubCategoryList;
        protected Repeater SearchProList;
        protected ct_down_search ct_down_search1;
        protected ct_down_action ct_down_action1;
        #endregion

        #region 参数定义
        /// <summary>
        /// These values are filled by Requests from the hosting page. _pagesize is 20 unless the
        /// name-search fallback sets it to 5.
        /// </summary>
        public string _cataname;
        public string _rulcata;
        public int _cataid;
        public int _page = 1;
        public int _pagesize = 20;
        /// <summary>
        /// This count is capped at 5 for the id search and at 1 for the fallback, so the pagers
        /// never offer more pages than that.
        /// </summary>
        public int _pagecount = 0;
        public int NumberOfMatches = 0;
        #endregion

        #region 变量定义
        /// <summary>
        /// A non-empty errorstr means googleerror ran. Page_Load then keeps the ad versions of
        /// tagdiv, topbardiv and pagediv.
        /// </summary>
        public string errorstr = string.Empty;
        public string tagdiv = string.Empty;
        public string topbardiv = string.Empty;
        public string pagediv = string.Empty;
        /// <summary>
        /// These are the column-break counters for GetUL: _i counts calls, _count holds the
        /// sub-category row count, and _j is the current column boundary.
        /// </summary>
        public int _i = 0;
        public int _count = 0;
        public int _j = 1;
        #endregion

        #region 私有对象
        private TT2011.BLL.B_DirectoryIndustry bd = new TT2011.BLL.B_DirectoryIndustry();
        private TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests must run first, because both bind methods read _cataid, _cataname, _rulcata
            // and _page.
            Requests();
            BindSubCategoryList();
            BindProList();
            if (!string.IsNullOrEmpty(errorstr)) return; // keep the "no results" view of googleerror()
            tagdiv = "<div class=\"tagdes\">Here you can find the latest products in different kinds of <strong>" + _cataname + "</strong>. Browse list to find Companies and Suppliers of <strong>" + _cataname + "</strong>.Select a vendor that products new and   used <strong>" + _cataname + "</strong>.</div>";
            // The "Showing" figure is the page size (20, or 5 after the fallback), not the number
            // of rows actually on the current page.
            topbardiv = @" <dl class=""prolistTopBar""><dt>Showing <em>" + _pagesize + "</em> of about " + NumberOfMatches + " recorders: <em>" + _cataname + "</em></dt><dd>" + GetTopCurrentPage() + "</dd></dl>";
            pagediv = " <div class=\"page\">" + GetCurrentPage() + "</div> ";
        }
        #endregion

        #region 请求参数
        /// <summary>
        /// 请求参数
        /// </summary>
        public void Requests()
        {
            // These values are read by reflection from public fields of the hosting page. If the
            // page type lacks a field of that name, GetField returns null and GetValue throws. The
            // page field "_catarulname" is stored here as _rulcata.
            _cataname = GetParentStr(Page.GetType().GetField("_cataname").GetValue(Page));
            _rulcata = GetParentStr(Page.GetType().GetField("_catarulname").GetValue(Page));
            // A missing value becomes 0, while a non-numeric value makes Convert.ToInt32 throw.
            _cataid = GetParentInt(Page.GetType().GetField("_cataid").GetValue(Page));
            _page = GetParentInt(Page.GetType().GetField("_page").GetValue(Page));
        }
        #endregion

        #region 分类列表，类列表
        /// <summary>
        /// 类列表
        /// </summary>
        private void BindSubCategoryList()
        {
            DataSet ds = bd.browseByCate(_cataid);
            bool flag = false;
            if (ds.Tables.Count > 0)
            {
                SubCategoryList.DataSource = ds.Tables[0];
                SubCategoryList.DataBind();
                // This stores the number of sub-category rows, which GetUL later rounds up to a
                // multiple of four.
                _count = SubCategoryList.Items.Count;
            }
            else
            {
                flag = true;
            }
            // The data set is disposed before the redirect decision, which is why the result is
            // carried in a flag.
            ds.Dispose();
            if (flag)
                pf.go301Url("/error.aspx?meg="+Request.Url);
            
        }
        /// <summary>
        /// 产品列表
        /// </summary>
        public void BindProList()
        {
            try
            {
                KaShang.Net.Models.ProductNumberSearch psearch = new KaShang.Net.Models.ProductNumberSearch();
                psearch.IndexDir = PublicClass.LucenePath + "\\products";
                KaShang.Net.DataSources.FacetsResultDataSource fdsource = psearch.Search(_cataid.ToString(), "China", 3, "iUserID");
                // The hit count becomes the total shown in the top bar.
                int count = fdsource.DocSet.Length;
                //获取总记录数
                NumberOfMatches = count;
                if (count > 0)
                {
                    PagedDataSource pds = new PagedDataSource();
                    pds.DataSource = fdsource;
                    pds.AllowPaging = true;
                    pds.PageSize = _pagesize;
                    // _page is 1-based while the pager index is 0-based, so page 3 maps to index
                    // 2.
                    pds.CurrentPageIndex = _page - 1;
                    SearchProList.DataSource = pds;
                    SearchProList.DataBind();
                    _pagecount = pds.PageCount;
                    // With 250 hits at 20 per page, PageCount is 13 and is cut to 5.
                    _pagecount = _pagecount > 5 ? 5 : _pagecount;
                    // A page number past the cap sends the visitor to the category's first-page
                    // URL. Redirect with true aborts the thread, so the catch below still runs
                    // googleerror before the abort continues.
                    if (_page > _pagecount)
                        Response.Redirect(AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html", true);
                }
                else
                {
                    KaShang.Net.Models.FacetsProductSearch fsearch = new KaShang.Net.Models.FacetsProductSearch();
                    fsearch.IndexDir = PublicClass.LucenePath + "\\products";
                    // As a fallback, the category name is used as free text instead of the id.
                    fdsource = fsearch.Search(_cataname, "", 1, "iUserID");
                    int count1 = fdsource.DocSet.Length;
                    NumberOfMatches = count1;
                    if (count1 > 0)
                    {
                        PagedDataSource pds = new PagedDataSource();
                        pds.DataSource = fdsource;
                        pds.AllowPaging = true;
                        // The chained assignment also changes the field, so the top bar and pager
                        // links use 5 as well.
                        pds.PageSize = _pagesize = 5;
                        pds.CurrentPageIndex = 0;
                        // The fallback always shows the first page, whatever page was requested.
                        _page = 1;
                        SearchProList.DataSource = pds;
                        SearchProList.DataBind();
                        _pagecount = pds.PageCount;
                        _pagecount = _pagecount > 1 ? 1 : _pagecount;
                        if (_page > _pagecount)
                            Response.Redirect(AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html", true);
                    }
                    else
                    {
                        // Neither search found anything, so the ad block replaces the list and
                        // errorstr stops Page_Load from building the normal fragments.
                        googleerror();
                    }
                }

            }
            catch
            {
                // Any exception in either search or binding ends in the same ad view.
                googleerror();
            }
        }
        #endregion

        #region 分页实现
        /// <summary>
        /// 分页实现
        /// </summary>
        public string GetCurrentPage()
        {
            // The pager gets a link pattern with a $page$ placeholder plus the category's plain
            // first-page URL.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/page_no_$page$.html",
                AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html");
        }
        /// <summary>
        /// 分页实现
        /// </summary>
        public string GetTopCurrentPage()
        {
            // The argument order differs from GetCurrentPage: here the page size comes before the
            // page count.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/page_no_$page$.html",
                AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _rulcata + ".html");
        }
        #endregion

        #region 添加列表分页
        /// <summary>
        /// 添加列表分页
        /// </summary>
        public string GetUL()
        {
            string str = string.Empty;
            _i++;
            // The count is rounded up to a multiple of four, for example 10 becomes 12. A count
            // that is already a multiple is unchanged, so repeated calls are stable.
            _count += 4 - (_count % 4 == 0 ? 4 : _count % 4);
            // jg is the number of rows per column across four columns. With a count of 0, jg is 0,
            // _i never equals 0, and no division by zero occurs.
            int jg = _count / 4;
            if (_i == jg * _j)
            {
                // Trace for 10 rows: count 12, jg 3. At call 3 and call 6 the method closes a
                // plain list and advances _j to 2 and then 3. At call 9, 12/3 equals _j+1, so the
                // last list gets class "nobd". Every other call returns "".
                if (_count / jg == _j + 1)
                {
                    str = "</ul><ul class=\"nobd\">";
                }
                else
                {
                    str = "</ul><ul>";
                    _j++;
                }
            }
            return str;
        }
        #endregion

        #region 网站地址转换
        public string GetFormatURL(string str)
        {
            // A null or empty value gives "" instead of calling FormatUrl.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName,string cProGroup)
        {
            // A blank CorWebSite gives a site-hosted product link, for example iUid "7", iId "42"
            // gives /products/u7p42/<name>.html. Otherwise the link points to that host using the
            // product group. A null CorWebSite throws on Trim.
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
            // A blank site gives the company page on this site; otherwise the bare host is used.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            }
            else
            {
                return "http://" + CorWebSite;
            }
        }
        #endregion

        #region 标签格式化
        /// <summary>
        /// 标签格式化
        /// </summary>
        public string getFormatProductsTags(string str)
        {
            StringBuilder s = new StringBuilder();
            // Semicolons are treated as commas, so "a; b,,c" gives the pieces "a", " b", "" and
            // "c".
            string[] str1 = str.Replace(";", ",").Split(',');
            for (int i = 0; i < str1.Length; i++)
            {
                // Blank pieces are skipped. The others are used untrimmed, both for the link and
                // for the HTML-encoded text.
                if (str1[i].Trim() != "")
                {
                    s.Append("<a href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(str1[i]) + "-products/\" title=\"" + System.Web.HttpUtility.HtmlEncode(str1[i]) + "\">" + System.Web.HttpUtility.HtmlEncode(str1[i]) + "</a>,");
                }
            }
            // The trailing comma after the last link is removed; input with no usable tag returns
            // "".
            if (!string.IsNullOrEmpty(s.ToString()))
                str = s.ToString().Substring(0, s.ToString().Length - 1);
            else
                str = "";

            s.Clear();
            return str;

        }
        /// <summary>
        /// 显示省份[海外显示国家]
        /// </summary>
        public string ReturnProvince(string province, string city)
        {
            string result = string.Empty;
            // A city without a province matches no branch and also gives an empty string.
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
        /// 显示服务等级
        /// </summary>
        public string ReturnServer(string str)
        {
            // "0" gives no badge, and "1" and "2" give the silver and gold badges. Any other value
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
        #endregion

        #region 获取请求传递的值
        public string GetParentStr(object str)
        {
            // object.Equals with null is true only for a null reference, so DBNull or an empty
            // string still passes through ToString.
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }

        public int GetParentInt(object str)
        {
            if (object.Equals(str, null))
                return 0;
            else
                return Convert.ToInt32(str);
        }
        #endregion

        #region 标签格式化
        /// <summary>
        /// 图片名称格式化
        /// </summary>
        public string FormatPic(string pic)
        {
            // An empty name gives the literal "123". Otherwise the last path segment is taken and
            // every ".jpg" in it is removed, for example "/img/a/b.jpg" gives "b". A null name
            // throws.
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
        #endregion

        #region google ad
        public void googleerror()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<div id=\"ErrorBox\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            s.Append("<tr height=\"90\"><td colspan=\"2\" class=\"searchad\">Sorry, We can't find your product information, we recommend you can choose the following Google ad.</td></tr>");
            s.Append("<tr><td><script type=\"text/javascript\"><!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 336x280,  10-5-9 */google_ad_slot = \"AD_SLOT_1\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            s.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td><td>");
            s.Append("<script type=\"text/javascript\"><!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 336x280,  10-5-9 */google_ad_slot = \"AD_SLOT_1\";google_ad_width = 336;google_ad_height = 280;//--></script>");
            s.Append("<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></td></tr><tr><td colspan=\"2\"><script type=\"text/javascript\">");
            s.Append("<!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 728x15,  10-5-9 */google_ad_slot = \"AD_SLOT_2\";google_ad_width = 728;google_ad_height = 15;//--></script><script type=\"text/javascript\" src=\" http://pagead2.googlesyndication.com/pagead/show_ads.js \">");
            s.Append("</script></td></tr></table></div><div class=\"clear\"></div><div class=\"clear\"></div>");

            // Setting errorstr makes Page_Load return before it can overwrite the three fragments
            // set below.
            errorstr = s.ToString();
            tagdiv = "<div class=\"box\"><script type=\"text/javascript\"><!--google_ad_client = \"pub-XXXXXXXXXXXXXXXX\";/* 728x90, Create on 10-12-27 */google_ad_slot = \"AD_SLOT_3\";google_ad_width = 728;google_ad_height = 90;//--></script><script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js \"></script></div><br />";
            topbardiv = "<br />";
            pagediv = "";
            s.Clear();
        }
        #endregion
    }
}
