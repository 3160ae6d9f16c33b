/*
 * Page_Load does no work, so this page's output depends only on its markup and the declared
 * header, menu and footer controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvmeTro.servicefolder.about
{
    public class terms : System.Web.UI.Page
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
