/*
 * Companies index page. It binds the industry categories whose cSuperior is four characters long
 * to re_industry, and builds month-by-month archive links for the current and previous year; both
 * happen only on the first request. The constructor prepares the English month names that BindDate
 * looks up by month number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro;
using TT2011.WebBaseLib;
using EvmeTro.controlfolder;
namespace EvmeTro.indexfolder.companies
{
    public class index : System.Web.UI.Page
    {
        protected ct_top_line ct_top_line1;
        protected ct_head ct_head1;
        protected ct_nav_left ct_nav_left1;
        protected Repeater re_industry;
        protected ct_root ct_root1;
        public string[] txtMonth;
        public string _locatyear;
        public string _prevyear;
        private PubFormatter pf;

        public index()
        {
            string txt = "January,February,March,April,May,June,July,August,September,October,November,December";
            txtMonth = txt.Split(',');
            pf = new PubFormatter();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindIndustry();
                BindDate();
            }
        }
        public void BindIndustry()
        {
            DataTable dt = new TT2011.BLL.B_DirectoryIndustry().GetDsListCache(0, "len(cSuperior)=4", "");
            // Binding is skipped for a null or empty result.
            if (dt != null && dt.Rows.Count > 0)
            {
                re_industry.DataSource = dt;
                re_industry.DataBind();
            }
            // Skipped when dt is null.
            dt?.Clear();
            dt?.Dispose();
        }
        public void BindDate()
        {
            // The current year lists months 1 up to the current month in ascending order, so in
            // March only January to March appear.
            _locatyear = "<strong>" + DateTime.Now.Year.ToString() + ":</strong><div>";
            for (int i = 1; i <= System.DateTime.Now.Month; i++)
            {
                // txtMonth[i - 1] is used because months count from 1 and the array from 0.
                _locatyear = _locatyear + "<a href=\"/companies-index/" + System.DateTime.Now.Year + "-" + i + "-5020-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _locatyear += "</div>";

            // The previous year lists all twelve months, December first.
            _prevyear = "<strong>" + System.DateTime.Now.AddYears(-1).Year.ToString() + ":</strong><div>";
            for (int i = 12; i > 0; i--)
            {
                _prevyear = _prevyear + "<a href=\"/companies-index/" + System.DateTime.Now.AddYears(-1).Year + "-" + i + "-5020-1.html\">" + txtMonth[i - 1] + "</a>";
            }
            _prevyear += "</div>";
        }
        public string Forma(string str)
        {
            return pf.FormatUrl1(str);
        }
    }
}
