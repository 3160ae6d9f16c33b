/*
 * Handles a plain-text HTTP request whose decrypted "ac" value picks one of two actions. For
 * "sendnews", it decrypts "y", takes the comma list before the first '|' as user ids and loads
 * those users. It then builds one inquiry per user, each holding the message body and an HTML
 * company card. All the inserts run in one transaction, and the response reports success or
 * failure. For "activation-email", it decrypts the e-mail and mails a registration activation link
 * built from encrypted parts. Any other action, or a send with no matching users, writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using TT2011.BLL;
using TT2011.Error;
using TT2011.Model;
using TT2011.WebBaseLib;
namespace EvmeTro.ashxfolder 
{
    /// <summary>
    /// sendnew 的摘要说明
    /// </summary>
    public class sendnew : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            //g=sendnews&m=[单项信息介绍]&y=[1,3,5,8,]&c=1&e=1
            //a=InquiryNew&m=[单项信息介绍]&y=[1,3,5,8,]&c=1&e=1

            string str = PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue("ac"));
            string userid = PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue("id"));
            string email = PubWebDP.getQueryValue("e");
            if (!string.IsNullOrEmpty(str) && str == "sendnews")
            {
                // Only the first '|' segment is used, e.g. decrypted "1,3,x|9" keeps "1,3,x" and
                // ignores "9".
                string[] uids = PubEncryptionFunc.PublicDecrypts(PubWebDP.getQueryValue("y")).Split('|');
                string strbody = PubWebDP.getQueryValue("m");
                List<string> lstSql = new List<string>();
                List<SqlParameter[]> lstPms = new List<SqlParameter[]>();
                PubFormatter pf = new PubFormatter();
                M_Inquiry inquiry = new M_Inquiry();
                DataSet ds = new DataSet();
                string toEmail = "";
                string copyToEmail = string.Empty;
                if (uids[0].Length > 0)
                {
                    List<string> idList = new List<string>();
                    foreach (string id in uids[0].Split(','))
                    {
                        int uid;
                        // Only tokens that parse as int are kept, and each is rewritten with
                        // ToString, so " 07" becomes "7" and "x" is dropped; only integer text
                        // reaches the IN filter.
                        if (int.TryParse(id.Trim(), out uid))
                            idList.Add(uid.ToString());
                    }
                    // When no token parses, ds stays an empty DataSet with no tables, so no
                    // inquiry is built and no response text is written.
                    if (idList.Count > 0)
                        ds = new B_Users().GetDrWBS("iUid in (" + string.Join(",", idList) + ")");
                }
                if (ds.Tables.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        //获取邮件
                        if (string.IsNullOrEmpty(ds.Tables[0].Rows[i]["cMainEmail"].ToString()))
                            toEmail = ds.Tables[0].Rows[i]["cEmail"].ToString();
                        else
                            toEmail = ds.Tables[0].Rows[i]["cMainEmail"].ToString();
                        copyToEmail = ds.Tables[0].Rows[i]["cCopyToEmail"].ToString();

                        #region 企业信息
                        string strLogo = "";
                        // The card links the logo and the company name to the company page; the
                        // logo path is built from cUsername and the formatted cName.
                        strLogo = strLogo + "<dd><div class=\"pro\"><p><a href=\"" + AppConfig.HttpWebSite + "/companies/u" + ds.Tables[0].Rows[i]["iUid"] + "\" target=\"_blank\" rel=nofollow><img src=\"" + AppConfig.ImageWebSite + "/images/Elogo/" + ds.Tables[0].Rows[i]["cUsername"] + "/" + pf.FormatUrl(ds.Tables[0].Rows[i]["cName"].ToString()) + ".jpg\" border=0 ></p></div></dd>";   
                        strLogo = strLogo + "<dt><a href=\"" + AppConfig.HttpWebSite + "/companies/u" + ds.Tables[0].Rows[i]["iUid"] + "\" target=\"_blank\" rel=nofollow>" + ds.Tables[0].Rows[i]["cName"] + "</a></dt>";
                        strLogo = "<dl>" + strLogo + "</dl>";
                        #endregion
                        // The same M_Inquiry instance is filled again for each row before being
                        // passed to B_Inquiry.Add.
                        inquiry.iUid = Convert.ToInt32(ds.Tables[0].Rows[i]["iUid"]);
                        inquiry.iPid = 0;
                        inquiry.cTopical = "The inquiry from your EvmeTro.com web show room!";
                        inquiry.cIcontent = PubWebDP.FilterData(strbody) + "<hr/>" + strLogo;
                        inquiry.cVistcompany = " ";
                        inquiry.cIcontacts = " ";
                        inquiry.cIemail = PubWebDP.FilterData(email);
                        inquiry.cItel = " ";
                        inquiry.cIfax = " ";
                        inquiry.cVisturl = " ";
                        inquiry.cVistcountry = "";
                        inquiry.dSendtime = DateTime.Now;
                        inquiry.iIfrom = 5;//WebShow
                        // The state is 2 when the raw body contains none of "<a>", "</a>", "&lt;"
                        // or "&gt;", and 4 otherwise; e.g. "hello" gives 2 and "see <a>x</a>"
                        // gives 4. The check runs on the unfiltered body.
                        if (strbody.Trim().IndexOf("<a>") == -1 && strbody.Trim().IndexOf("</a>") == -1 && strbody.Trim().IndexOf("&lt;") == -1 && strbody.Trim().IndexOf("&gt;") == -1)
                            inquiry.iIestate = 2;
                        else
                            inquiry.iIestate = 4;

                        // Add returns the SQL text for this inquiry and puts its parameters into
                        // lstPms through the ref argument; both lists are handed to the
                        // transaction together.
                        lstSql.Add(new B_Inquiry().Add(inquiry, ref lstPms));
                    }
                }
                ds.Dispose();
                if (lstSql.Count > 0)
                {
                    DbHelperServer db = new DbHelperServer();
                    // All inserts collected above run in one transaction under the "Inquiry" name,
                    // so the client sees a single success or failure message.
                    if (db.ExecuteSqlTransaction(lstSql, lstPms, "Inquiry", DbHelperServer.eConfig.evmetro))
                        context.Response.Write("Send success");
                    else
                        context.Response.Write("Send failure");
                }
            }
            else if (!string.IsNullOrEmpty(str) && str == "activation-email")
            {
                // Only this branch decrypts "e"; the sendnews branch stores it as received, after
                // FilterData.
                email = PubEncryptionFunc.PublicDecrypt(email);
                if (!string.IsNullOrEmpty(userid) && !string.IsNullOrEmpty(email))
                {
                    // The link has the form
                    // site/register/{enc(userid)}-{enc(email)}-{enc("activation|userid|email")}.html.
                    string url = AppConfig.HttpWebSite + "/register/" + PubEncryptionFunc.PublicEncrypt(userid) + "-" + PubEncryptionFunc.PublicEncrypt(email) + "-" + PubEncryptionFunc.PublicEncrypt("activation|" + userid + "|" + email) + ".html";//激活网址
                    if (!string.IsNullOrEmpty(email))
                    {
                        PubEMail sendEmail = PubEMail.CreateInstance();//发送邮件
                        sendEmail.Body = "Please click on the address to activate<P>" + url;
                        sendEmail.Subject = "noreply";
                        sendEmail.To = email;
                        // The mail is sent asynchronously, and this branch writes no response
                        // text.
                        sendEmail.SendAsync();
                    }
                }
            }
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
