/*
 * Prepares the search text and keyword links for the top search control. Page_Load copies the
 * hosting page's public q field into key, with hyphens and underscores as spaces. BindTopKey then
 * turns the cached "publicnavhotkeywords" label into a comma-separated row of keyword links stored
 * in Keys.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
namespace EvmeTro.controlfolder
{
    public class ct_top_search : System.Web.UI.UserControl
    {
        private PubFormatter pf = new PubFormatter();
        public string Keys=string.Empty;
        public string key = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Type.GetField(name) finds only public fields, and a page without q leaves key empty.
            if(!object.Equals(this.Page.GetType().GetField("q"), null))
                key = GetParentStr(this.Page.GetType().GetField("q").GetValue(this.Page)).Replace("-"," ").Replace("_"," ");
            BindTopKey();
        }
        public void BindTopKey()
        {
            TT2011.BLL.B_PublicLabel bpl = new TT2011.BLL.B_PublicLabel();
            StringBuilder sb = new StringBuilder();
            TT2011.Model.M_PublicLabel mpl = bpl.GetModelCache("publicnavhotkeywords");
            if (!string.IsNullOrEmpty(mpl.cKeyWordss))
            {
                // Keywords here are split on commas only, so a semicolon stays inside a keyword.
                string[] keyarr = mpl.cKeyWordss.Split(',');
                
                for (int i = 0; i < keyarr.Length; i++)
                {
                    if (!string.IsNullOrEmpty(keyarr[i].Trim()))
                        sb.Append(string.Format("<a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a>,", keyarr[i], pf.FormatUrl(keyarr[i])));
                }
            }
            // The comma after the last link is cut, and with no non-blank keywords Keys is empty.
            if(!string.IsNullOrEmpty(sb.ToString()))
                Keys = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                Keys = string.Empty;

            sb.Clear();
        }
        public string GetParentStr(object str)
        {
            // Null gives an empty string; any other value gives its ToString result.
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }
    }
}
