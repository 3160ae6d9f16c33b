/*
 * Returns a plain-text login-status fragment. The fragment is produced only when the query value
 * ac is logstate; any other value gives an empty body. The ticket cookie is decrypted in two
 * passes and split on '|', and it counts as a login only when it has exactly eight fields. A
 * logged-in user gets the second field and a sign-out link. Anyone else gets join and sign-in
 * links plus a registration banner.
 */
using System;
using System.Web;

namespace EvmeTro.ashxfolder
{
    /// <summary>
    /// 读取用户信息
    /// </summary>
    public class getLogInfo : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string action = TT2011.WebBaseLib.PubWebDP.getQueryValue("ac");
            string retstr = string.Empty;
            // An empty or missing ac and any value other than logstate both skip the whole block,
            // so retstr stays empty.
            if (!string.IsNullOrEmpty(action) && action == "logstate")
            {
                retstr = "Welcome to B2B Marketplace Evmetro.com , ";
                string _ticket = TT2011.WebBaseLib.PubCookieFunc.GetCookie("ticket");
                string[] us = null;
                bool islogin = false;
                if (!string.IsNullOrEmpty(_ticket))
                {
                    // The two calls run in sequence: the output of PublicDecrypts is the input of
                    // PublicDecrypt.
                    string user = TT2011.WebBaseLib.PubEncryptionFunc.PublicDecrypts(_ticket);
                    string userstr = TT2011.WebBaseLib.PubEncryptionFunc.PublicDecrypt(user);
                    us = userstr.Split('|');
                    //验证
                    if (us.Length == 8)
                        islogin = true;
                }

                if (islogin)
                {
                    // us[1] is the second of the eight '|' fields of the decrypted ticket.
                    retstr += "<em>" + us[1] + "</em> | <a href=\"" + AppConfig.Domain_TT + "/logout.aspx\">Sign Out</a>";
                }
                else
                {

                    retstr += "<a href=\"" + AppConfig.HttpWebSite + "/register.html\">Join Free</a> | <a href=\"" + PublicClass.EvmeTroLogin + "\">Sign In</a>";
                    // A '$' sits between the link markup and the banner markup, so both travel in
                    // one response body.
                    retstr += "$<div class=\"registerLine\">";
                    retstr += "<div class=\"registerLineContent\">";
                    retstr += "<div class=\"notice\"></div>You are not registered with Evmetro.com,click here to sign up <strong>in one easy step</strong>.</div></div>";
                }
            }
            context.Response.Write(retstr);
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
