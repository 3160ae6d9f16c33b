/*
 * Builds the shopping basket from the "Basket_ProductIds" cookie, which holds '|'-separated
 * entries of the form type-id. GetBasket runs on every request, including postbacks. It sorts the
 * ids into products (type "1") and supply offers (any other type), loads each group through its
 * business class, and binds one combined table to re_basket. Forma builds each row's link,
 * choosing the products or tradeleads URL by the same type flag.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro.controlfolder;
using TT2011.WebBaseLib;
using TT2011.BLL;
using TT2011.Model;

namespace EvmeTro.commfolder
{
    public class basket : System.Web.UI.Page
    {
        protected ct_top_line ct_top_line1;
        protected ct_head ct_head1;
        protected Repeater re_basket;
        protected ct_root ct_root1;
        private string productIds = "";
        private string offerIds = "";
        PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {
            GetBasket();
        }
        public void GetBasket()
        {
            // The cookie value is filtered and URL-decoded before parsing; an empty value leaves
            // the repeater unbound.
            string cookieValuePre = Server.UrlDecode(PubWebDP.FilterData(PubCookieFunc.GetCookie("Basket_ProductIds")));
            if (cookieValuePre != "")
            {
                string[] idArray = cookieValuePre.Split('|');
                // Only the first 20 entries are read, and any further entries are ignored.
                for (int i = 0; i < (idArray.Length > 20 ? 20 : idArray.Length); i++)
                {
                    string[] item = idArray[i].Split('-');
                    int id;
                    // Entries without a '-' or with a non-integer id are skipped, so only parsed
                    // integers reach the id lists. For example, "1-42|2-7|junk" gives productIds
                    // "42," and offerIds "7,".
                    if (item.Length > 1 && int.TryParse(item[1], out id))
                    {
                        if (item[0] == "1")
                            productIds += id + ",";
                        else
                            offerIds += id + ",";
                    }
                }
                DataTable tt = new DataTable();
                DataTable gt = new DataTable();
                // A length above 1 means at least one id and its comma were added; the trailing
                // comma is cut before the "id in (...)" filter is built.
                if (productIds.Length > 1)
                {
                    productIds = productIds.Substring(0, productIds.Length - 1);
                    tt = new B_Products().Getsdr("id in (" + productIds + ")").Tables[0];
                }
                if (offerIds.Length > 1)
                {
                    offerIds = offerIds.Substring(0, offerIds.Length - 1);
                    gt = new B_SupplyInformation().Getsdr("id in (" + offerIds + ")").Tables[0];
                }
                // With no product rows, the offer table is bound on its own.
                if (tt == null || tt.Rows.Count==0)
                {
                    re_basket.DataSource = gt;
                    re_basket.DataBind();
                    tt.Dispose();
                    gt.Dispose();
                    return;
                }
                // Otherwise the offer rows are appended to the product table with ImportRow, so
                // the repeater binds one table that uses the product table's columns.
                if (gt != null && gt.Rows.Count > 0)
                {
                    foreach (DataRow r in gt.Rows)
                        tt.ImportRow(r);
                }
                re_basket.DataSource = tt;
                re_basket.DataBind();
                tt.Dispose();
                gt.Dispose();
            }

        }
        public string Forma(string str1, string str2, string str3, string str4,string str5)
        {
            // Type "1" gives the products URL from str2, str3 and the formatted str4. Any other
            // type gives the tradeleads URL, which joins the formatted str5 and str4 with a
            // hyphen.
            if (str1 == "1")
            {
                return AppConfig.HttpWebSite + "/products/u" + str2 + "p" + str3 + "/" + pf.FormatUrl(str4) + ".html";

            }
            else
            {
                return AppConfig.HttpWebSite + "/tradeleads/u" + str2 + "p" + str3 + "/" + pf.FormatUrl(str5) + "-" + pf.FormatUrl(str4) + ".html";
            }
            
        }
    }
}
