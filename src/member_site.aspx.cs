/*
 * Decrypts the val query value and expects two parts separated by '|': the first is kept in val
 * and the second is re-encrypted into id. Any other part count sends a 301 redirect to the portal
 * home page, though val and id are already set by then.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.Model;
using TT2011.WebBaseLib;
namespace EvmeTro
{
    /// <summary>
    /// 跳转到不同类型 企业网站
    /// </summary>
    public partial class member_site : System.Web.UI.Page
    {
        public string id = "";
        public string val = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string str1 = PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue("val"));
                string[] arr = str1.Split('|');
                id = arr.Length > 1 ? PubEncryptionFunc.PublicEncrypt(arr[1]) : "";
                val = arr[0];
                if (arr.Length != 2)
                {
                    PubFormatter pf = new PubFormatter();
                    pf.go301Url("http://www.portal.example");
                }
            }
        }
    }
}
