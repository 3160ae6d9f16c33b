/*
 * Lists companies in one city, page by page, for URLs that carry a city key, a province and a
 * country. Page_Load requires all three values, then reads the page number and binds one page of
 * rows. GetCurrentPage and OtherCurrentPage render the navigation links from paging fields filled
 * by BindData. GetCurrentPage must run before OtherCurrentPage, since it sets _pagecount. Date and
 * keys format row values for the repeater.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.companies
{
    public class city_index : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected Repeater re_com;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        /// <summary>
        /// Set to the city key for display in the page markup.
        /// </summary>
        public string head = string.Empty;
        private string key;
        private string province;
        private string country;

        public PubFormatter pf = new PubFormatter();
        /// <summary>
        /// Paging state. _count is filled by BindData, and _pagecount is computed in GetCurrentPage
        /// and read by OtherCurrentPage.
        /// </summary>
        private int _page = 1;
        private int _pagesize = 20;
        private int _count = 0;
        private int _pagecount = 0;


        protected void Page_Load(object sender, System.EventArgs e)
        {
            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            province = pf.SafeRequestStringToString(Request.QueryString["cpro"]);
            country = pf.SafeRequestStringToString(Request.QueryString["country"]);
            // If any of the three query values is empty, the request gets a 301 to the error page
            // instead of a listing.
            if ((key != "" && province != "" && country != ""))
            {
                if (!Page.IsPostBack)
                {
                    head = key;
                    RequestInfo();
                    BindData();
                }
            }
            else
            {
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
        }

        /// <summary>
        /// 取分页信息
        /// </summary>
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A page value of 0 is treated as page 1.
            _page = _page == 0 ? 1 : _page;
        }

        public void BindData()
        {
            string tbname = "view_company_ind";
            string strField = "iCfid,cName,dName,cWebSite,dCreateTime ";
            string ckey = "iCfid";
            // Doubling single quotes keeps the city key inside the SQL string literal. For
            // example, O'Fallon becomes 'O''Fallon'.
            string strWheres = " where cCity = '" + (key ?? "").Replace("'", "''") + "'";
            string strOrder = " order by cName";
            // PageCut returns only the requested page of rows, ordered by name, and writes the
            // total row count to _count, which the page-navigation methods depend on.
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tbname, strField, ckey, strWheres, strOrder, this._page, this._pagesize, out this._count);
            re_com.DataSource = dt;
            re_com.DataBind();
            dt.Clear();
            dt.Dispose();
        }

        /// <summary>
        /// 返回导航页，简单导航页
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Ceiling division. For example, 45 rows with 20 per page give (45 + 19) / 20 = 3
            // pages, and 0 rows give 0 pages.
            _pagecount = (_count + _pagesize - 1) / _pagesize;
            // The first URL is a template in which "$page$" stands for the page number. The second
            // is the fixed URL for page 1.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page,
               AppConfig.HttpWebSite + "/companies-index/" + key + "-" + province + "-" + country + "-3020-" + "$page$" + ".html",
               AppConfig.HttpWebSite + "/companies-index/" + key + "-" + province + "-" + country + "-3020-1" + ".html");
        }

        /// <summary>
        /// 返回其它分页
        /// </summary>
        /// <returns></returns>
        public string OtherCurrentPage()
        {
            string othercurrentpage = "";
            // Groups pages in blocks of 15. For example, with 40 pages and current page 17, this
            // emits the link "1-15", the highlighted span "16-30" and the link "31-40". The last
            // block is cut off at _pagecount. If _pagecount is still 0, the result is empty.
            for (int i = 1; i <= _pagecount; i += 15)
            {
                if (i <= _page && i + 14 >= _page)
                {
                    othercurrentpage += "<span class=\"cur\">" + i.ToString();
                    othercurrentpage += (i + 14 <= _pagecount ? "-" + (i + 14).ToString() : "-" + _pagecount) + "</span>&nbsp;";
                }
                else
                {
                    othercurrentpage += "<a href=\"" + AppConfig.HttpWebSite + "/companies-index/" + key + "-" + province + "-" + country + "-3020-" + i.ToString() + ".html\">" + i.ToString();
                    othercurrentpage += (i + 14 <= _pagecount ? "-" + (i + 14).ToString() : "-" + _pagecount) + "</a>&nbsp;";
                }
            }
            return othercurrentpage;
        }

        public string Date(string str)
        {
            // Parses with the current culture and formats as that culture's short date.
            return Convert.ToDateTime(str).ToShortDateString();
        }

        /// <summary>
        /// Maps comma-separated type codes 1 to 9 to labels and skips empty items and unknown
        /// codes. For example, "1,3,,12" gives "Manufacturer,Buying Office".
        /// </summary>
        public string keys(string str)
        {
            string strResult = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                string[] temp = str.Split(',');
                for (int i = 0; i < temp.Length; i++)
                {
                    if (!string.IsNullOrEmpty(temp[i]))
                    {
                        switch (temp[i])
                        {
                            case "1":
                                strResult += "Manufacturer,";
                                break;
                            case "2":
                                strResult += "Trading Company,";
                                break;
                            case "3":
                                strResult += "Buying Office,";
                                break;
                            case "4":
                                strResult += "Agent,";
                                break;
                            case "5":
                                strResult += "Distributor/Wholesaler,";
                                break;
                            case "6":
                                strResult += "Government ministry/Bureau/Commission,";
                                break;
                            case "7":
                                strResult += "Association,";
                                break;
                            case "8":
                                strResult += "Business Service (Transportation, finance, travel, Ads, etc),";
                                break;
                            case "9":
                                strResult += "Other,";
                                break;
                        }
                    }
                }
            }
            // Every non-empty result ends with a comma, and this removes it.
            if (strResult.Length > 1)
                strResult = strResult.Substring(0, strResult.Length - 1);
            return strResult;
        }
    }
}
