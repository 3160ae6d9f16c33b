/*
 * Code-behind for the service page; Page_Load is empty, so the page sets no server-side data of
 * its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EvmeTro.servicefolder.about
{
    /// <summary>
    /// service
    /// </summary>
    public partial class service : System.Web.UI.Page
    {
      protected void Page_Load(object sender, EventArgs e)
        {
              
        }
      }
}
