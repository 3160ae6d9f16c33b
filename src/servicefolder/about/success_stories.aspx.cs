/*
 * Code-behind for the success stories page; it only declares the top line, head, about menu and
 * ct_root controls used by the markup, and its Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro;

namespace EvmeTro.servicefolder.about
{
    public class success_stories : System.Web.UI.Page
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
