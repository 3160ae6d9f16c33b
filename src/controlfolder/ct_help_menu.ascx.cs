/*
 * Marks the current help menu entry. Page_Load compares the last '/'-separated segment of the
 * request URL with each entry of urls. When one matches, it puts a class attribute into the slot
 * of items at the same index, which the markup writes into that link.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace EvmeTro.controlfolder
{
    public class ct_help_menu : System.Web.UI.UserControl
    {
        private int  _item;
        private int Item
        {
            get { return _item; }
            set{ _item=value; }
        }
        public string[] items= {"","","","","",""};
        private string[] urls={
            "default.aspx",
            "privacy_policy.aspx",
            "premium_member.aspx",
            "declaration.aspx",
            "sitemap.aspx",
            "links.aspx"
        };
        protected void Page_Load(object sender, EventArgs e)
        {
            // The full URL string includes any query string, so a page requested with one matches
            // no entry.
            string[] url = Request.Url.ToString().Split(new char[] { '/' });
            for (int i = 0; i < urls.Length; i++)
            {
                if (url[url.Length - 1] == urls[i])
                {
                    items[i] = " class=\"now\"";
                }
            }
        }        
    }
}
