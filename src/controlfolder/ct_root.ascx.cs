/*
 * Builds the hot-keyword list shown by the ct_root control. BindSpotlight reads the cached
 * "boothotkeywordslist" label and splits its keywords on commas and semicolons. It writes one
 * list-item link per non-blank keyword into Key, which the markup outputs.
 */
using System;
using TT2011.WebBaseLib;
using TT2011.BLL;
using TT2011.Model;
using System.Text;

namespace EvmeTro.controlfolder
{
    public class ct_root : System.Web.UI.UserControl
    {
        private PubFormatter pf = new PubFormatter();
        public string Key = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {

            BindSpotlight();
        }
        public void BindSpotlight()
        {
            //操作Label库 Boothotkeywordslist              
            TT2011.BLL.B_PublicLabel bpl = new TT2011.BLL.B_PublicLabel();
            StringBuilder sb = new StringBuilder();
            TT2011.Model.M_PublicLabel mpl = bpl.GetModelCache("boothotkeywordslist");
            // Null or empty keyword text leaves Key as an empty string.
            if (!string.IsNullOrEmpty(mpl.cKeyWordss))
            {
                string[] keyarr = mpl.cKeyWordss.Replace(",", ";").Split(';');

                for (int i = 0; i < keyarr.Length; i++)
                {
                    // The untrimmed keyword serves as both title and text, and FormatUrl builds
                    // the "-products/" path segment.
                    if (!string.IsNullOrEmpty(keyarr[i].Trim()))
                        sb.Append(string.Format("<li><a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", keyarr[i], pf.FormatUrl(keyarr[i])));
                }
            }
            Key = sb.ToString();
            sb.Clear();
        }
    }
}
