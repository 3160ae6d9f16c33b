/*
 * Country detail page: reads the "country" query value and loads the B_NationalInfo row whose
 * cReferred equals it. It copies the row's first five columns into txtItem and passes the full
 * name and country code to the countryleft control. An empty value goes to the error page, and a
 * value with no matching row redirects to /tradeshow.html.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
using TT2011.BLL;

namespace EvmeTro.servicefolder.country
{
    public class _default : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.servicefolder.controlfolder.countryleft countryleft1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        public PubFormatter pf = new PubFormatter();

        private string _country = "";
        public string countryname = string.Empty;
        /// <summary>
        /// Splitting five commas gives six empty strings. GetModel fills indices 0 to 4, and index
        /// 4 ends up as the map image path.
        /// </summary>
        public string[] txtItem = ",,,,,".Split(',');
        private bool _state = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            _country = pf.SafeRequestStringToString(Request.QueryString["country"]);
            if (_country != "")
            {
                if (!IsPostBack)
                {
                    GetModel();
                }
            }
            else
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }

        #region 根据id获取实体类
        private void GetModel()
        {
            // Single quotes are removed from the value before it is placed inside the quoted
            // filter.
            System.Data.DataSet ds = new B_NationalInfo().GetDsList1(" cReferred='" + _country.Replace("'", "") + "'");
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                _state = true;
                // Columns are copied by position, so the order of the result's first five columns
                // decides what each txtItem entry holds.
                for (int i = 0; i < 5; i++)
                {
                    txtItem[i] = ds.Tables[0].Rows[0][i].ToString();
                }
            }
            ds.Dispose();
            if (!_state)
            {
                // Response.Redirect with only a URL ends the response, so the assignments below
                // run only when a row was found.
                Response.Redirect("/tradeshow.html");
            }
            // Index 4 holds a file name, which is prefixed with the style path and the country map
            // folder.
            txtItem[4] = PublicClass.EvmeTroStylePath + "/mediafolder/images/country/map/" + txtItem[4];
            countryleft1.FullName = txtItem[0];
            countryname = txtItem[0];                        
            countryleft1.Country = _country;
        }
        #endregion
    }
}
