/*
 * Lists sell offers whose topic begins with the "ikey" query value, 20 per page; the key "0"
 * selects topics that start with a digit. Loading, paging and redirecting follow the same path as
 * the province index: PageCut returns one page plus a total count, and GetCurrentPage must compute
 * _pagecount before OtherCurrentPage builds its 15-page ranges.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.WebBaseLib;
using TT2011.BLL;

using TT2011.Model;

namespace EvmeTro.indexfolder.selloffers
{
    public class word_index : System.Web.UI.Page
    {
        public string head = string.Empty;
        public PubFormatter pf = new PubFormatter();
        private string key;
        private int _page = 1;
        private int _pagesize = 20;
        private int _count = 0;
        private int _pagecount = 0;
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected Repeater re_sell;
        protected EvmeTro.controlfolder.ct_root ct_root1;
        protected void Page_Load(object sender, EventArgs e)
        {

            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            if (key != "")
            {
                if (!IsPostBack)
                {
                    // The heading is HTML-encoded, and key "0" is shown as "0-9".
                    head = HttpUtility.HtmlEncode(key);
                    if (key == "0")
                        head = "0-9";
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
        #region 列表页编辑页通用功能
        /// <summary>
        /// 绑定首页数据
        /// </summary> 
        public void BindData()
        {
            string viTableName = "v_supply_user";
            string viFields = "iUid,iSiid,cSitopic,iDioid,cFormat,cName,cFormat,dSicreate,iElevel ";
            string viKey = "iSiid";
            //搜索条件设置开始
            string viWhere = " where 1=1";
            // "0" uses the SQL Server character range "[0-9]%" for a leading digit; any other key
            // is a prefix match with quotes doubled.
            if (key == "0")
                viWhere += " and cSitopic like '[0-9]%'";
            else
                viWhere += " and cSitopic like '" + key.Replace("'", "''") + "%'";
            //搜索条件结束
            string viOrder = " order by cSitopic";//设置排序条件!
            DataTable dt = TT2011.WebBaseLib.PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, viTableName, viFields, viKey, viWhere, viOrder, _page, _pagesize, out _count);// 进行分页查询!
            this.re_sell.DataSource = dt;
            this.re_sell.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        public string GetCurrentPage()
        {
            // Ceiling division of the total row count by 20, e.g. 41 rows give 3 pages.
            _pagecount = (_count + _pagesize - 1) / _pagesize;
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-1040-$page$.html", AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-1040-1.html");
        }
        public string OtherCurrentPage()
        {
            string strReturn = "";
            // Same 15-page grouping as the company index, with the key attribute-encoded in each
            // link.
            for (int i = 1; i <= _pagecount; i += 15)
            {
                if (i <= _page && (i + 14) >= _page)
                {
                    strReturn = strReturn + "<span class=\"cur\">" + i.ToString();
                    strReturn = strReturn + "-" + ((i + 14) <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    strReturn = strReturn + "<a href=\"" + AppConfig.HttpWebSite + "/offers-index/" + HttpUtility.HtmlAttributeEncode(key) + "-1040-" + i.ToString() + ".html\">" + i.ToString();
                    strReturn = strReturn + "-" + ((i + 14) <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
            }
            return strReturn;
        }
        #endregion 
        public string Date(string str)
        {
            return Convert.ToDateTime(str).ToShortDateString();
        }
        public string Level(string str)
        {
            // "2" maps to Gold, "1" to Silver, and every other value to Free.
            if (str == "2") return "Gold Member"; else if (str == "1") return "Silver Member"; else return "Free Member";
        }
        public string Forma(string str)
        {
            return pf.FormatUrl(str);
        }
    }
}
