/*
 * Lists companies whose province equals the "ikey" query value, 20 per page. If the key is
 * missing, the page sends a 301 redirect to the error page. On the first request it reads the page
 * number and fetches one page from the company view through PageCut, which also returns the total
 * row count. GetCurrentPage computes the page count from that total, so it must run before
 * OtherCurrentPage, which groups pages into ranges of 15. Date and keys format row values.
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

namespace EvmeTro.indexfolder.companies
{
    public class province_index : System.Web.UI.Page
    {
        /// <summary>
        /// Heading text, set to the raw province key.
        /// </summary>
        public string head = string.Empty;
        public PubFormatter pf = new PubFormatter();
        private int _page = 1;
        private int _pagesize = 20;
        private int _count = 0;
        private int _pagecount = 0;
        private string key;
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected Repeater re_com;
        protected EvmeTro.controlfolder.ct_root ct_root1;
        protected void Page_Load(object sender, EventArgs e)
        {
            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]);
            // An empty key triggers a 301 redirect to the error page, with the requested URL in
            // the query string.
            if (key != "")
            {
                // Postbacks do not rebind; the data is loaded only on the first request.
                if (!IsPostBack)
                {
                    head = key;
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
            // A page value of 0 is treated as page 1.
            _page = _page == 0 ? 1 : _page;
        }
        #region 列表页编辑页通用功能
        /// <summary>
        /// 绑定首页数据
        /// </summary> 
        public void BindData()
        {
            // Filters on exact province with single quotes doubled for the SQL literal, e.g.
            // O'Neil becomes 'O''Neil', and sorts by company name.
            string viTableName = "view_company_ind";
            string viFields = "iCfid,cName,dName,cWebSite,dCreateTime ";
            string viKey = "iCfid";
            //搜索条件设置开始
            string viWhere = @" where cProvince = '" + key.Replace("'", "''") + "'";
            //搜索条件结束
            string viOrder = " order by cName";//设置排序条件!
            // Returns only the requested page and sets _count to the total number of matching
            // rows.
            DataTable dt = TT2011.WebBaseLib.PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, viTableName, viFields, viKey, viWhere, viOrder, _page, _pagesize, out _count);// 进行分页查询!
            this.re_com.DataSource = dt;
            this.re_com.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        public string GetCurrentPage()
        {
            // Ceiling division, e.g. 45 rows at 20 per page give 3 pages, and 0 rows give 0.
            // OtherCurrentPage depends on the value set here.
            _pagecount = (_count + _pagesize - 1) / _pagesize;
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/companies-index/" + key + "-2020-$page$.html", AppConfig.HttpWebSite + "/companies-index/" + key + "-2020-1.html");
        }
        public string OtherCurrentPage()
        {
            string strReturn = "";
            // Pages are grouped in blocks of 15. E.g. with 40 pages and current page 17, 1-15 is a
            // link, 16-30 is the current span and 31-40 is a link.
            for (int i = 1; i <= _pagecount; i += 15)
            {
                if (i <= _page && (i + 14) >= _page)
                {
                    strReturn = strReturn + "<span class=\"cur\">" + i.ToString();
                    strReturn = strReturn + "-" + ((i + 14) <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</span>&nbsp;";
                }
                else
                {
                    strReturn = strReturn + "<a href=\"" + AppConfig.HttpWebSite + "/companies-index/" + key + "-2020-" + i.ToString() + ".html\">" + i.ToString();
                    strReturn = strReturn + "-" + ((i + 14) <= _pagecount ? (i + 14).ToString() : _pagecount.ToString()) + "</a>&nbsp;";
                }
            }
            return strReturn;
        }
        #endregion 
        public string Date(string str)
        {
            // Parses with the current culture and returns its short date form.
            return Convert.ToDateTime(str).ToShortDateString();
        }
        /// <summary>
        /// 公司类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string keys(string str)
        {
            // Maps comma-separated type codes 1 to 9 to labels and drops unknown codes; e.g. "1,3"
            // gives "Manufacturer,Buying Office".
            string result = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                string[] strlist = str.Split(',');

                for (int i = 0; i < strlist.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strlist[i]))
                    {
                        switch (strlist[i])
                        {
                            case "1": result += "Manufacturer,"; break;//生产厂家 
                            case "2": result += "Trading Company,"; break;//贸易公司 
                            case "3": result += "Buying Office,"; break;//采购办事处 
                            case "4": result += "Agent,"; break;//代理
                            case "5": result += "Distributor/Wholesaler,"; break;//经销商/批发商 
                            case "6": result += "Government ministry/Bureau/Commission,"; break;//政府部门局委会 
                            case "7": result += "Association,"; break;//行业协会 
                            case "8": result += "Business Service (Transportation, finance, travel, Ads, etc),"; break;//商业服务 
                            case "9": result += "Other,"; break;//其他组织
                        }
                    }
                }
            }
            // Removes the trailing comma.
            if (result.Length > 1)
                result = result.Substring(0, result.Length - 1);

            return result;
        }
    }
}
