/*
 * Lists sell offers from the v_supply_user view for the province given in the ikey query
 * parameter, twenty per page. An empty key hands the request to pf.go301Url with an error path.
 * Otherwise the first request HTML-encodes the key into head, reads the page number and binds the
 * repeater. GetCurrentPage computes _pagecount from the _count that BindData filled, and
 * OtherCurrentPage reads that _pagecount, so the markup must call them in that order.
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
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.selloffers
{
    public class province_index : System.Web.UI.Page
    {
        protected ct_top_line ct_top_line1;
        protected ct_head ct_head1;
        protected ct_nav_left ct_nav_left1;
        protected Repeater re_sell;
        protected ct_root ct_root1;
        public string head = string.Empty;
        private string  key;
        public PubFormatter pf = new PubFormatter();
        private int _page =1;
        private int _pagesize =20;
        private int _count=0;
        private int _pagecount = 0;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            if (key != "")
            {
                if (!IsPostBack)
                {
                    // The key is HTML-encoded because head is written into the page.
                    head = HttpUtility.HtmlEncode(key);
                    RequestInfo();
                    BindData();
                }
            }
            else
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page == 0 ? 1 : _page;
        }
        public void BindData()
        {
            string tbName = "v_supply_user";
            string strGetFields = "iUid,iSiid,cSitopic,iDioid,cFormat,cName,cFormat,dSicreate,iElevel ";
            string fldName = "iSiid";
            // Single quotes in the key are doubled so the value stays inside the SQL string
            // literal, and a null key becomes empty.
            string strWhere = " where cProvince = '" + (key ?? "").Replace("'", "''") + "'";
            string order = " order by cProvince";
           
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tbName, strGetFields, fldName, strWhere, order, _page, _pagesize, out _count);
            re_sell.DataSource = dt;
            re_sell.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        public string GetCurrentPage()
        {
            // Ceiling division: 41 rows at 20 per page gives 60 / 20 = 3 pages, and 0 rows gives 0
            // pages.
            _pagecount = (_count + _pagesize - 1) / _pagesize;
            // The key is attribute-encoded before it goes into the href values.
            string urlkey = HttpUtility.HtmlAttributeEncode(key);
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/offers-index/" + urlkey + "-3040-$page$.html", AppConfig.HttpWebSite + "/offers-index/" + urlkey + "-3040-1.html");
        }
        public string OtherCurrentPage()
        {
            string b = "";

            // Same 15-page grouping as above: the body adds 14 to i, so 40 pages give 1-15, 16-30
            // and 31-40, with the block that contains _page shown as a span.
            for (int i = 1; i <= _pagecount; i++)
            {
                if (i <= _page && i + 14 >= _page)
                {
                    b += "<span class=\"cur\">" + i.ToString();
                    b += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    b += "<a href=\"" + AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-3040-" + i + ".html\">" + i;
                    b += "-" + (i + 14 <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
                i = i + 14;
            }
            return b;
        }
        public string Date(string str)
        {
            // Parsed and formatted with the current thread culture, so unparsable text throws.
            return Convert.ToDateTime(str).ToShortDateString();
        }
        public string Level(string str)
        {
            // "2" gives Gold, "1" gives Silver, and any other value, including null, gives Free
            // Member.
            if(str =="2")
                return "Gold Member";
            else if(str=="1")
                return "Silver Member";
            else
                return "Free Member";
        }
        public string Forma(string str)
        {
            return pf.FormatUrl(str);
        }
    }
}
