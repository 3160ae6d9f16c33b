/*
 * Menu control that marks the current section. Page_Load takes the last segment of the request
 * path and compares it with each entry in urls. At the matching index it writes a class attribute
 * into items, which the markup inserts into the menu links.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace EvmeTro.servicefolder.controlfolder
{
    public class about_menu : System.Web.UI.UserControl
    {
        public int Item { get { return _item; } set { _item = value; } }

        public string[] items = new string[] { "", "", "", "", "", "" };
        public string[] urls = new string[] {"default.aspx", "service.aspx", "terms.aspx", "success_stories.aspx", "feedback.aspx","contactus.aspx"};
        private int _item = 0;


        protected void Page_Load(object sender, EventArgs e)
        {

            string theurl = Request.Url.AbsolutePath;
            string[] thearray = theurl.Split('/');

            for (int i = 0; i < urls.Length; i++)
            {
                // For example, a path ending in "/terms.aspx" sets items[2] to ` class="now"`.
                // Paths that match no entry leave all items empty.
                if (thearray[thearray.Length - 1] == urls[i])
                    items[i] = " class=\"now\"";
            }
        }
    }
}
