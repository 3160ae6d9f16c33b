/*
 * Drives a side menu and a country drop-down. The constructor fills txtClass with 12 empty
 * strings. Page_Load marks the entry picked by the "class" query value with a check CSS attribute
 * and selects the country item whose text equals FullName. It then replaces FullName with its
 * URL-formatted form, so FullName read after load returns that form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.WebBaseLib;

namespace EvmeTro.servicefolder.controlfolder 
{
    public class countryleft : System.Web.UI.UserControl
    {
        protected HtmlSelect countryList;
        private string _country;
        private string _fullname;
        public PubFormatter pf;
        public string[] txtClass;
        protected void Page_Load(object sender, EventArgs e)
        {
            int iClass = pf.SafeRequestStringToInt(Request.QueryString["class"]);
            // Out-of-range or negative values mark nothing, since the string has 11 commas and
            // gives indexes 0 to 11.
            if (iClass >= 0 && iClass < txtClass.Length)
                txtClass[iClass] = " class=\"check\"";
            try
            {
                // When no item has that text, FindByText returns null, and the resulting exception
                // is swallowed.
                countryList.Items.FindByText(_fullname).Selected = true;
            }
            catch
            {
            }
            FullName = pf.FormatUrl(FullName);
        }
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        public countryleft()
        {
            _country = "";
            _fullname = "";
            pf = new PubFormatter();
            txtClass = ",,,,,,,,,,,".Split(',');
        }

    }
}
