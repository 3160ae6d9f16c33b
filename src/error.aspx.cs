/*
 * Code-behind for the error page. It only declares the top-line and root user controls and runs no
 * code of its own on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro.controlfolder;


namespace EvmeTro
{
    public class error : System.Web.UI.Page
    {
            
        #region 页面代码


        protected ct_top_line ct_top_line1;
        protected ct_root ct_root1;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
