/*
 * Code-behind for an ad user control; its Page_Load is empty, so it binds no data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.WebBaseLib;

namespace EvmeTro.controlfolder.files.ads
{
    public partial class presupply_ad : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
