/*
 * Lists companies created in one month, chosen by the year and month query values, one page of 20
 * rows at a time. It also builds links to the months of the current and previous year. Page_Load
 * checks the month, then on first load builds the year links, reads the page number and date
 * range, and binds a page of rows to re_com. The public helpers GetCurrentPage and
 * OtherCurrentPage build paging links from the total that BindData stores in _count.
 * GetCurrentPage must run before OtherCurrentPage because only it sets _pagecount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro.controlfolder;

namespace EvmeTro.indexfolder.companies
{
    public class date_index : System.Web.UI.Page
    {
        #region 页面代码

        protected ct_top_line ct_top_line1;

        protected ct_head ct_head1;

        protected ct_nav_left ct_nav_left1;

        protected System.Web.UI.WebControls.Repeater re_com;

        protected ct_root ct_root1;
        #endregion
        /// <summary>
        /// Month names indexed by month minus one, used for the heading and the month links.
        /// </summary>
        public string[] txtMonth = "January,February,March,April,May,June,July,August,September,October,November,December".Split(',');
        public string _locatyear;
        public string _prevyear;
        public string head = string.Empty;
        int year, month;
        /// <summary>
        /// Both default to yesterday. RequestInfo overwrites them with the month range when the
        /// date parses.
        /// </summary>
        private DateTime _datetime = System.DateTime.Now.AddDays(-1), _edatetime = System.DateTime.Now.AddDays(-1);
        public TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        int _page = 1;
        int _pagesize = 20;//每页显示数
        int _count = 0;//总数
        int _pagecount = 0;//总页数
        protected void Page_Load(object sender, EventArgs e)
        {
            year = pf.SafeRequestStringToInt(Request.QueryString["year"]);
            month = pf.SafeRequestStringToInt(Request.QueryString["month"]);
            // If either value is 0, the request goes to the error page with the requested URL in
            // the message.
            if (year != 0 && month != 0)
            {
                // The range check comes before txtMonth[month - 1] so that a month of 13 or 0
                // cannot index outside the array.
                if (month > 12 || month < 1) { pf.go301Url("/error.aspx?meg=month error"); return; }
                head = year + " " + txtMonth[month - 1];
                if (!IsPostBack)
                {
                    BindDate();

                    RequestInfo();
                    BindData();
                }
            }
            else pf.go301Url("/error.aspx?meg=" + Request.Url);
        }
        public void BindDate()
        {
            _locatyear = "<strong>" + System.DateTime.Now.Year.ToString() + ":</strong><div>";
            // The current year lists months from 1 up to the current month only, in ascending
            // order. The previous year lists all twelve in descending order.
            for (int i = 1; i <= System.DateTime.Now.Month; i++)
            {
                _locatyear += "<a href=\"/companies-index/" + System.DateTime.Now.Year.ToString() + "-" + i.ToString() + "-5020-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _locatyear += "</div>";
            _prevyear = "<strong>" + System.DateTime.Now.AddYears(-1).Year.ToString() + ":</strong><div>";
            for (int i = 12; i > 0; i--)
            {
                _prevyear += "<a href=\"/companies-index/" + System.DateTime.Now.AddYears(-1).Year.ToString() + "-" + i.ToString() + "-5020-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _prevyear += "</div>";
        }
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A page value of 0 becomes page 1.
            _page = (_page == 0) ? 1 : _page;
            try
            {
                // The string year-month-1 parses as the first day of the requested month, and
                // _edatetime is the first day of the next month, so month 12 rolls over into
                // January of the following year. If the value does not parse, the yesterday
                // defaults stay in place.
                _datetime = Convert.ToDateTime(year + "-" + month + "-1");
                _edatetime = _datetime.AddMonths(1);
            }
            catch { pf.go301Url("/error.aspx?meg=year error"); }
        }
        public void BindData()
        {
            string tbn = "view_company_ind";
            string fn = "iCfid,cName,dName,cWebSite,dCreateTime "; //字段
            string pk = "iCfid"; //索引
            // The date bounds are added only when the two months differ, which holds whenever
            // RequestInfo parsed the date, since AddMonths(1) always moves to another month. The
            // range includes the start and excludes the end.
            string tj = " where 1=1" + ((_datetime.Month == _edatetime.Month) ? "" : " and dCreateTime>='" + _datetime.ToString() + "'") + ((_datetime.Month == _edatetime.Month) ? "" : " and dCreateTime<'" + _edatetime + "'"); //条件              
            string order = " order by dCreateTime";//排序
            // PageCut returns the requested page of rows and sets _count to the total number of
            // matching rows, which the paging helpers use later.
            DataTable dt = TT2011.WebBaseLib.PubWebControlsFunc.PageCut(TT2011.WebBaseLib.DbHelperServer.eConfig.evmetro, tbn, fn, pk, tj, order, _page, _pagesize, out _count);
            re_com.DataSource = dt;
            re_com.DataBind();
            dt.Clear();
            dt.Dispose();
        }

        public string GetCurrentPage()
        {
            // Ceiling division: 45 rows at 20 per page gives (45 + 19) / 20 = 3 pages, and 0 rows
            // gives 0 pages.
            _pagecount = (_count + _pagesize - 1) / _pagesize; //计算总页数
            // The first URL carries a $page$ token in place of the page number; the second is the
            // link for page 1.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/companies-index/" + year + "-" + month + "-5020-$page$.html",
                                                                    AppConfig.HttpWebSite + "/companies-index/" + year + "-" + month + "-5020-1.html");
        }

        public string OtherCurrentPage()
        {
            string _sp = "";
            // Pages are grouped in blocks of 15. With 40 pages and page 17 current, the output is
            // a link 1-15, a highlighted span 16-30 and a link 31-40, with the last block capped
            // at _pagecount. When _pagecount is 0 the loop does not run and the result is empty.
            for (int i = 1; i <= _pagecount; i = i + 15)
            {
                if (i <= _page & (i + 14) >= _page)
                {
                    _sp = _sp + "<span class=\"cur\">" + i;
                    _sp = _sp + "-" + (((i + 14) <= _pagecount) ? (i + 14) : _pagecount) + "</span>&nbsp;";
                }
                else
                {
                    _sp = _sp + "<a href=\"" + AppConfig.HttpWebSite + "/companies-index/" + year + "-" + month + "-5020-" + i + ".html\">" + i + "";
                    _sp = _sp + "-" + (((i + 14) <= _pagecount) ? (i + 14) : _pagecount) + "</a>&nbsp;";
                }
            }
            return _sp;
        }
        public string Date(string str)
        {
            // Parses the value and formats it as a short date in the current culture; a value that
            // does not parse throws.
            return Convert.ToDateTime(str).ToShortDateString();
        }
        /// <summary>
        /// Turns a comma-separated list of codes 1 to 9 into their labels joined by commas. Empty
        /// and unknown codes are skipped, so "1,3,x" gives "Manufacturer,Buying Office".
        /// </summary>
        public string keys(string str)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                string[] strlist = str.Split(',');
                for (int i = 0; i < strlist.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strlist[i]))
                        switch (strlist[i])
                        {
                            case "1":
                                result += "Manufacturer,";
                                break;
                            case "2":
                                result += "Trading Company,";
                                break;
                            case "3":
                                result += "Buying Office,";
                                break;
                            case "4":
                                result += "Agent,";
                                break;
                            case "5":
                                result += "Distributor/Wholesaler,";
                                break;
                            case "6":
                                result += "Government ministry/Bureau/Commission,";
                                break;
                            case "7":
                                result += "Association,";
                                break;
                            case "8":
                                result += "Business Service (Transportation, finance, travel, Ads, etc),";
                                break;
                            case "9":
                                result += "Other,";
                                break;
                        }
                }
            }
            // Drops the trailing comma left after the last label; an empty result stays empty.
            if (result.Length > 1)
                result = result.Substring(0, result.Length - 1);
            return result;
        }
    }
}
