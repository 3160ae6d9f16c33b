/*
 * A help page whose load handler does nothing; its content comes from markup and controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvmeTro.servicefolder.help
{
    public partial class declaration : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
