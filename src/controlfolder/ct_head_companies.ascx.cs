/*
 * Binds a category list into the re_cata repeater, building each row's link on the fly. It also
 * copies a search key from the hosting page when that page exposes a cName field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.WebBaseLib;
using TT2011.BLL;

namespace EvmeTro.controlfolder
{
    public partial class ct_head_companies : System.Web.UI.UserControl
    {
        public string key = string.Empty;
        private string _listtype = "Manufacturers & Suppliers";
        private PubFormatter pf = new PubFormatter();
        private B_DirectoryIndustry bbi = new B_DirectoryIndustry();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadCata();
            // Reflection looks up a public field named cName on the page's runtime type; pages
            // without one leave key empty.
            if (!object.Equals(this.Page.GetType().GetField("cName"), null))
                key = GetParentStr(this.Page.GetType().GetField("cName").GetValue(this.Page));
        }
        public void LoadCata()
        {
            DataTable dt = bbi.GetDsListCache("iDioid =1").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                // Overwrites cFormat in place with a full link: the site, the formatted
                // 'categories', Session['preid'] (empty when absent), the row's iDioid, and then
                // the formatted original cFormat.
                dr["cFormat"] = AppConfig.HttpWebSite + "/" + pf.FormatUrl("categories") + "/" + Session["preid"]+"/"+dr["iDioid"]+"/"+ pf.FormatUrl(dr["cFormat"].ToString());
            }
            re_cata.DataSource = dt;
            re_cata.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        /// <summary>
        /// 搜索框
        /// </summary>
        public string GetParentStr(object str)
        {
            // A null value maps to an empty string, so key is never set to null.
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
