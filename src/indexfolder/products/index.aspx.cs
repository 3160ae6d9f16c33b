/*
 * Products index page. On the first request it binds the first-level industry categories to the
 * Category repeater and builds two HTML fragments of month links: _locatyear for the current year
 * and _prevyear for the previous one. txtMonth, filled in the constructor, supplies the month
 * names.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.Model;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.products
{
    public partial class index : System.Web.UI.Page
    {

        public TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        public string[] txtMonth;
        public string _locatyear;
        public string _prevyear;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindCategory();
                IndexDate();
            }
        }

        private void BindCategory()
        {
            B_DirectoryIndustry bpi = new B_DirectoryIndustry();
            // The filter keeps categories whose cSuperior code is exactly four characters long,
            // the first prefix length that GetCataNav in the offers list steps through.
            DataTable indusdt = bpi.GetDsListCache(0, "len(cSuperior)=4", "");
            if (indusdt != null && indusdt.Rows.Count > 0)
            {
                Category.DataSource = indusdt;
                Category.DataBind();
            }
            // indusdt may be null, as the binding above allows.
            indusdt?.Clear();
            indusdt?.Dispose();
        }

        public index()
        {
            txtMonth = "January,February,March,April,May,June,July,August,September,October,November,December".Split(',');
        }
        /// <summary>
        /// 根据时间索引产品
        /// </summary>
        public void IndexDate()
        {
            //今年
            _locatyear += "<strong>" + System.DateTime.Now.Year.ToString() + ":</strong><div>";
            // Only months up to the current one are listed; when the month is 3, links for months
            // 1 to 3 are added, such as /products-index/<year>-3-5010-1.html.
            for (int i = 1; i <= DateTime.Now.Month; i++)
                _locatyear += "<a href=\"/products-index/" + System.DateTime.Now.Year + "-" + i + "-5010-1.html\">" + txtMonth[i - 1] + "</a>";
            _locatyear += "</div>";

            //去年
            _prevyear += "<strong>" + System.DateTime.Now.AddYears(-1).Year.ToString() + ":</strong><div>";
            // The previous year lists all twelve months, December first.
            for (int i = 12; i > 0; i--)
                _prevyear += "<a href=\"/products-index/" + System.DateTime.Now.AddYears(-1).Year + "-" + i + "-5010-1.html\">" + txtMonth[i - 1] + "</a>";
            _prevyear += "</div>";
        }
    }
}
