/*
 * Code-behind for the help sitemap page: it declares four user-control fields for the layout, and
 * its Page_Load does no work.
 */
using System;
namespace EvmeTro.servicefolder.help
{
	public class sitemap : System.Web.UI.Page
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
