/*
 * Serves the premium member help page; Page_Load is empty, and the markup supplies everything.
 */
using System;

using System.Web;
using System.Web.UI;


namespace EvmeTro.servicefolder.help
{
    public partial class premium_member : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


        }
    }
}
