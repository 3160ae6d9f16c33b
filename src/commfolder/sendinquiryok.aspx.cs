/*
 * Page whose Page_Load does nothing, so its markup and the declared top-line, head and footer
 * controls supply all output.
 */
using System;

namespace EvmeTro.commfolder
{
    public class sendinquiryok : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head ct_head1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
