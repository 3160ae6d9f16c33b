/*
 * Manufacturers page. On the first request only, Page_Load binds the first table returned by
 * GetManufacturers to the Manufacturers repeater and then calls the base SEO method with the
 * "hot-index-newmanufacturers" key; postbacks skip both steps. FormatMainProduct is public and
 * turns a semicolon-separated product list into HTML links, one per product.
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

namespace EvmeTro.companyfolder
{
    public partial class manufacturers : TT2011.BLL.PageSeo
    {
        private TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindManufacturers();
                Seo();
            }
        }

        /// <summary>
        /// 绑定厂商
        /// </summary>
        private void BindManufacturers()
        {
            DataSet ds = new B_ComFounda().GetManufacturers();
            // A data set without tables leaves the repeater unbound, and the data set is disposed
            // in either case.
            if (ds.Tables.Count > 0)
            {
                Manufacturers.DataSource = ds.Tables[0];
                Manufacturers.DataBind();
            }
            ds.Dispose();
        }

        /// <summary>
        /// 主营产品
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string  FormatMainProduct(string str)
        {
            string _sellstr = "";
            // Example: "Pumps;Valves" yields two links, to HttpWebSite/<FormatUrl of
            // Pumps>-products/ and likewise for Valves, each with HTML-encoded text. An empty
            // string still yields one link with empty text, and null throws.
            string[] products = str.Split(';');
            for (int i = 0; i < products.Length; i++)
            {
                // Each link ends with &nbsp;, so the result has a trailing space.
                _sellstr += string.Format("<a href=\"{0}/{1}-products/\">{2}</a>&nbsp;", AppConfig.HttpWebSite, pf.FormatUrl(products[i]), HttpUtility.HtmlEncode(products[i]));
            }
            return _sellstr;
        }

        #region SEO
        /// <summary>
        /// SEO设置
        /// </summary>
        private void Seo()
        {
            string[] PageListSeo = new string[] { 
                "",
                "",
                "",
                "",
            };
            SEO("hot-index-newmanufacturers",PageListSeo);
           
        }
        #endregion
    }
}
