/*
 * Code-behind for a user control whose Page_Load is empty, so it runs no code of its own on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvmeTro.controlfolder
{
    public class ct_nav_left : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
