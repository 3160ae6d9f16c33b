/*
 * Writes an XML sitemap for one member when pagecode is "userrss" and uid is a positive integer.
 * UserrssReplace loads the member through GetModelCache and emits fixed entries for the company
 * page, product list and site page. When the member's iState is 1, it also adds one entry per
 * product and per trade lead. A "{tradelead}" placeholder reserves the slot after the product list
 * entry for a trade-lead list entry, and that slot is filled only when the member has leads.
 */
using System;
using System.Web;
using System.Web.UI;
namespace EvmeTro.showroomfolder
{
  public class userrss1 : System.Web.UI.Page
    {
        private TT2011.WebBaseLib.PubFormatter Pfor = new TT2011.WebBaseLib.PubFormatter();
        private TT2011.Model.M_view_userdetails Mvu = new TT2011.Model.M_view_userdetails();
        private TT2011.BLL.B_view_userdetails Bvu = new TT2011.BLL.B_view_userdetails();
        private int iuid = 0;//用户id
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before any check, so every response from this page is sent as text/xml, even
            // when nothing is written.
            Response.ContentType = "text/xml";
            // Any other pagecode value writes nothing.
            if (TT2011.WebBaseLib.PubWebDP.getQueryValue("pagecode") == "userrss")//sitemap 功能
            {
                //通过iuid获取用户相关的产品
                if (!string.IsNullOrEmpty(TT2011.WebBaseLib.PubWebDP.getQueryValue("uid")))//用户id
                {
                    iuid = Pfor.SafeRequestStringToInt(TT2011.WebBaseLib.PubWebDP.getQueryValue("uid"));
                    // A uid that parses to zero or less is treated as an error.
                    if (iuid <= 0)
                        ErrorRedirect.Rewrite("user_id_error");
                    else
                    {
                        Response.Write(UserrssReplace(iuid));

                    }

                }
                else
                    ErrorRedirect.Rewrite("user_id_error");
            }
        }
        public string UserrssReplace(int iuid)
        {
            Mvu = Bvu.GetModelCache(iuid.ToString());
            // A null model goes to ErrorRedirect.Rewrite with "userid_error".
            RewriteIfNull(Mvu, "userid_error");


            // A member whose iState is not 1 is sent to the site's home URL through go301Url.
            if (Mvu.iState != 1)
                Pfor.go301Url("http://www.evmetro.example");



            string returnStr = "";
            string returnTrade = "";
            returnStr += "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n";
            returnStr += "<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\r\n";

            returnStr += "<url>\r\n";
            returnStr += "<loc>" + AppConfig.HttpWebSite + "/companies/u" + iuid + "</loc>\r\n";
            // The fixed entries use the member's dEmbegin as lastmod, formatted yyyy-MM-dd.
            returnStr += "<lastmod>" + Mvu.dEmbegin.ToString("yyyy-MM-dd") + "</lastmod>\r\n";
            returnStr += "<changefreq>always</changefreq>\r\n";
            returnStr += "<priority>0.8</priority>\r\n";
            returnStr += "</url>\r\n";

            returnStr += "<url>\r\n";
            returnStr += "<loc>" + AppConfig.HttpWebSite + "/product_list/u" + iuid + "/all-products.html</loc>\r\n";
            returnStr += "<lastmod>" + Mvu.dEmbegin.ToString("yyyy-MM-dd") + "</lastmod>\r\n";
            returnStr += "<changefreq>always</changefreq>\r\n";
            returnStr += "<priority>1.0</priority>\r\n";
            returnStr += "</url>\r\n";

            // Placeholder that keeps the trade-lead list entry between the product list and site
            // entries; it is replaced further down.
            returnStr += "{tradelead}";

            returnStr += "<url>\r\n";
            returnStr += "<loc>" + AppConfig.HttpWebSite + "/companies/u" + iuid + "/site.html</loc>\r\n";
            returnStr += "<lastmod>" + Mvu.dEmbegin.ToString("yyyy-MM-dd") + "</lastmod>\r\n";
            returnStr += "<changefreq>always</changefreq>\r\n";
            returnStr += "<priority>1.0</priority>\r\n";
            returnStr += "</url>\r\n";







            System.Data.DataTable dt = new System.Data.DataTable();

            // Product and trade-lead entries are added only for iState 1, which is also the only
            // state where the placeholder gets replaced.
            if (Mvu.iState == 1)//判断是否为过期
            {
                //获取该用户下的产品
                TT2011.BLL.B_Products bpro = new TT2011.BLL.B_Products();
                dt = bpro.GetAllListCache(iuid.ToString());

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    returnStr += "<url>\r\n";
                    // Product URLs take the form /products/u{uid}p{iPid}/{name}.html, where the
                    // name passes through FormatUrl and then FormatUrls.
                    returnStr += "<loc>" + AppConfig.HttpWebSite + "/products/u" + iuid + "p" + dt.Rows[i]["iPid"] + "/" + FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString())) + ".html</loc>\r\n";
                    returnStr += "<lastmod>" + Convert.ToDateTime(dt.Rows[i]["dUpdateTime"]).ToString("yyyy-MM-dd") + "</lastmod>\r\n";
                    returnStr += "<changefreq>always</changefreq>\r\n";
                    returnStr += "<priority>1.0</priority>\r\n";
                    returnStr += "</url>\r\n";
                }
                //获取供应信息的html

                TT2011.BLL.B_SupplyInformation bSp = new TT2011.BLL.B_SupplyInformation();
                // dt now holds the member's supply records, which the placeholder step and the
                // loop below both use.
                dt = bSp.GetAllListCache(iuid.ToString());
                if (dt.Rows.Count > 0)
                {
                    returnTrade += "<url>\r\n";
                    returnTrade += "<loc>" + AppConfig.HttpWebSite + "/tradeleads_list/u" + iuid + "/all-tradeleads.html</loc>\r\n";
                    returnTrade += "<lastmod>" + Mvu.dEmbegin.ToString("yyyy-MM-dd") + "</lastmod>\r\n";
                    returnTrade += "<changefreq>always</changefreq>\r\n";
                    returnTrade += "<priority>1.0</priority>\r\n";
                    returnTrade += "</url>\r\n";

                    returnStr = returnStr.Replace("{tradelead}", returnTrade);
                }
                else
                    returnStr = returnStr.Replace("{tradelead}", "");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    returnStr += "<url>\r\n";
                    // Trade-lead URLs combine the formatted company full name and the formatted
                    // topic, joined by a hyphen.
                    returnStr += "<loc>" + AppConfig.HttpWebSite + "/tradeleads/u" + iuid + "p" + dt.Rows[i]["iSiid"] + "/" + Pfor.FormatUrl(Mvu.cFullName) + "-" + FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cSitopic"].ToString())) + ".html</loc>\r\n";
                    returnStr += "<lastmod>" + Convert.ToDateTime(dt.Rows[i]["dSiUpdate"]).ToString("yyyy-MM-dd") + "</lastmod>\r\n";
                    returnStr += "<changefreq>always</changefreq>\r\n";
                    returnStr += "<priority>1.0</priority>\r\n";
                    returnStr += "</url>\r\n";

                }
            }
            returnStr += "</urlset>";

            dt.Dispose();

            return returnStr;

        }

        /// <summary>
        /// Replaces ' ! ; [ and ] with hyphens, then collapses "--" once. "a!!b" becomes "a-b", but
        /// "a!!!b" becomes "a--b", because one pass turns three hyphens into two.
        /// </summary>
        private string FormatUrls(string val)
        {
            return val.Replace("'", "-").Replace("!", "-").Replace(";", "-").Replace("[", "-").Replace("]", "-").Replace("--", "-");
        }

        #region 判断内容is Empty 方法
        /// <summary>
        /// Sends a null model to ErrorRedirect.Rewrite with the given message.
        /// </summary>
        private void RewriteIfNull(object model, string message)
        {
            if (object.Equals(model, null))
            {
                ErrorRedirect.Rewrite(message);
            }
        }
        #endregion

    }
}
