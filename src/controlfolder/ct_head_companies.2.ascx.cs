using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvmeTro;
using TT2011.WebBaseLib;
using TT2011.BLL;
using TT2011.Model;
namespace EvmeTro.controlfolder
{
    public partial class ct_head_companies : System.Web.UI.UserControl
    {
        private PubFormatter pf = new PubFormatter();
        private B_DirectoryIndustry bbi = new B_DirectoryIndustry();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadCata();
        }
        public void LoadCata()
        {
            // Only industries with iDioid = 1 are listed.
            DataTable dt = bbi.GetDsListCache("iDioid =1").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                // cFormat is replaced with a full URL that includes Session["preid"]; an unset
                // session value leaves that path segment empty.
                dr["cFormat"] = AppConfig.HttpWebSite + "/" + pf.FormatUrl("categories") + "/" + Session["preid"]+"/"+dr["iDioid"]+"/"+ pf.FormatUrl(dr["cFormat"].ToString());
            }
            re_cata.DataSource = dt;
            re_cata.DataBind();
            dt.Clear();
            dt.Dispose();
        }

    }
}
