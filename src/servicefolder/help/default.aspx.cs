/*
 * Code-behind for the help start page that declares the top line, head, help menu and ct_root
 * controls; its Page_Load is empty, so the highlighted menu entry is set by ct_help_menu's own
 * Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace EvmeTro.servicefolder.help
{
    public class _default : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.servicefolder.controlfolder.head head1;
        protected EvmeTro.controlfolder.ct_help_menu ct_help_menu1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
