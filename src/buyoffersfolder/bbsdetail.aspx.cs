/*
 * Shows one buy lead chosen by the pid query value and lets a logged-in visitor email its poster.
 * Page_Load checks the id, fills the public fields through BindData on first load (BindData calls
 * BindImg to build image markup), and then sets SEO text from the title. btn_click is a static
 * page method that validates a subject and a message and mails them, through an HTML template, to
 * the lead's contact address.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.BLL;
using TT2011.Model;
using EvmeTro.Session;
using TT2011.WebBaseLib;

namespace EvmeTro.buyoffersfolder
{
    public partial class buys_detail : ShowRoomSeo
    {
        public string title = string.Empty;
        public string content = string.Empty;
        public string imgs = string.Empty;
        public string ptime = string.Empty;
        public string etime = string.Empty;
        public string cemail = string.Empty;
        public string cname = string.Empty;
        public string username = string.Empty;
        private string imageadd = string.Empty;
        private int iUid;

        PubFormatter pf = new PubFormatter();

        /// <summary>
        /// 返回ID
        /// </summary>
        private int id
        {
            get
            {
                return pf.SafeRequestStringToInt(Request.QueryString["pid"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (id > 0)
            {
                if (!IsPostBack)
                    BindData();
                // This runs on postbacks too, so on every request either the reply panel or the
                // sign-in panel has its inline style cleared, depending on the session user.
                iUid = Convert.ToInt32(EvmeTroSession.GetUserID());
                if (iUid > 0)
                    div_rep.Style.Clear();
                else
                    div_sign.Style.Clear();
            }
            else
            {
                // Any id of zero or less sends a permanent redirect to the error page, carrying
                // the requested URL.
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
            Seo();
        }

        /// <summary>
        /// 数据填充
        /// </summary>
        public void BindData()
        {
            DataSet ds = new TT2011.BLL.B_BuyInformation().GetDrList2("iBiid=" + id);
            if (ds.Tables.Count > 0)
            {
                // Every row overwrites the same fields, so when several rows come back the last
                // one wins.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.title = ds.Tables[0].Rows[i]["cBitopic"].ToString();
                    this.content = ds.Tables[0].Rows[i]["cBidetail"].ToString();
                    this.imageadd = ds.Tables[0].Rows[i]["cBiimageadds"].ToString();
                    // Empty date cells stay as empty strings instead of going through
                    // Convert.ToDateTime.
                    this.ptime = String.IsNullOrEmpty(ds.Tables[0].Rows[i]["dBibegin"].ToString()) ? "" : Convert.ToDateTime(ds.Tables[0].Rows[i]["dBibegin"]).ToShortDateString();
                    this.etime = String.IsNullOrEmpty(ds.Tables[0].Rows[i]["dBiend"].ToString()) ? "" : Convert.ToDateTime(ds.Tables[0].Rows[i]["dBiend"]).ToShortDateString();
                    cname = ds.Tables[0].Rows[i]["cName"].ToString();
                    cemail = ds.Tables[0].Rows[i]["cEmail"].ToString();
                    username = ds.Tables[0].Rows[i]["cUsername"].ToString();
                }
            }
            if (imageadd != "")
                BindImg();
            ds.Dispose();
        }
        public void BindImg()
        {
            //产品图片
            string[] imageadds = imageadd.Split(';');
            if (imageadds.Length > 0)
            {
                for (int i = 0; i < imageadds.Length; i++)
                {
                    // Each entry of the semicolon list yields one inline image; for example,
                    // pic7.jpg, user abc and a formatted title t give ImageWebSite followed by
                    // /images/products/EApic7uabc/t.jpg.
                    this.imgs += "<div style=\"display:inline; padding-right:10px\"><img src=\"" + AppConfig.ImageWebSite + "/images/products/EA" + FormatPic(imageadds[i]) + "u" + username + "/" + GetFormatURL(title)+ ".jpg\"></div>";
                }
            }
        }
        /// <summary>
        /// As a static page method it has no page instance, so it reads the session user through
        /// EvmeTroSession and takes the lead id as pid.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string btn_click(string str1, string str2, int pid)
        {
            //取当前登录账户接受询盘邮件
            DataSet ds = new TT2011.BLL.B_Users().GetDrList(" iUid=" + EvmeTroSession.GetUserID());
            string femail = string.Empty;
            // If there is no user row for the session user, the call ends with an error message
            // before any validation.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                femail = ds.Tables[0].Rows[0]["cEmail"].ToString();
            else
                return "The login account error!";

            ds.Dispose();

            //邮箱主体
            if (!PubCheckFunc.CheckDataByMaxMin(str1.Trim(), 5, 255))
            {
                return "Your message's subject must be 5-255 characters in length!";
            }
            if (PubCheckFunc.IsChinese(str1.Trim()))
            {
                return "Your message's subject must be in English letters or Numbers!";
            }

            //邮箱信息内容
            if (!PubCheckFunc.CheckDataByMaxMin(str2.Trim(), 20, 3000))
            {
                return "Your message must be 20-3000 characters in length!";
            }
            if (PubCheckFunc.IsChinese(str2.Trim()))
            {
                return "Your message must be in English letters or Numbers!";
            }

            // Filtering runs after validation, on the trimmed text, so lengths are checked on the
            // unfiltered input.
            str1 = PubWebDP.FilterData(str1.Trim());
            str2 = PubWebDP.FilterData(str2.Trim());

            //向发布询盘会员用户发送邮件
            DataRow lead = new TT2011.BLL.B_BuyInformation().GetDrList2("iBiid=" + pid).Tables[0].Rows[0];
            string cemail = lead["cEmail"].ToString(), username = lead["cUsername"].ToString();
            string html = CacheClass.GetCacheVal(PublicClass.EvmeTroStylePath+ "/mediafolder/template/inquiry.htm", "EvmeTro_Cache_inquiry", "utf-8");
            // The product and sell-lead placeholders are blanked, and the sender's email is
            // appended after the fixed login sentence so that the poster can reply.
            html = html.Replace("{$fullname$}", username).Replace("{$subject$}", str1).Replace("{$content$}", str2)
                .Replace("{$products$}", "").Replace("{$sellleads$}", "").Replace("Please login Evmetro.com to view buyers contact details.", "Please login Evmetro.com to view buyers contact details.<br/>Contact as email:" + femail);                
            PubEMail emailobj = PubEMail.CreateInstance();
            emailobj.Body = html;
            emailobj.Subject = str1;
            emailobj.To = cemail;
            emailobj.Send();
            return "Send Success!";
        }
        private void Seo()
        {
            // Only slot 7 carries data, the lead title; the other thirteen SEO values are empty.
            string[] strArr = new string[] { "", "", "", "", "", "", "",title, "","","","","",""};
            SEO("buyleadsdatail", strArr);
        }

        public string GetFormatURL(string str)
        {
            if (!String.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            return "";
        }
        public string FormatPic(string pic)
        {
            // Keeps the file name after the last slash without .jpg, so a/b/p9.jpg gives p9; an
            // empty entry falls back to 123.
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
    }
}
