/*
 * Shows one page of published news items. Page_Load reads the page number, then BindNewsList pulls
 * that page of SystemNews rows through PageCut and binds them to the SystemNewsList repeater, and
 * Seo passes the page to the base class. PageCut also stores the total row count in _count, and
 * GetCurrentPage uses that count to build the pager, so it only gives a correct result after
 * BindNewsList has run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.WebBaseLib;
using TT2011.BLL;

namespace EvmeTro.newsfolder
{
    public partial class list : TT2011.BLL.PageSeo
    {
        private static object bindParam;
        #region page vars
        int _page = 1;
        int _pagesize = 20;
        int _count = 0;
        int _pagecount = 0;
        #endregion
        public PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            RequestInfo();
            BindNewsList(bindParam);
            Seo();
        }

        /// <summary>
        /// 获取查询条件；
        /// </summary>

        private void RequestInfo()
        {

            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A parsed value of 0 becomes page 1. Negative values are not changed here.
            _page = _page == 0 ? 1 : _page;
        }
        /// <summary>
        /// 绑定新闻列表
        /// </summary>
        private void BindNewsList(object obj)
        {
            string ptable = "SystemNews";
            string pfield = "iSnid,iSncid,cStitle,cSlabel,cSimagUrl,iIsimag,cScontent,dSupdate ";
            string porder = "iSnid";
            // Only rows with iSncid 2 and iSstate 1 are listed, with the highest iSnid first.
            string pcondition = " where iSncid=2 and iSstate=1 ";
            string psort = " order by iSnid desc";

            // The out parameter receives the total number of matching rows, not just the rows on
            // this page.
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, ptable, pfield, porder, pcondition, psort, _page, _pagesize, out _count);
            SystemNewsList.DataSource = dt;
            SystemNewsList.DataBind();

            // DataBind has already built the repeater items from these rows, so clearing the table
            // afterwards does not empty the list.
            dt.Clear();
            dt.Dispose();
        }

        /// <summary>
        /// 分页函数
        /// </summary>
        public string GetCurrentPage()
        {
            // This is ceiling division. For example, 45 rows at 20 per page gives 44/20+1 = 3
            // pages, and 40 rows gives 2 pages. With 0 rows, -1/20 truncates to 0, so the result
            // is 1.
            _pagecount = ((this._count - 1) / this._pagesize) + 1;
            // The first URL is a pattern in which $page$ stands for the page number. The second is
            // the plain news address.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/news/$page$.html", AppConfig.HttpWebSite + "/news/");
        }
        // SEO优化加载Title页面关键字页面描述和链接地址
        private void Seo()
        {
            string[] seoValues = new string[] { "", "", "", "" };
            SEO("news", seoValues, _page);
        }
    }
}
