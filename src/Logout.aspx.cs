/*
 * Logs the visitor out on every page load by sending the "ticket" cookie back with an expiry one
 * day in the past, which makes the browser delete it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.BLL;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace EvmeTro
{
    public partial class logout : System.Web.UI.Page
    {
        private String ticket
        {
            get { return PubWebDP.getQueryValue("ticket"); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ClearCookie();
        }

        private void ClearCookie()
        {
            // The request cookie is null when the browser sent none.
            HttpCookie myCookie = HttpContext.Current.Request.Cookies["ticket"];
            if (!object.Equals(myCookie, null))
            {
                myCookie.Expires = DateTime.Now.AddDays(-1d);
                // The domain is set to AppConfig.DomainConfig because a browser only replaces a
                // cookie whose domain matches the one it already holds.
                myCookie.Domain = AppConfig.DomainConfig;
                HttpContext.Current.Response.Cookies.Set(myCookie);
            }
        }
    }
}
