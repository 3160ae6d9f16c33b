/*
 * Shows the list of new products. On load, the first table returned by B_Products.newproducts is
 * bound to the newpro repeater, and the SEO key "hot-index-newproducts" is then applied with four
 * empty values. The public helpers turn tag strings into product links and are not called inside
 * this class.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.BLL;
using System.Text;
using TT2011.WebBaseLib;
using KaShang.Net.Models;
using KaShang.Net.DataSources;
using EvmeTro.controlfolder;

namespace EvmeTro.productsfolder
{
    public class newproducts : PageSeo
    {
        protected ct_top_line ct_top_line1;
        protected ct_head_products ct_head_products1;
        protected Repeater newpro;
        protected ct_right ct_right1;
        protected ct_root ct_root1;

        PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BindNewPros();
            Seo();
        }
        /// <summary>
        /// 绑定产品列表
        /// </summary>
        public void BindNewPros()
        {
            DataSet ds = new B_Products().newproducts();//新产品列表

            // With no tables, the repeater is left unbound.
            if (ds.Tables.Count > 0)
            {
                newpro.DataSource = ds.Tables[0];
                newpro.DataBind();
            }
            ds.Dispose();
        }
        public string GetFormatURL(string str)
        {
            return pf.FormatUrl(str);
        }
        public string GetFormatTags(string str)
        {
            StringBuilder sb=new StringBuilder();
            // Semicolons count as commas, e.g. "a;b,,c" splits into "a", "b", "" and "c"; the
            // blank entry is skipped, and each other entry becomes an encoded link to its
            // "-products/" page followed by a comma.
            string[] strr = str.Replace(";", ",").Split(',');
            for (int i = 0; i < strr.Length; i++)
            {
                if(strr[i].Trim()!="")
                sb.Append("<a href=\"" +AppConfig.HttpWebSite +"/" + HttpUtility.HtmlAttributeEncode(GetFormatURL(strr[i])) + "-products/\" title=\"" + HttpUtility.HtmlEncode(strr[i]) + "\">" + HttpUtility.HtmlEncode(strr[i]) + "</a>,");
            }
            // The trailing comma is cut off, and no non-blank tags gives an empty string.
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";
            sb.Clear();
            return str;
        }
        /// <summary>
        /// SEO
        /// </summary>
        private void Seo()
        {
            string[] seoValues = { "", "", "", "" };
            SEO("hot-index-newproducts",seoValues);
        }
    }
}
