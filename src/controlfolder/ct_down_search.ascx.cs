/*
 * Fills key from the hosting page's public field q, read by reflection, with hyphens and
 * underscores turned into spaces. Pages without such a field leave key empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;

namespace EvmeTro.controlfolder
{
    public class ct_down_search : System.Web.UI.UserControl
    {
        public string key = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Type.GetField(name) finds only public fields, so a non-public q is not read. For
            // example, "red-ink_pens" becomes "red ink pens".
            if(!object.Equals(this.Page.GetType().GetField("q"), null))
                key = GetParentStr(this.Page.GetType().GetField("q").GetValue(this.Page)).Replace("-"," ").Replace("_"," ");
        }
        public string GetParentStr(object str)
        {
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }
    }
}
