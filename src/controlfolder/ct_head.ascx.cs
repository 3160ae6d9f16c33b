/*
 * The header user control runs no code of its own when it loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TT2011.BLL;
using TT2011.WebBaseLib;
using TT2011.Error;


namespace EvmeTro.controlfolder
{
    public partial class ct_head : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
