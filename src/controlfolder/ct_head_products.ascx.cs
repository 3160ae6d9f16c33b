/*
 * Header control that fills key from the hosting page by reflection, reading its public field q
 * (with hyphens and underscores turned into spaces) or _cataname, and exposes a settable list-type
 * label.
 */
using System;
using System.Web.UI;

namespace EvmeTro.controlfolder
{
    public partial class ct_head_products : UserControl
    {
       public string key = string.Empty;
        private string _listtype = "Manufacturers & Suppliers";

       protected void Page_Load(object sender, EventArgs e)
        {
          if (this.Page.GetType().GetField("q") != null)
           {
            key = GetParentStr(this.Page.GetType().GetField("q").GetValue(this.Page)).Replace("-", " ").Replace("_", " ");  
           }
        // Checked after q, so when the page has both fields, _cataname wins.
        if (this.Page.GetType().GetField("_cataname") != null)
          {
            key =GetParentStr(this.Page.GetType().GetField("_cataname").GetValue(this.Page)); 
            }
        }
        public string GetParentStr(object str)
        {
               return str == null ? "" : str.ToString();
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
