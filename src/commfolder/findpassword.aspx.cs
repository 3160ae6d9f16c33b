/*
 * Resets a forgotten password from an email address. The static send method trims and checks the
 * input, then looks up every user row whose email equals it. For each row it makes a random
 * six-character password and stores its hash. When that store succeeds it mails the password using
 * a cached HTML template. The method returns a short status string to the caller rather than
 * throwing.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

namespace EvmeTro.commfolder
{
    public class findpassword : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_root ct_root1;
        private static TT2011.WebBaseLib.PubFormatter pf= new TT2011.WebBaseLib.PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        { 
            
        }
        /// <summary>
        /// Exposed as a page method, so client script can post the address and read back the
        /// returned string; being static, it has no access to page controls or fields other than
        /// the static formatter.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string send(string str)
        {
            if (!TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str.Trim(), 5, 30))
                return "Your email address or Member ID must be 5-80 characters in length!";
            else if (!System.Text.RegularExpressions.Regex.IsMatch(str.Trim(), @"^[a-zA-Z0-9-_ &@,.*%]+$"))
                return "Your email address or Member ID must be in English letters or Numbers!";
            else
            {
                string uno = TT2011.WebBaseLib.PubWebDP.FilterData(str.Trim());
                string content = "";
                string pwd = "";
                string str1 = "";
                // The '@' must sit at position 1 or later, so "@x.com" and any Member ID without
                // '@' both end in "Email format is incorrect".
                if (uno.IndexOf("@") > 0)
                {
                    // Single quotes are doubled before the address is placed inside the SQL filter
                    // text. The query returns id, username, update time and full name.
                    DataSet ds = new TT2011.BLL.B_Users().GetDrList1("u.iUid,cUsername,dUpdateTime,cName", "cEmail='" + uno.Replace("'", "''") +
                        "'");
                    // Only the presence of a result table is tested, so an address with zero
                    // matching rows still falls through to the "Send Ok!" reply.
                    if (ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Each matching account gets its own password, so two accounts sharing
                            // one address receive separate mails.
                            pwd = TT2011.WebBaseLib.PubMyString.GetLetter(6, false);


                            content = CacheClass.GetCacheVal(PublicClass.EvmeTroStylePath + "/mediafolder/template/updatepassword.html", "EvmeTro_Cache_updatepassword", "utf-8");
                            content = content.Replace("{$FullName$}", ds.Tables[0].Rows[i]["cName"].ToString())
                            .Replace("{$UserNo$}", ds.Tables[0].Rows[i]["cUsername"].ToString())
                            .Replace("{$Password$}", pwd)
                            .Replace("{$Email$}", uno)
                            .Replace("{$DateTime$}", string.IsNullOrEmpty(ds.Tables[0].Rows[i]["dUpdateTime"].ToString()) ? "" : Convert.ToDateTime(ds.Tables[0].Rows[i]["dUpdateTime"]).ToShortDateString());
                            TT2011.WebBaseLib.PubEMail objmail;
                            // The stored value is md5 of (md5 of the plain password plus a fixed
                            // suffix). The mail goes out only if Update1 reports success, so a
                            // failed update sends nothing and keeps the old password.
                            if (new TT2011.BLL.B_Users().Update1(Convert.ToInt32(ds.Tables[0].Rows[i]["iUid"]), pf.md5(pf.md5(pwd) + "08evmetro")))
                            {
                                objmail = TT2011.WebBaseLib.PubEMail.CreateInstance();
                                objmail.Body = content;
                                objmail.Subject = "Change The Password of EvmeTro.com";
                                objmail.To = uno;
                                objmail.Send();
                            }
                        }
                        // The caller gets the address back after the ';' separator.
                        str1 = "Send Ok!;" + uno;
                    }
                    else
                    {
                        str1 = "no email!";
                    }

                    ds.Dispose();
                }
                else
                    str1 = "Email format is incorrect";
                return str1;
            }

        }
    }
}
