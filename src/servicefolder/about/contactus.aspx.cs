/*
 * Serves the contact page; Page_Load is empty, so all content comes from the markup.
 */
using System;

using System.Web;
using System.Web.UI;


namespace EvmeTro.servicefolder.about
{
    public partial class contactus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


        }
    }
}
