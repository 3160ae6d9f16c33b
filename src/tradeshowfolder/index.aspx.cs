/*
 * Builds the trade show landing page: a list of industries, the next four upcoming shows, and
 * month links for the rest of this year and all of next year. The constructor prepares the month
 * abbreviations and the formatter before any event runs. On the first request, Page_Load calls the
 * three binders in sequence. BindInThreads runs the same three binders on separate threads and
 * joins them; on an exception it calls them in sequence and logs the error. Country looks up a
 * nation's name from its short reference and caches the last result in a field.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.WebBaseLib;
using TT2011.Error;
using System.Threading;

namespace EvmeTro.tradeshowfolder
{
    public class index : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected Repeater re_trade1;
        protected Repeater re_industry;
        protected EvmeTro.tradeshowfolder.controlfolder.show_right show_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        /// <summary>
        /// Month abbreviations indexed 0 to 11, so month n uses txtMonth[n - 1].
        /// </summary>
        public string[] txtMonth;
        /// <summary>
        /// List items for the remaining months of the current year, built by BindDate.
        /// </summary>
        public string _locatyear;
        /// <summary>
        /// List items for all twelve months of next year.
        /// </summary>
        public string _nextyear;
        public PubFormatter pf;

        private WaitCallback c;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindIndustry();
                BindUpcoming();
                BindDate();
            }
        }

        public index()
        {
            string month = "Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec";
            txtMonth = month.Split(',');
            pf = new PubFormatter();
        }

        public void BindInThreads()
        {
            try
            {

                Thread[] th = new Thread[3];

                for (int i = 0; i < th.Length; i++)
                {
                    if (i == 0)
                    {
                        th[i] = new Thread(new ThreadStart(this.BindIndustry));
                    }
                    if (i == 1)
                    {
                        th[i] = new Thread(new ThreadStart(this.BindUpcoming));
                    }
                    if (i == 2)
                    {
                        th[i] = new Thread(new ThreadStart(this.BindDate));
                    }
                    th[i].Start();
                }
                for (int i = 0; i < th.Length; i++)
                {
                    // Join waits for all three threads, so every binder has finished before the
                    // method returns.
                    th[i].Join();
                }

            }
            catch (Exception ex)
            {
                // If starting or joining a thread throws, all three binders run again in sequence
                // before the error is logged.
                BindIndustry();
                BindUpcoming();
                BindDate();
                OutError.WriteErrorLog(ex,"","","");
            }
        }

        /// <summary>
        /// 绑定会展
        /// </summary>
        public void BindUpcoming()
        {
            TT2011.BLL.B_TradeShow th = new TT2011.BLL.B_TradeShow();
            // The four shows that begin after today, earliest first; the date is written into the
            // SQL literal in the current culture's short format.
            System.Data.DataSet ds = th.GetDrList1(4, "dTsBegintime >'" + DateTime.Now.ToShortDateString() + "'", "dTsBegintime");
            if (ds.Tables.Count > 0)
            {
                re_trade1.DataSource = ds.Tables[0];
                re_trade1.DataBind();

            }
            ds.Dispose();
        }
        /// <summary>
        /// 绑定行业
        /// </summary>
        public void BindIndustry()
        {
            // Rows whose cSuperior value is exactly four characters long.
            System.Data.DataTable dt = new TT2011.BLL.B_DirectoryIndustry().GetDsListCache(0, "len(cSuperior)=4", "");
            if (dt != null && dt.Rows.Count > 0)
            {
                re_industry.DataSource = dt;
                re_industry.DataBind();
            }
            dt?.Clear();
            dt?.Dispose();
        }
        public void BindDate()
        {
            _locatyear = "<li class=\"year\"><strong>" + DateTime.Now.Year.ToString() + ":</strong></li>\r\n";
  
            // Starts at the current month, so in October only Oct, Nov and Dec get links of the
            // form /tradeshow/{year}year/{month}month.html.
            for (int i = DateTime.Now.Month; i <= 12; i++)
            {
                _locatyear += "<li><a href=\"/tradeshow/" + DateTime.Now.Year.ToString() + "year/" + i.ToString() + "month.html\">" + txtMonth[i - 1] + "</a> </li>\r\n";

            }
            _nextyear = "<li class=\"year\"><strong>" + DateTime.Now.AddYears(1).Year.ToString() + ":</strong></li>\r\n";
            // Next year always lists all twelve months.
            for (int i = 1; i <= 12; i++)
            {
                _nextyear += "<li><a href=\"/tradeshow/" + DateTime.Now.AddYears(1).Year.ToString() + "year/" + i.ToString() + "month.html\">" + txtMonth[i - 1] + "</a> </li>\r\n";
            }

        }
        public WaitCallback state
        {
            get { return c; }
            set { c = value; }
        }
        public string Forma(string str, int i)
        {
            // With i equal to 1 the text is lower-cased before FormatUrl; any other i uses
            // FormatUrl_1 on the text as given.
            if (i == 1)
                return pf.FormatUrl(str.ToLower());
            else
                return pf.FormatUrl_1(str);
        }
        /// <summary>
        /// Keeps the last lookup result; a later call that finds no rows returns this earlier
        /// value.
        /// </summary>
        public string country = string.Empty;
        public string Country(string str)
        {
            // Null becomes empty and single quotes are doubled inside the literal.
            System.Data.DataTable dt = new TT2011.BLL.B_Nationals().GetDsListCache(0, " cReferred='" + (str ?? "").Replace("'", "''") + "'", "");
            if (dt != null && dt.Rows.Count > 0)
            {
                // If several rows match, the last row's name is kept.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    country = dr["cName"].ToString();
                }
            }
            dt.Clear();
            dt.Dispose();
            // Spaces become underscores, so "United States" gives "United_States".
            return country.Replace(" ", "_");
        }
    }
}
