/*
 * Exposes the itype value "2" and the site base URL to the top-line markup; Page_Load does
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
using TT2011.BLL;
using TT2011.Model;

namespace EvmeTro.controlfolder
{
    public partial class ct_top_line : System.Web.UI.UserControl
    {
        protected string itype="2";        
        /// <summary>
        /// Set from AppConfig.HttpWebSite when the control instance is created.
        /// </summary>
        protected string TTSiteUrl=AppConfig.HttpWebSite;
        PubFormatter pf = new PubFormatter();

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
