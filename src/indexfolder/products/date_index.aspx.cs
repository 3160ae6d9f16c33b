/*
 * Lists the products updated in the year and month given in the query string, one page at a time.
 * Page_Load first reads year, month and page, then builds the month-link blocks for the current
 * and previous year on every request, but binds the repeater only when the request is not a
 * postback. On that first load, PageCut fills `_count` with the total row count. GetCurrentPage
 * must run after binding, because it derives and stores `_pagecount` from that total, and
 * OtherCurrentPage then reuses it. A request with a zero year or month goes to pf.go301Url with
 * the error page address.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;


using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.products
{
    public partial class date_index : System.Web.UI.Page
    {
        public PubFormatter pf = new PubFormatter();
        /// <summary>
        /// Month names in calendar order, indexed by month minus one, for the heading and the link
        /// texts.
        /// </summary>
        public string[] txtMonth = "January,February,March,April,May,June,July,August,September,October,November,December".Split(',');
        private int _page = 1;
        private int _pagesize = 20;
        private int _count = 0;
        private int _pagecount = 0;
        public string _locatyear;
        public string _prevyear;
        private int year;
        private int month;
        public string head = string.Empty;
        /// <summary>
        /// Both bounds default to yesterday, so they stay in the same month when RequestInfo cannot
        /// parse a date, and BindProducts then adds no date range.
        /// </summary>
        private DateTime _datetime = DateTime.Now.AddDays(-1);
        private DateTime _edatetime = DateTime.Now.AddDays(-1);
        protected void Page_Load(object sender, EventArgs e)
        {

            RequestInfo();
            if (year != 0 && month != 0)
            {
                IndexDate();
                if (!IsPostBack)
                {
                    BindProducts();
                }

            }
            else
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }

        /// <summary>
        /// 请求参数
        /// </summary>
        private void RequestInfo()
        {
            year = pf.SafeRequestStringToInt(Request.QueryString["year"]);
            month = pf.SafeRequestStringToInt(Request.QueryString["month"]);
            // The heading is empty for a month outside 1-12, even though such a month can still
            // pass the nonzero check in Page_Load.
            head = month >= 1 && month <= 12 ? year + " " + txtMonth[month - 1] : string.Empty;
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // Only a zero page value is replaced, giving page 1.
            _page = _page == 0 ? 1 : _page;
            try
            {
                // An impossible year or month makes the conversion throw, and the empty catch
                // leaves the field defaults in place.
                _datetime = Convert.ToDateTime(year + "-" + month + "-1");
                _edatetime = _datetime.AddMonths(1);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void BindProducts()
        {
            string _tableName = "v_pro_Industry_members";
            string _columns = "iPid,cProductName,dUpdateTime,iDioid,cName,iElevel,iUid ";
            string _orderColumn = "iPid";
            string _whereString = " where iState=2";
            // A parsed date puts the end one month after the start, so the months differ and a
            // half-open range is added: for month 3 it runs from the 1st of month 3 up to, but not
            // including, the 1st of month 4. December rolls into January, which also differs.
            _whereString = _whereString + (_datetime.Month == _edatetime.Month ? "" : " and dUpdateTime>='" + _datetime.ToString() + "'");
            _whereString = _whereString + (_datetime.Month == _edatetime.Month ? "" : " and dUpdateTime<'" + _edatetime.ToString() + "'");
            string _order = " order by dUpdateTime desc";
            // PageCut returns only the rows of the requested page, and through the out parameter
            // it returns the total number of matching rows, which the page links use.
            DataTable InfoTable = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, _tableName, _columns, _orderColumn, _whereString, _order, _page, _pagesize, out _count);
            Date_Index.DataSource = InfoTable;
            Date_Index.DataBind();
            // The table is released after DataBind, which has already enumerated its rows.
            InfoTable.Clear();
            InfoTable.Dispose();
        }

        /// <summary>
        /// 用户等级格式化
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string FormatRank(string str)
        {
            // Level codes 0, 1 and 2 map to labels, and any other value gives an empty string.
            string result = "";
            switch (str)
            {
                case "0":
                    result = "Free Member";
                    break;
                case "2":
                    result = "Gold Medal";
                    break;
                case "1":
                    result = "silver Medal";
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }

        public string FormatDate(string str)
        {
            // Throws on text that does not parse as a date.
            return Convert.ToDateTime(str).ToShortDateString();
        }

        /// <summary>
        /// 返回当前页字符串
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Ceiling division: 45 rows at 20 per page gives (45+19)/20 = 3 pages, and 0 rows
            // gives 0 pages.
            _pagecount = (_count + _pagesize - 1) / _pagesize;
            // The first template carries a $page$ placeholder for each page number, and the second
            // address is the one used for page 1.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/products-index/" + year + "-" + month + "-5010-$page$.html",
                AppConfig.HttpWebSite + "/products-index/" + year + "-" + month + "-5010-1.html");
        }

        /// <summary>
        /// 15页分隔
        /// </summary>
        /// <returns></returns>
        public string OtherCurrentPage()
        {
            string html = "";
            // Pages are grouped in blocks of 15. With 40 pages the groups are 1-15, 16-30 and
            // 31-40, the last capped at `_pagecount`. The group that holds the current page is
            // shown as a span, and each other group links to its first page.
            for (int i = 1; i <= _pagecount; i = i + 15)
            {
                if (i <= _page && i + 14 >= _page)
                {
                    html = html + "<span class=\"cur\">" + i.ToString();
                    html = html + "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    html = html + "<a href=\"" + AppConfig.HttpWebSite + "/products-index/" + year + "-" + month + "-5010-" + i.ToString() + ".html\">" + i.ToString();
                    html = html + "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
            }

            return html;
        }

        /// <summary>
        /// 产品日期索引列表
        /// </summary>
        public void IndexDate()
        {
            //本年
            _locatyear = "<strong>" + DateTime.Now.Year.ToString() + ":</strong><div>";
            // Only months up to the current one are linked for the current year.
            for (int i = 1; i <= DateTime.Now.Month; i++)
            {
                _locatyear = _locatyear + "<a href=\"/products-index/" + DateTime.Now.Year.ToString() + "-" + i.ToString() + "-5010-1.html\">" + txtMonth[i - 1] + "</a>";
            }

            _locatyear = _locatyear + "</div>";

            //前一年

            _prevyear = "<strong>" + DateTime.Now.AddYears(-1).Year.ToString() + ":</strong><div>";
            // The previous year lists all twelve months, from December down to January.
            for (int i = 12; i > 0; i--)
            {
                _prevyear = _prevyear + "<a href=\"/products-index/" + DateTime.Now.AddYears(-1).Year.ToString() + "-" + i.ToString() + "-5010-1.html\">" + txtMonth[i - 1] + "</a>";
            }

            _prevyear = _prevyear + "</div>";
        }
    }
}
