/*
 * Shows one section of country information chosen by the country and class query values. Page_Load
 * requires both values and otherwise issues a 301 to the error page. GetModel loads the country's
 * rows and builds the heading and section HTML in `content`. It also passes the full name and
 * country key to the left-side country control.
 */
using System;
using System.Data;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.servicefolder.country
{

    public class detail : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.servicefolder.controlfolder.countryleft countryleft1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        public PubFormatter pf = new PubFormatter();
        private string _country = "";
        public string content = string.Empty;
        public string countryname = string.Empty;
        private bool _state = false;
        /// <summary>
        /// Section number from the query. Values 1 to 11 pick a heading and a column, and 0
        /// triggers the error redirect.
        /// </summary>
        private int iClass;

        protected void Page_Load(object sender, EventArgs e)
        {
            _country = pf.SafeRequestStringToString(Request.QueryString["country"]);
            iClass = pf.SafeRequestStringToInt(Request.QueryString["class"]);
            // The single `&` evaluates both sides, and both values must be present.
            if ((_country != "") & (iClass != 0))
            {
                if (!IsPostBack)
                {
                    GetModel();
                }
            }
            else
            {
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
        }

        private void GetModel()
        {
            // Single quotes are removed from the country key before it goes into the cReferred
            // filter text.
            DataSet ds = new B_NationalInfo().GetDrList(" cReferred='" + _country.Replace("'", "") + "'");
            if (ds.Tables.Count > 0)
            {
                // Each row rebuilds content from scratch, so when several rows match, the last one
                // is what the page shows.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    countryleft1.FullName = ds.Tables[0].Rows[i]["cFullName"].ToString();
                    countryname = ds.Tables[0].Rows[i]["cFullName"].ToString();
                    content = "<div id=\"hright\"><h1>";
                    // Each class maps to a heading suffix and a column. For example, 4 gives
                    // "-ECONOMIC INDICATORS" with cEconomic, and 11 gives "-CHECK LIST" with
                    // cCheck. A class above 11 leaves only the opening markup and the closing div.
                    if (iClass == 1)
                    {
                        content += countryname + "-GENERAL INFORMATION</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cSummarized"];
                    }
                    if (iClass == 2)
                    {
                        content += countryname + "-MARKET ACCESS</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cMarketChain"];
                    }
                    if (iClass == 3)
                    {
                        content += countryname + "-PRACTICAL INFORMATION</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cPractical"];
                    }
                    if (iClass == 4)
                    {
                        content += countryname + "-ECONOMIC INDICATORS</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cEconomic"];
                    }
                    if (iClass == 5)
                    {
                        content += countryname + "-DOING BUSINESS</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cLifestyle"];
                    }
                    if (iClass == 6)
                    {
                        content += countryname + "-AGRICULTURE</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cAgriculture"];
                    }
                    if (iClass == 7)
                    {
                        content += countryname + "-TAXES ACCOUNTING</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cTax"];
                    }
                    if (iClass == 8)
                    {
                        content += countryname + "-LABOUR MARKET</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cLabor"];
                    }
                    if (iClass == 9)
                    {
                        content += countryname + "-MEDIA</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cMedia"];
                    }
                    if (iClass == 10)
                    {
                        content += countryname + "-USEFUL LINKS</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cUseful"];
                    }
                    if (iClass == 11)
                    {
                        content += countryname + "-CHECK LIST</h1><div class=\"con\">";
                        content += ds.Tables[0].Rows[i]["cCheck"];
                    }
                    content += "</div>";
                }
            }
            // The country key is passed to the left control even when no rows matched.
            countryleft1.Country = _country;
            ds.Dispose();
        }
    }
}
