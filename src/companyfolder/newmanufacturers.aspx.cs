/*
 * Lists manufacturers in a repeater, binding the first table returned by the company business
 * layer on first load. The markup can call FormatMainProduct to turn a semicolon-separated product
 * string into links to each product's listing page.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.companyfolder
{
    public class newmanufacturers : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_companies ct_head_companies1;
        protected Repeater NewManufacturers;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        private PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindManufacturers();
            }
        }

        private void BindManufacturers()
        {
            DataSet dt = new B_ComFounda().GetManufacturers();
            // Binds only when the DataSet holds a table, so an empty result leaves the repeater
            // unbound.
            if (dt.Tables.Count > 0)
            {
                NewManufacturers.DataSource = dt.Tables[0];
                NewManufacturers.DataBind();
            }
            dt.Dispose();
        }

        /// <summary>
        /// Each ';'-separated item becomes a link to "{site}/{FormatUrl(item)}-products/" followed
        /// by &amp;nbsp;. For example, "Pumps;Valves" yields two links. An empty string yields one
        /// link with empty text, and str must not be null.
        /// </summary>
        public string FormatMainProduct(string str)
        {
            string result = "";
            string[] content = str.Split(';');
            for (int i = 0; i < content.Length; i++)
            {
                result += string.Format("<a href=\"{0}/{1}-products/\">{2}</a>&nbsp;", AppConfig.HttpWebSite, pf.FormatUrl(content[i]), content[i]);
            }
            return result;
        }
    }
}
