using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EvmeTro.controlfolder
{
    public partial class ct_head_companies : System.Web.UI.UserControl
    {
        public string key = string.Empty;
        private string _listtype = "Manufacturers & Suppliers";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!object.Equals(this.Page.GetType().GetField("cName"), null))
                key = GetParentStr(this.Page.GetType().GetField("cName").GetValue(this.Page));
        }
        /// <summary>
        /// 搜索框
        /// </summary>
        public string GetParentStr(object str)
        {
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }
        /// <summary>
        /// 单选按钮方法-validate.js
        /// </summary>
        public string ListType
        {
            get { return _listtype; }
            set { _listtype = value; }
        }
    }
}
