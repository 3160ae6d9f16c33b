/*
 * Code-behind for a user control whose load handler is empty, so this class adds no server-side
 * behavior of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;

namespace EvmeTro.controlfolder
{
    public partial class ct_down_action : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
