/*
 * Code-behind for a user control whose only handler, Page_Load, is empty.
 */
using System;

namespace EvmeTro.controlfolder.files.ads
{
    public class featpro : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
