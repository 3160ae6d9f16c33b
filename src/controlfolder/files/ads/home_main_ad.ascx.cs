/*
 * Code-behind for an ad user control; Page_Load is empty, so the control renders only its own
 * markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EvmeTro.controlfolder.files.ads
{
    public partial class home_main_ad : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
