/*
 * Lists sell offers created in one month, chosen by the year and month query values, twenty per
 * page. Page_Load checks those values or redirects, then on first load builds month links for this
 * year and last year, reads the page number and month bounds, and binds one page of rows. BindData
 * stores the total row count that GetCurrentPage turns into _pagecount, which OtherCurrentPage
 * then reads, so the markup must call them in that order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TT2011.WebBaseLib;
using TT2011.BLL;
using TT2011.Model;
namespace EvmeTro.indexfolder.selloffers
{
    /// <summary>
    /// Sell_Offers
    /// </summary>
    public partial class date_index : System.Web.UI.Page
    {
        public string[] txtMonth  ={ "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        public string _locatyear;
        public string _prevyear;
        public string head = string.Empty;
        int year;
        int month;
        /// <summary>
        /// Both bounds default to yesterday; if RequestInfo cannot build a date they stay equal,
        /// and BindData then adds no date filter.
        /// </summary>
        private DateTime _datetime = DateTime.Now.AddDays(-1);
        private DateTime _edatetime = DateTime.Now.AddDays(-1);
        public PubFormatter pf = new PubFormatter();
        int _page = 1;
        int _pagesize = 20;
        int _count = 0;
        int _pagecount = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            year = pf.SafeRequestStringToInt(Request.QueryString["year"]);
            month = pf.SafeRequestStringToInt(Request.QueryString["month"]);
            // Month indexes txtMonth directly, so it must be 1 to 12; month 3 makes head the year
            // followed by " March".
            if (year != 0 && month >= 1 && month <= 12)
            {
                head = year + " " + txtMonth[month - 1];               
                if (!IsPostBack)
                {
                BindDate();
                RequestInfo();
                BindData();
                }
            }
            else
            {
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
        }
        public void BindDate()
        {
            _locatyear = "<strong>" + DateTime.Now.Year.ToString() + ":</strong><div>";
            // This year lists the months up to the current one in ascending order; last year lists
            // all twelve in descending order.
            for(int i=1;i<=DateTime.Now.Month;i++)
            {
            _locatyear+="<a href=\"/offers-index/"+DateTime.Now.Year.ToString()+"-"+i.ToString()+"-5040-1.html\">"+txtMonth[i - 1] + "</a>";
            }
            _locatyear += "</div>";

             _prevyear = "<strong>" + DateTime.Now.AddYears(-1).Year.ToString() + ":</strong><div>";
            for (int i = 12; i >0; i--)
            {
            _prevyear += "<a href=\"/offers-index/" + DateTime.Now.AddYears(-1).Year.ToString() + "-" + i.ToString() + "-5040-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _prevyear += "</div>";
        }
        #region 页面参数处理
        /// <summary>
        /// 页面参数的处理
        /// </summary>
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A page value of 0 is treated as the first page.
            _page = (_page == 0 ? 1 : _page);
            try
            {
                _datetime = Convert.ToDateTime(year + "-" + month + "-" + "1");
                // The end is the first day of the next month and serves as an exclusive bound.
                _edatetime = _datetime.AddMonths(1);
            }
            catch
            {
            }
        }
        #endregion
        #region Bind data
        public void BindData()
        {
            string tb = "v_supply_user";
            string field = "iUid,iSiid,cSitopic,iDioid,cFormat,cName,cFormat,dSicreate,iElevel ";
            string key = "iSiid";
            string where = " where 1=1";
            where += _datetime.Month != _edatetime.Month ? " and dSicreate>='" + _datetime.ToString() + "'" : "";
            where += _datetime.Month != _edatetime.Month ? " and dSicreate<'" + _edatetime.ToString() + "'" : "";
            string _Order = " order by dSicreate";
            // Returns one page of rows and writes the total matching count into _count.
            DataTable dt = TT2011.WebBaseLib.PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tb, field, key, where, _Order, _page, _pagesize, out _count);
            re_sell.DataSource =dt;
            re_sell.DataBind();
           dt.Clear();
           dt.Dispose();
        }
        
        #endregion
        #region Page tags
        /// <summary>
        /// 首页/n页页码
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Ceiling division: 45 rows at 20 per page gives (45+19)/20 = 3 pages.
            _pagecount = (_count + _pagesize - 1) / _pagesize;

            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/offers-index/"+year+"-"+month+"-5040-$page$.html", AppConfig.HttpWebSite + "/offers-index/" + year + "-" + month + "-5040-1.html");
        }
        public string OtherCurrentPage()
        {
            string _pages = "";
            for (int i = 1; i <= _pagecount; i++)
            {
                // Pages are grouped in blocks of fifteen; the block holding the current page is a
                // plain span, and other blocks link to their first page. With 40 pages and page 20
                // this yields links 1-15 and 31-40 and a span 16-30.
                if (i <= _page && i + 14 >= _page)
                {
                    _pages += "<span class=\"cur\">" + i;
                    _pages += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString());
                    _pages += "</span>&nbsp;";
                }
                else
                {
                    _pages += "<a href=\"" + AppConfig.HttpWebSite + "/offers-index/" + year + "-" + month + "-5040-" + i + ".html\">";
                    _pages += i;
                    _pages += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString())+"</a>&nbsp;";
                }
                // Together with the loop's own increment, i moves ahead by fifteen to the start of
                // the next block.
                i += 14;
            }
            return _pages;
        }
        public string Date(string str)
        {
            return Convert.ToDateTime(str).ToShortDateString();
        }
        #endregion
        public string Level(string str)
        {
        // Any value other than "2" or "1", including null, maps to Free Member.
        if(str=="2")
            {
            return "Gold Member";
            }
        else if(str=="1")
            {
            return "Silver Member";
            }
        else
            {
            return "Free Member";
            }
        }
        public string Forma(string str)
        {
            return pf.FormatUrl(str);
        }
    }
}
