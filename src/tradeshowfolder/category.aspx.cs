/*
 * Lists trade shows with optional filters: industry (str), year and month, country code (lc) and a
 * title keyword (key). On the first request, Page_Load builds the month and country option lists,
 * reads the filters, and pages through TradeShow rows with PageCut. When fewer than 6 shows match
 * in total, it also binds up to 4 upcoming shows that fall outside those filters. GetCurrentPage
 * and OtherCurrentPage build pager links whose URL shape depends on cl. They need _count from
 * BindDataList, and OtherCurrentPage also needs the _pagecount that GetCurrentPage sets.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.tradeshowfolder
{
    public partial class category : System.Web.UI.Page
    {
        string str = "";
        string key = "";
        string _year = "";
        string _month = "";
        string _location = "";
        string _others = "";
        string _country = "";
        int _page = 1;
        int _pagesize = 10;
        int _count = 0;
        int _pagecount = 0;
        int _class = 0;
        int inid = 0;
        /// <summary>
        /// _datetime and _edatetime start in the same month. BindDataList reads equal months as "no
        /// date filter", and only Requests moves them apart.
        /// </summary>
        DateTime _datetime = DateTime.Now.AddDays(-1);
        DateTime _edatetime = DateTime.Now.AddDays(-1);
        public string[] txtMonth = "Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec".Split(',');
        public string localyear = "";
        public string nextyear = "";
        public string locallist = "";
        public string count = string.Empty;
        public string pagecut = string.Empty;

        public PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks bind nothing.
            if (!IsPostBack)
            {
                // Month and BindLocal do not read the query. BindDataList needs the fields that
                // Requests sets, so Requests must run first.
                Month();
                BindLocal();
                Requests();
                BindDataList();
            }
        }
        public void Requests()
        {
            str = pf.SafeRequestStringToString(Request.QueryString["str"]);
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page == 0 ? 1 : _page;
            key = pf.SafeRequestStringToString(Request.QueryString["key"]);
            _year = pf.SafeRequestStringToString(Request.QueryString["year"]);
            _month = pf.SafeRequestStringToString(Request.QueryString["month"]);
            _location = pf.SafeRequestStringToString(Request.QueryString["lc"]);
            _others = pf.SafeRequestStringToString(Request.QueryString["others"]);
            _class = pf.SafeRequestStringToInt(Request.QueryString["cl"]);
            // Year and month must both be present and not "0". The range runs from the first day
            // of that month to the first day of the next. Convert.ToDateTime throws on values it
            // cannot parse.
            if (_year != "0" && _year != "" && _month != "0" && _month != "")
            {
                _datetime = Convert.ToDateTime(_year + "-" + _month + "-1");
                _edatetime = _datetime.AddMonths(1);
            }
            // Called for its side effect of setting _country. The returned string is not used
            // here.
            if (_location != "") Country(_location);
            if (str != "") GetInd();
        }
        public string Country(string str)
        {
            DataTable dt = new B_Nationals().GetDsListCache(0, " cReferred='" + str.Replace("'", "''") + "'", "");
            if (dt != null && dt.Rows.Count > 0)
            {
                // If several rows match, the last row's cName is kept.
                foreach (DataRow dr in dt.Rows)
                {
                    _country = dr["cName"].ToString();
                }
            }
            dt.Clear();
            dt.Dispose();
            return _country.Replace(" ", "_");
        }
        public void GetInd()
        {
            DataTable dt = new B_DirectoryIndustry().GetDsListCache(1, "cFormat ='" + str.Replace("'", "''") + "'", "");
            // inid gets iDioid from the first row whose cFormat equals str, and stays 0 when
            // nothing matches.
            if (dt != null && dt.Rows.Count > 0) inid = Convert.ToInt32(dt.Rows[0]["iDioid"]);
            dt.Clear();
            dt.Dispose();
        }

        public void Month()
        {
            int year = System.DateTime.Now.Year;
            int month = System.DateTime.Now.Month;
            // Option values have the form "year|month". For example, in October this year's list
            // is Oct with the year, then Nov and Dec. nextyear always covers Jan to Jun of the
            // following year.
            localyear = "<option value='" + year + "|" + month + "'>" + txtMonth[month - 1] + " &gt;&gt;" + year.ToString() + "</option>";
            for (int i = month + 1; i <= 12; i++)
            {
                localyear = localyear + "<option value='" + year + "|" + i.ToString() + "'>" + txtMonth[i - 1] + "</option>";
            }

            nextyear = "<option value='" + (year + 1) + "|" + 1 + "'>" + txtMonth[0] + " &gt;&gt;" + (year + 1).ToString() + "</option>";
            for (int i = 2; i <= 6; i++)
            {
                nextyear = nextyear + "<option value='" + (year + 1) + "|" + i.ToString() + "'>" + txtMonth[i - 1] + "</option>";
            }
        }
        public void BindLocal()
        {
            DataTable dt = new B_Nationals().GetAllListCache();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The value is the country code cReferred and the text is cName, both inserted
                    // unencoded.
                    locallist = locallist + "<option value='" + dr["cReferred"].ToString() + "'>" + dr["cName"].ToString() + "</option>";
                }
            }
            dt.Clear();
            dt.Dispose();
        }
        public void BindDataList()
        {
            string ptable = "TradeShow";
            string pfield = "iTsid,cTstitle,cOrginze,cTsplace,cTstime,cTscountry,cTsfullname,cTsinformation,cImage ";
            string pkey = "iTsid";
            string pcondition = " where 1=1";
            // cTspHot holds comma-separated ids, and wrapping both sides in commas matches whole
            // ids only. For example, inid 5 matches ",3,5," but not ",15,".
            pcondition += str == "" ? "" : " and concat(',',cTspHot,',') like '%," + inid.ToString().Replace("'", "''") + ",%' ";
            // When a month is given, a show must begin on or after the first day of that month and
            // end before the first day of the next.
            pcondition += _datetime.Month == _edatetime.Month ? "" : " and dTsBegintime>='" + _datetime.ToString() + "' and dTsEndtime<'" + _edatetime.ToString() + "' ";
            pcondition += _location != "" ? " and cTscountry='" + _location.Replace("'", "''") + "'" : "";
            pcondition += key != "" ? " and cTstitle like '%" + key.Replace("'", "''") + "%'" : "";
            string psort = " order by dTsBegintime";
            DataTable shows = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, ptable, pfield, pkey, pcondition, psort, _page, _pagesize, out _count);
            if (shows != null && shows.Rows.Count > 0)
            {
                // Clears div_trade's inline style only when there are rows to show.
                div_trade.Style.Clear();
                re_trade.DataSource = shows;
                re_trade.DataBind();
            }
            count = _count.ToString();
            // Fewer than 6 total matches, including zero, also shows the "other shows" section.
            if (Convert.ToInt32(count) < 6)
            {
                div_other.Style.Clear();
                BindOtDataList();
            }
            shows.Clear(); shows.Dispose();
        }
        public void BindOtDataList()
        {
            // Each condition is the reverse of the main filter, applied to shows that begin after
            // today.
            string pcondition = "dTsBegintime >'" + System.DateTime.Now.ToShortDateString() + "'";
            pcondition += str == "" ? "" : " and concat(',',cTspHot,',') not like'%," + inid.ToString() + ",%'";
            pcondition += _datetime.Month == _edatetime.Month ? "" : " and (dTsBegintime<'" + _datetime.ToString() + "' or dTsEndtime>='" + _edatetime.ToString() + "' )";
            pcondition += _location != "" ? " and cTscountry !='" + _location.Replace("'", "''") + "'" : "";

            // Returns at most 4 rows, ordered by start date.
            System.Data.DataSet ds1 = new B_TradeShow().GetDrList1(4, pcondition, "dTsBegintime");
            if (ds1.Tables.Count > 0)
            {
                re_tradeot.DataSource = ds1.Tables[0];
                re_tradeot.DataBind();

            }
            ds1.Dispose();
        }
        public string GetCurrentPage()
        {
            // This is ceiling division. For example, 25 rows at 10 per page gives 3 pages, and 30
            // rows also gives 3.
            if (_count % _pagesize == 0) _pagecount = _count / _pagesize;
            else _pagecount = _count / _pagesize + 1;
            // cl selects the URL shape: 1 for category, 2 for year and month, 3 for location, and
            // anything else for the search query form.
            if (_class == 1)
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/tradeshow/category/" + str + "/page_no_$page$.html", AppConfig.HttpWebSite + "/tradeshow/category/" + str + "/page_no_1.html");
            else if (_class == 2)
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/tradeshow/" + _year + "year/" + _month + "month/page_no_$page$.html", AppConfig.HttpWebSite + "/tradeshow/" + _year + "year/" + _month + "month/page_no_1.html");
            else if (_class == 3)
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/tradeshow/location/" + _location + "/" + pf.FormatUrl1(_country) + "/page_no_$page$.html", AppConfig.HttpWebSite + "/tradeshow/location/" + _location + "/" + pf.FormatUrl(_country) + "/page_no_1.html");
            else
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/tradeshow/search.html?str=" + str + "&year=" + _year + "&month=" + _month + "&lc=" + _location + "&page=$page$&key=" + key, AppConfig.HttpWebSite + "/tradeshow/search.html?str=" + str + "&year=" + _year + "&month=" + _month + "&lc=" + _location + "&page=1&key=" + key);
        }
        public string OtherCurrentPage()
        {
            string strCurrp = "";
            // Pages are grouped into blocks of 15. For example, with 40 pages on page 20, it
            // outputs a "1-15" link, "16-30" as the current span and a "31-40" link. Each link
            // opens the first page of its block.
            for (int i = 1; i <= _pagecount; i += 15)
            {
                #region
                if (i <= _page && i + 14 >= _page)
                {
                    strCurrp = strCurrp + "<span class=\"cur\">" + i.ToString();
                    strCurrp = strCurrp + "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    if (_class == 1)
                        strCurrp = strCurrp + "<a href=\"" + AppConfig.HttpWebSite + "/tradeshow/category/" + str + "/page_no_" + i.ToString() + ".html\">" + i.ToString();
                    else if (_class == 2)
                        strCurrp = strCurrp + "<a href=\"" + AppConfig.HttpWebSite + "/tradeshow/" + _year + "year/" + _month + "month/page_no_" + i.ToString() + ".html\">" + i.ToString();
                    else if (_class == 3)
                        strCurrp = strCurrp + "<a href=\"" + AppConfig.HttpWebSite + "/tradeshow/location/" + _location + "/" + pf.FormatUrl(_country) + "/page_no_" + i.ToString() + ".html\">" + i.ToString();
                    else
                        strCurrp = strCurrp + "<a href=\"" + AppConfig.HttpWebSite + "/tradeshow/search.html?str=" + str + "&year=" + _year + "&month=" + _month + "&lc=" + _location + "&page=" + i.ToString() + "&key=" + key + "\">" + i.ToString();
                    strCurrp = strCurrp + "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
                #endregion
            }
            return strCurrp;
        }
        public string Forma(string str)
        {
            // The value is lowercased before FormatUrl.
            return pf.FormatUrl(str.ToLower());
        }
    }
}
