/*
 * Lists companies whose names start with the letter or digit given in the "ikey" query value,
 * twenty per page, ordered by name. On first load, Page_Load sets the heading, reads the page
 * number and calls BindData, which fetches one page from a view and binds it to the repeater. An
 * empty key goes to the error page instead. GetCurrentPage and OtherCurrentPage build pager HTML
 * from the row count that BindData stores. OtherCurrentPage also depends on the page count that
 * GetCurrentPage computes, so the calls must run in that order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.companies
{
    public class word_index : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected System.Web.UI.WebControls.Repeater re_com;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        /// <summary>
        /// Heading text for the page: the key itself, except that key "0" is shown as "0-9".
        /// </summary>
        public string head = string.Empty;
        public PubFormatter pf = new PubFormatter();
        private int _page = 1;
        private int _pagesize = 20;
        /// <summary>
        /// Total matching rows, written by PageCut through its out parameter in BindData; it stays
        /// zero until BindData runs.
        /// </summary>
        private int _count = 0;
        /// <summary>
        /// Set only inside GetCurrentPage, so OtherCurrentPage loops zero times and returns an
        /// empty string if GetCurrentPage has not run first.
        /// </summary>
        private int _pagecount = 0;
        private string key;
        protected void Page_Load(object sender, EventArgs e)
        {
            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            if (key!= "")
            {
                if (!IsPostBack)
                {
                    head = key;
                    // Key "0" stands for every company name that begins with a digit.
                    if (key == "0")
                    {
                        head = "0-9";
                    }
                    RequestInfo();
                    BindData();
                }
            }
            else
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }


        /// <summary>
        /// 切割URL上的参数传递过来
        /// </summary>
        private void RequestInfo()
        {          

            this._page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A page value of 0 is treated as the first page.
            this._page = _page == 0 ? 1 : _page;
            
        }

        /// <summary>
        /// 绑定公司数据
        /// </summary>
        public void BindData()
        {
            string tableName = "view_company_ind";
            string strFields = "iCfid,cName,dName,cWebSite,dCreateTime,iUid ";
            string strKey = "iCfid";
            string strWhere = " where 1=1 ";
            // For key "0" the LIKE pattern '[0-9]%' matches names starting with any digit. Any
            // other key becomes a prefix pattern, with single quotes doubled to keep it inside the
            // string literal: key O' gives cName like 'O''%'.
            if (key == "0")
                strWhere += " and cName like '[0-9]%' ";
            else
                strWhere += " and cName like '" + key.Replace("'", "''") + "%' ";


            string strOrder = " order by cName";

            // PageCut gets the view, column list, key column, filter, order, 1-based page and page
            // size. It returns the rows for that page and reports the total match count through
            // _count.
            System.Data.DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tableName, strFields, strKey, strWhere, strOrder, this._page, this._pagesize, out this._count);
            this.re_com.DataSource = dt;
            this.re_com.DataBind();
            // The repeater creates its items during DataBind, so the table is released straight
            // after binding.
            dt.Clear(); dt.Dispose();
        }


        public string GetCurrentPage()
        {
            // Ceiling division: 45 rows at 20 per page gives (45 + 19) / 20 = 3 pages, and 0 rows
            // gives 0 pages.
            this._pagecount = (this._count + this._pagesize - 1) / this._pagesize;
            return pf.TagsCurrentPage(this._pagecount, this._pagesize, this._page, AppConfig.HttpWebSite + "/companies-index/" + key + "-1010-$page$.html",
                AppConfig.HttpWebSite + "/companies-index/" + key + "-1010-1.html");

        }




        /// <summary>
        /// Groups pages into ranges of fifteen (1-15, 16-30, and so on). The range that holds the
        /// current page is shown as a span with class "cur", and every other range links to its
        /// first page. With 40 pages and page 20, the output is a link "1-15", a span "16-30" and a
        /// link "31-40".
        /// </summary>
        public string OtherCurrentPage()
        {
            string returnStr = "";
            for (int i = 1; i <= this._pagecount; i++)
            {
                // True only for the range that contains the current page, i <= _page <= i + 14.
                if (i <= this._page && i + 14 >= this._page)
                {
                    returnStr += "<span class=\"cur\">" + i.ToString();
                    returnStr += "-" + (i + 14 <= this._pagecount ? (i + 14).ToString() : this._pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    returnStr += "<a href=\"" + AppConfig.HttpWebSite + "/companies-index/" + key + "-1010-" + i.ToString() + ".html\">" + i.ToString();
                    returnStr += "-" + (i + 14 <= this._pagecount ? (i + 14).ToString() : this._pagecount.ToString()) + "</a>&nbsp;";
                }
                // Together with the loop's i++, this moves i forward by fifteen to the start of
                // the next range.
                i += 14;
            }
            return returnStr;
        }


       /// <summary>
        /// 时间显示格式（短日期）
        /// </summary>
        /// <returns></returns>
        public string Date(string str)
        {
            // Parses with Convert.ToDateTime, which throws on text it cannot read, and formats in
            // the current culture's short date pattern.
            return Convert.ToDateTime(str).ToShortDateString();
        }


        /// <summary>
        /// 切割status
        /// </summary>
        /// <returns></returns>
        public string keys(string str)
        {

            string returnStr = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                string[] u = str.Split(',');
                for (int i = 0; i < u.Length; i++)
                {
                    if (!string.IsNullOrEmpty(u[i]))
                    {
                        switch (u[i])
                        {
                            case "1":
                                returnStr += "Manufacturer,";
                                break;
                            case "2":
                                returnStr += "Trading Company,";
                                break;
                            case "3":
                                returnStr += "Buying Office,";
                                break;
                            case "4":
                                returnStr += "Agent,";
                                break;
                            case "5":
                                returnStr += "Distributor/Wholesaler,";
                                break;
                            case "6":
                                returnStr += "Government ministry/Bureau/Commission,";
                                break;
                            case "7":
                                returnStr += "Association,";
                                break;
                            case "8":
                                returnStr += "Business Service (Transportation, finance, travel, Ads, etc),";
                                break;
                            case "9":
                                returnStr += "Other,";
                                break;
                        }
                    }
                }
            }
            // Every non-empty result ends with a comma, so the last character is cut off. An empty
            // result is returned unchanged.
            if (returnStr.Length > 1)
                returnStr = returnStr.Substring(0, returnStr.Length - 1);
            return returnStr;
        }


        public string ReturnTTorWbsUserUrl(string CorWebSite,string iUid)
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
    }
}
