/*
 * Fills the company directory page on its first request: industry categories from a cached query
 * go to the rp_Dir repeater, the ten latest matching news items go to SystemNewsList, then page
 * SEO is applied. Both loaders take an object only to match WaitCallback, so they can be called
 * directly or queued on the thread pool; that argument is ignored.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using TT2011.WebBaseLib;
using TT2011.BLL;
using System.Data;
namespace EvmeTro.companyfolder
{
    public partial class companies : TT2011.BLL.PageSeo
    {
        public PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadCategory("加载分类数据");
                LoadNews("加载new");
                Seo();
            }
        }

        public void QueueLoaders()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(LoadCategory), "加载公司数据");
            ThreadPool.QueueUserWorkItem(new WaitCallback(LoadNews), "加载新闻"); 
        }
        private void LoadCategory(object obj)
        {
            // Selects rows whose cSuperior has length 4; a null or empty result leaves the
            // repeater unbound.
            DataTable dt = new B_DirectoryIndustry().GetDsListCache(0, "len(cSuperior)=4", "");
            if (dt != null && dt.Rows.Count > 0)
            {
                rp_Dir.DataSource = dt;
                rp_Dir.DataBind();
            }
            dt?.Clear();
            dt?.Dispose();
        }
        private void LoadNews(object obj)
        {
            DataSet ds = new B_SystemNews().GetDrList(10, "iSncid=2 and iSstate=1", "dSupdate desc");
            if (ds.Tables.Count > 0)
            {
                SystemNewsList.DataSource = ds;
                SystemNewsList.DataBind();
            }
            ds.Dispose();
        }
        private void Seo()
        {
            string[] field;
            field = new string[] { "", "", "", ""};
            SEO("companies",field);
        }
    }
}
