/*
 * Header control that takes its search keyword from the host page by reflection. If the page type
 * has a public field "q", its value becomes key with hyphens and underscores turned into spaces. A
 * public "_cataname" field is checked second and, when present, overrides that value without
 * formatting. ListType holds a label that defaults to "Manufacturers & Suppliers".
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;

namespace EvmeTro.controlfolder
{
    public partial class ct_head_selloffer : System.Web.UI.UserControl
    {
        public string key = string.Empty;
        private string _listtype = "Manufacturers & Suppliers";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.GetType().GetField("q") != null)
                key = GetParentStr(this.Page.GetType().GetField("q").GetValue(this.Page)).Replace("-", " ").Replace("_"," ");

            if (this.Page.GetType().GetField("_cataname") != null)
                key = GetParentStr(this.Page.GetType().GetField("_cataname").GetValue(this.Page));
        }


        public string GetParentStr(object str)
        {
            if (str == null) return "";
            else return str.ToString();
        }

        public string ListType
        {
            get
            {
                return _listtype;
            }
            set
            {
                _listtype = value;
            }
        }

    }
}
