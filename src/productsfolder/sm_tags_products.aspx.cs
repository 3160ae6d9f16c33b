/*
 * Renders a tag page for products matching a keyword from the URL: a top-ranked list on page 1,
 * paged product hits from a Lucene index, four offer hits and related tag links. Requests
 * normalises the "key" and "page" values and redirects to the lower-case "{key}-products/" URL
 * when the page is 0 or 1, the term is longer than 50 characters or it has upper-case letters.
 * Both search binders share the PagedDataSource pd and the field ds1, so the offer binding reuses
 * them after the product binding is done. When the product search finds nothing or throws,
 * googleerror fills errorstr with fallback ad markup. The pager methods use _pagecount, which
 * BindProductList sets and caps at five.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.WebBaseLib;
using TT2011.BLL;
using KaShang.Net.Models;
using KaShang.Net.DataSources;
using System.Text;

namespace EvmeTro.productsfolder
{
    public class sm_tags_products : TT2011.BLL.PageSeo
    {
        /// <summary>
        /// Trimmed term; after the redirect checks, '/' and '_' in it become spaces for searching.
        /// </summary>
        public string q;
        /// <summary>
        /// Trimmed term as received; used for pager URLs, the over-range redirect and SEO.
        /// </summary>
        public string keys;
        /// <summary>
        /// Comma-separated bold links for the first related tags.
        /// </summary>
        public string Tops;
        /// <summary>
        /// List-item links for the remaining related tags.
        /// </summary>
        public string Tags;
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_products ct_head_products1;
        protected Repeater TopProductList;
        protected Repeater SearchProductsList;
        protected EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected EvmeTro.controlfolder.ct_down_action ct_down_action1;
        protected Repeater SearchOfferList;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
        public PagedDataSource pd = new PagedDataSource();
        private PubFormatter pf = new PubFormatter();
        /// <summary>
        /// Holds product hits, is then overwritten by offer hits, and is finally set to null.
        /// </summary>
        public FacetsResultDataSource ds1 = null;
        public ResultDataSource ds2 = null;
        public int _page = 1;
        public int _pagesize = 20;
        public int _count = 0;
        public int _pagecount = 0;
        /// <summary>
        /// Number of hits from the product search.
        /// </summary>
        public int NumberOfMatches = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            // The top-ranking block is bound only on the first page.
            if (_page == 1)
                BindTopRank();
            BindProductList();
            BindOfferList();
            BindTagsList();
            Seo();
        }
        public void Requests()
        {
            q = pf.SafeRequestStringToString(Request.QueryString["key"]);
            keys = q.Trim();
            q = q.Trim();
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // Values below 1 become 1.
            _page = _page < 1 ? 1 : _page;
            // Explicit page 0 or 1 redirects to the page-less URL, so the first page has one
            // address; passing true ends the response.
            if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
                Response.Redirect(AppConfig.HttpWebSite + "/" + q.ToLower() + "-products/", true);
            if (string.IsNullOrEmpty(q))
                pf.go301Url("/error.aspx?meg=" + Request.Url);

            // A 60-character term without a hyphen keeps its first 50 characters; otherwise it is
            // cut before its last hyphen. Either way the request then redirects to the shortened
            // URL.
            if (q.Length > 50)
            {
                if (q.IndexOf("-") == -1)
                    q = q.Substring(0, 50);
                else
                    q = q.Substring(0, q.LastIndexOf("-"));
                Response.Redirect(AppConfig.HttpWebSite + "/" + q.ToLower() + "-products/", true);
            }
            // Mixed-case terms redirect to the lower-case URL.
            if (q != q.ToLower())
                Response.Redirect(AppConfig.HttpWebSite + "/" + q.ToLower() + "-products/", true);
            // These replacements come after every redirect, so the redirect URLs still carry '/'
            // and '_'.
            q = q.Replace("/", " ");
            q = q.Replace("_", " ");
            ct_right1.ListType = "sell";
        }
        public void BindTopRank()
        {
            // The term is turned into a URL slug, and its hyphens then become spaces for the
            // lookup.
            DataSet ds = new B_HotClass().GetDrTopRank(GetFormatURL(q).Replace("-", " "));
            if (ds.Tables.Count > 0)
            {
                // The whole DataSet is bound; with no DataMember the repeater binds its first
                // table. With no tables, the block is hidden.
                TopProductList.DataSource = ds;
                TopProductList.DataBind();
            }
            else
                TopProductList.Visible = false;
            ds.Dispose();
        }
        public void BindProductList()
        {
            try
            {

                FacetsProductSearch search = new FacetsProductSearch();
                search.IndexDir = PublicClass.LucenePath + "\\products";
                // The query is the slug of q with hyphens turned back into spaces.
                ds1 = search.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                int countNumber = ds1.DocSet.Length;
                NumberOfMatches = countNumber;

                if (countNumber > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    pd.PageSize = _pagesize;
                    // PagedDataSource indexes pages from 0, so page 3 maps to index 2.
                    pd.CurrentPageIndex = _page - 1;
                    SearchProductsList.DataSource = pd;
                    SearchProductsList.DataBind();
                    _pagecount = pd.PageCount;
                    // At most five pages are offered: 230 hits at 20 per page give 12 pages, but
                    // only 5 are shown. A request for page 7 then redirects to the first page.
                    _pagecount = _pagecount > 5 ? 5 : _pagecount;
                    if (_page > _pagecount)
                        Response.Redirect(AppConfig.HttpWebSite + "/" + keys + "-products/", true);
                }
                else
                {
                    googleerror();
                }

            }
            catch
            {
                // Any exception from opening the index, searching or binding shows the fallback
                // block instead of an error page.
                googleerror();
            }

        }

        public string GetCurrentPage()
        {
            // A page beyond the cap is rendered as page 1; Uri.EscapeDataString encodes keys for
            // use in the path.
            _page = _page > _pagecount ? 1 : _page;
            string key = Uri.EscapeDataString(keys);
            // $page$ in the first template is replaced per link; the second URL serves as the
            // page-1 link.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/" + key + "-products/$page$.html", AppConfig.HttpWebSite + "/" + key + "-products/");
        }

        public string GetTopCurrentPage()
        {
            _page = _page > _pagecount ? 1 : _page;
            string key = Uri.EscapeDataString(keys);
            // Same URLs for the top pager, but TagsTopCurrentPage_new takes the page size before
            // the page count.
            return pf.TagsTopCurrentPage_new(_pagesize, _pagecount, _page, AppConfig.HttpWebSite + "/" + key + "-products/$page$.html", AppConfig.HttpWebSite + "/" + key + "-products/");
        }
        public void BindOfferList()
        {
            try
            {
                FacetsOfferSearch facetsOfferSearch = new FacetsOfferSearch();
                facetsOfferSearch.IndexDir = PublicClass.LucenePath + "\\OfferSubject\\";
                ds1 = facetsOfferSearch.Search(pf.FormatUrl(q).Replace("-", " "), "", 1, "iUserID");
                if (ds1.DocSet.Length > 0)
                {
                    pd.DataSource = ds1;
                    pd.AllowPaging = true;
                    // Only the first four offer hits are shown.
                    pd.PageSize = 4;
                    pd.CurrentPageIndex = 0;
                    SearchOfferList.DataSource = pd;
                    SearchOfferList.DataBind();
                }
                // ds1 is released here; any error is swallowed, so the offer block simply stays
                // empty.
                ds1 = null;
            }
            catch
            { }
        }
        public void BindTagsList()
        {
            // Fetches up to 26 related terms as comma-separated text from the relevance service,
            // read as gb2312.
            string temp = PubFileFunc.GetFileContent(PublicClass.Relevance + "/default.aspx?key=" + pf.FormatUrl(q).Replace("-", " ") + "&count=26&xml=false", "gb2312");
            StringBuilder sbtop = new StringBuilder();
            StringBuilder sbrel = new StringBuilder();
            string[] strRel = temp.Split(',');
            // With 26 terms, the first 5 go to Tops as bold links and the other 21 go to Tags as
            // list items.
            if (strRel.Length > 5)
            {
                for (int i = 0; i < strRel.Length; i++)
                {
                    if (i < 5)
                        sbtop.Append(string.Format("<a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\"><strong>{0}</strong></a>,", HttpUtility.HtmlEncode(strRel[i]), pf.FormatUrl(strRel[i])));
                    else
                        sbrel.Append(string.Format("<li><a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(strRel[i]), pf.FormatUrl(strRel[i])));
                }
                // Removes the trailing comma.
                Tops = sbtop.ToString().Substring(0, sbtop.ToString().Length - 1);
                Tags = sbrel.ToString();
            }
            else
            {
                // Five or fewer terms all go to Tops and Tags stays empty; an empty response still
                // splits into one empty element, which gives one link with no text.
                for (int i = 0; i < strRel.Length; i++)
                {
                    sbtop.Append(string.Format("<a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\"><strong>{0}</strong></a>,", HttpUtility.HtmlEncode(strRel[i]), pf.FormatUrl(strRel[i])));
                }
                Tops = sbtop.ToString().Substring(0, sbtop.ToString().Length - 1);
                Tags = "";
            }
            sbrel.Clear();
            sbtop.Clear();
        }


        public string GetFormatURL(string str)
        {
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // A blank CorWebSite gives a product URL on this site,
            // "/products/u{uid}p{id}/{slug}.html"; otherwise the URL points to the company's own
            // site, with the product group slug as the folder.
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
            // A blank CorWebSite links to the company page on this site; otherwise it links to the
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

        /// <summary>
        /// 处理产品标签
        /// </summary>
        public string getFormatProductsTags(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Semicolons count as commas and blank entries are skipped, so "usb;cable," gives two
            // links joined by a comma.
            string[] strarr = str.Replace(";", ",").Split(',');
            for (int i = 0; i < strarr.Length; i++)
            {
                if (strarr[i].Trim() != "")
                {
                    sb.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(strarr[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(strarr[i]) + "\">" + HttpUtility.HtmlEncode(strarr[i]) + "</a>,");
                }
            }
            // Drops the trailing comma; with no tags the result is "".
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";
            sb.Clear();
            return str;
        }
        public string ReturnServer(string str)
        {
            // "1" and "2" become supplier badges, "0" becomes empty, and any other value is
            // returned unchanged.
            switch (str)
            {
                case "0":
                    str = "";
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
            string str = "";
            // Province alone gives "[province]", both give "[province,city]", and a city without a
            // province gives "".
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                str = "";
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
        public string Delhtml(string str)
        {
            return TT2011.WebBaseLib.PubWebDP.DelHtml(str);
        }
        public string GetWbsClass(string wbs, string str)
        {
            string meg = "";
            if (string.IsNullOrEmpty(wbs) || string.IsNullOrEmpty(str))
                return meg;
            StringBuilder sb = new StringBuilder();
            string[] strarry = str.Split('|');
            for (int i = 0; i < strarry.Length - 1; i++)
            {
                sb.Append("<dt><a title=\"" + strarry[i].Split('+')[0] + "\" href=\"http://" + wbs + "/" + strarry[i].Split('+')[1] + "/\" target=\"_blank\" rel=\"nofollow\">" + strarry[i].Split('+')[0] + "</a></dt>");
            }
            meg = sb.ToString();
            sb.Clear();
            return meg;
        }

        public string FormatPic(string pic)
        {

            // Empty input gives "123"; otherwise the file name after the last '/' is returned with
            // ".jpg" removed, so "/img/a/9876.jpg" gives "9876".
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");


        }
        /// <summary>
        /// Stays empty unless googleerror ran.
        /// </summary>
        public string errorstr = string.Empty;
        public void googleerror()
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
        /// <summary>
        /// Seo
        /// </summary>
        public string HeaderInfo = "";
        void Seo()
        {
            B_SystemTAB bll = new B_SystemTAB();
            // The SEO text uses the tab text that B_SystemTAB returns for keys with hyphens as
            // spaces; HeaderInfo is filled through ref.
            SEO("tagsubcategory_product_list", bll.GetTab(keys.Replace("-", " ")), _page, ref  HeaderInfo);
        }
    }
}
