using System;

namespace EvmeTro.controlfolder
{
    public class ct_top_line : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
