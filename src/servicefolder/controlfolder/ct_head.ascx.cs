/*
 * User control whose Page_Load is empty, so only its markup renders.
 */
using System;


namespace EvmeTro.servicefolder.controlfolder
{

    public class head : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
