/*
 * Code-behind for a user control whose only handler, Page_Load, is empty.
 */
using System;

namespace EvmeTro.controlfolder
{
    public class ct_nav_pm : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
