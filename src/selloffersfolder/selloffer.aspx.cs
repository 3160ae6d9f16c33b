/*
 * Shows the newest supply offers in the newoffer repeater and sets the page's SEO data. The
 * remaining public methods format row values into links for that output.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.BLL;
using TT2011.WebBaseLib;
using System.Text;

namespace EvmeTro.selloffersfolder
{
    public partial class selloffer : PageSeo
    {
        PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindNewOffers();
            Seo();
            
        }

        #region Getdata
        /// <summary>
        /// 最新供应
        /// </summary>
        public void BindNewOffers()
        {
            DataSet newds = new B_SupplyInformation().newSupply();
            // Binding happens only when the data set has at least one table; the set is disposed
            // either way.
            if (newds.Tables.Count > 0)
            {
                this.newoffer.DataSource = newds;
                this.newoffer.DataBind();

            }
            newds.Dispose();
        }
        #endregion

        #region Format
        public string GetFormatURL(string str)
        {
            return pf.FormatUrl(str);
        }
        /// <summary>
        /// 格式化TAGS变为连接
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatTags(string str)
        {
            StringBuilder sbTags = new StringBuilder();
            // Semicolons are treated like commas, so 'a;b,,c' splits into a, b, an empty piece and
            // c; blank pieces are skipped.
            string[] arr = str.Replace(";", ",").Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].Trim() != "")
                {
                    sbTags.Append("<a href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(arr[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(arr[i]) + "\" >" + HttpUtility.HtmlEncode(arr[i]) + "</a>,");
                }
            }

            // Drops the trailing comma after the last link; when there are no links, the result is
            // an empty string.
            if (!string.IsNullOrEmpty(sbTags.ToString())) str = sbTags.ToString().Substring(0, sbTags.ToString().Length - 1);
            else str = "";
            sbTags.Clear();
            return str;
        }
        #endregion
        #region SEO
        private void Seo()
        {
            string[] str;
            str = new string[] { "", "", "", "" };
            // Four empty strings are passed along with the key hot-index-newselloffers.
            base.SEO("hot-index-newselloffers", str);
        }
        #endregion
    }
}
