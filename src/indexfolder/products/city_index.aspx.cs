/*
 * Lists products with iState 2 whose city matches the ikey query value, 20 per page, and builds
 * the paging links for that listing. Page_Load always reads the query values through RequestInfo
 * and redirects to the error page when the key, province or country is empty. It binds the rows
 * only on first load. GetCurrentPage sets _pagecount from the total that BindProducts leaves in
 * _count, so OtherCurrentPage gives links only after GetCurrentPage has run.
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

namespace EvmeTro.indexfolder.products
{
    public class city_index : System.Web.UI.Page
    {
        #region 页面代码

        protected ct_top_line ct_top_line1;

        protected ct_head ct_head1;

        protected ct_nav_left ct_nav_left1;

        protected System.Web.UI.WebControls.Repeater Products;

        protected ct_root ct_root1;
        #endregion

        public TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        string key, province, country;
        int _page = 1;
        int _pagesize = 20;//每页显示数
        int _count = 0;//总数
        int _pagecount = 0;//总页数

        protected void Page_Load(object sender, EventArgs e)
        {
            RequestInfo();
            if (key != "" && province != "" && country != "")
            {
                if (!IsPostBack) { BindProducts(); }
            }
            else { pf.go301Url("/error.aspx?meg=" + Request.Url); }
        }
        public string head = string.Empty;
        private void RequestInfo()
        {
            key = pf.SafeRequestStringToString(Request.QueryString["ikey"]); //关键字
            // head holds the key HTML-encoded for display, while key itself stays unencoded for
            // the filter and the links.
            head = HttpUtility.HtmlEncode(key);
            province = pf.SafeRequestStringToString(Request.QueryString["cpro"]);//供应地省或州，
            country = pf.SafeRequestStringToString(Request.QueryString["country"]);//供应地国家，
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = (_page == 0) ? 1 : _page;
        }
        private void BindProducts()
        {
            string tbn = "v_pro_Industry_members";//关键字搜索供求产品信息
            string fn = "iPid,cProductName,dUpdateTime,iDioid,cName,iElevel,iUid "; //字段
            string pk = "iPid"; //索引
            // Only key filters the rows, matched against cCity; province and country appear only
            // in the links. Single quotes are doubled, so a key such as it's becomes 'it''s' in
            // the SQL text.
            string tj = " where iState=2 and cCity ='" + (key ?? "").Replace("'", "''") + "'"; //条件              
            string order = " order by dUpdateTime desc";//排序
            DataTable dt = TT2011.WebBaseLib.PubWebControlsFunc.PageCut(TT2011.WebBaseLib.DbHelperServer.eConfig.evmetro, tbn, fn, pk, tj, order, _page, _pagesize, out _count);
            Products.DataSource = dt;
            Products.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        /// <summary>
        /// 格式化显示商铺级别
        /// </summary>
        public string FormatRank(string str)
        {
            string rs = "";
            // Maps the member level code to a label: 0 is free, 1 is silver and 2 is gold. Any
            // other value yields an empty string.
            switch (str)
            {
                case "0":
                    rs = "Free Member"; //免费会员
                    break;
                case "2":
                    rs = "Gold Medal";
                    break;
                case "1":
                    rs = "silver Medal"; //高级会员
                    break;

            }
            return rs;
        }

        public string GetCurrentPage()
        {
            // This formula always gives at least one page. 45 rows make 44 / 20 + 1 = 3, and 0
            // rows make -1 / 20 + 1 = 1, because integer division truncates toward zero.
            _pagecount = (_count - 1) / _pagesize + 1; //计算总页数
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/products-index/" + key + "-" + province + "-" + country + "-3020-$page$.html"
                                                                  , AppConfig.HttpWebSite + "/products-index/" + key + "-" + province + "-" + country + "-3020-1.html");
        }

        public string OtherCurrentPage()
        {
            string _sp = "";
            // Pages are grouped in blocks of 15. The block containing _page is shown as a span and
            // every other block as a link to its first page, with the last block's upper bound
            // capped at _pagecount.
            for (int i = 1; i <= _pagecount; i = i + 15)
            {
                if (i <= _page & (i + 14) >= _page)
                {
                    _sp = _sp + "<span class=\"cur\">" + i;
                    _sp = _sp + "-" + (((i + 14) <= _pagecount) ? (i + 14) : _pagecount) + "</span>&nbsp;";
                }
                else
                {
                    _sp = _sp + "<a href=\"" + AppConfig.HttpWebSite + "/products-index/" + key + "-" + province + "-" + country + "-3020-" + i + ".html\">" + i + "";
                    _sp = _sp + "-" + (((i + 14) <= _pagecount) ? (i + 14) : _pagecount) + "</a>&nbsp;";
                }
            }
            return _sp;
        }
    }
}
