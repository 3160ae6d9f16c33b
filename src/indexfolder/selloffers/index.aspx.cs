/*
 * Builds the sell-offer index page: a repeater of industries and two month-link lists for browsing
 * offers by date. The constructor prepares month names and the formatter. On first load, Page_Load
 * binds industries and fills the two year strings that the markup reads.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.indexfolder.selloffers
{
    public class index : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_nav_left ct_nav_left1;
        protected Repeater re_industry;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        public string[] txtMonth;
        public string _locatyear;
        public string _prevyear;
        private PubFormatter pf;
        public index()
        {
            // Indexed by month minus one, so January is entry 0.
            txtMonth = "January,February,March,April,May,June,July,August,September,October,November,December".Split(',');
            pf = new PubFormatter();
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BindIndustry();
                BindDate();
            }
        }

        /// <summary>
        /// 产品行业绑定
        /// </summary>
        public void BindIndustry()
        {
            // Takes only industries whose cSuperior value is four characters long.
            DataTable dt = new B_DirectoryIndustry().GetDsListCache(0, "len(cSuperior)=4", "");
            if (dt != null && dt.Rows.Count > 0)
            {
                re_industry.DataSource = dt;
                re_industry.DataBind();
            }
            // The null-conditional calls cover a null result from the cache lookup.
            dt?.Clear();
            dt?.Dispose();
        }

        /// <summary>
        /// The current year lists January up to the current month. The previous year lists all
        /// twelve months from December down to January. Each link has the form
        /// "/offers-index/{year}-{month}-5040-1.html".
        /// </summary>
        public void BindDate()
        {
            _locatyear = "<strong>" + System.DateTime.Now.Year.ToString() + ":</strong><div>";
            for (int i = 1; i <= System.DateTime.Now.Month; i++)
            {
                _locatyear += "<a href=\"/offers-index/" + System.DateTime.Now.Year.ToString() + "-" + i.ToString() + "-5040-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _locatyear += "</div>";
            _prevyear = "<strong>" + System.DateTime.Now.AddYears(-1).Year.ToString() + ":</strong><div>";
            for (int i = 12; i > 0; i--)
            {
                _prevyear += "<a href=\"/offers-index/" + System.DateTime.Now.AddYears(-1).Year.ToString() + "-" + i.ToString() + "-5040-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _prevyear += "</div>";
        }

        public string Forma(string str)
        {
            return pf.FormatUrl1(str);
        }

    }
}
