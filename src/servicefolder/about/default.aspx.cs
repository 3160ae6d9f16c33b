/*
 * Code-behind for the About page that declares the top line, head, about menu and ct_root controls
 * for its markup; Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EvmeTro.servicefolder.about
{
    public class _default : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.servicefolder.controlfolder.head head1;
        protected EvmeTro.servicefolder.controlfolder.about_menu about_menu1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
