// Stand-in for the member sign-in service (another site, not rebuilt here), mapped in web.config at the
// address of the EvmeTroLogin setting. It checks the user name and the password hash that register.aspx
// writes, refuses an account not yet activated, and sets the "ticket" cookie that the site reads:
// PublicEncrypts(PublicEncrypt("iUid|cUsername|cEmail|iRoleid|iType|iState|iLoginNum|dLoginTime")).
using System.Configuration;
using System.Data;
using System.Web;
using Npgsql;
using TT2011.WebBaseLib;

namespace Stubs
{
    public class SignIn : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string site = ConfigurationManager.AppSettings["HttpWebSite"], msg = "";
            if (context.Request.HttpMethod == "POST")
            {
                PubFormatter pf = new PubFormatter();
                DataTable dt = DbHelperServer.QueryTable("select iUid,cUsername,cEmail,iRoleid,iType,iState,iLoginNum,dLoginTime from Users where lower(cUsername)=lower(@u) and cPassword=@p",
                    new NpgsqlParameter("u", context.Request.Form["username"] ?? ""),
                    new NpgsqlParameter("p", pf.md5(pf.md5(PubWebDP.FilterData(context.Request.Form["password"])) + "08evmetro")));
                if (dt.Rows.Count == 0)
                    msg = "Wrong member ID or password.";
                else if (dt.Rows[0]["iState"].ToString() != "1")
                    msg = "This account is not activated yet: open the link in the mail we sent you.";
                else
                {
                    HttpCookie ticket = new HttpCookie("ticket", PubEncryptionFunc.PublicEncrypts(PubEncryptionFunc.PublicEncrypt(string.Join("|", dt.Rows[0].ItemArray))));
                    ticket.Path = "/";
                    ticket.Domain = ConfigurationManager.AppSettings["DomainConfig"];
                    context.Response.Cookies.Add(ticket);
                    context.Response.Redirect(site + "/", false);
                    return;
                }
            }
            context.Response.ContentType = "text/html";
            context.Response.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>Sign In - EvmeTro</title></head><body><h1>Sign In</h1><p>"
                + HttpUtility.HtmlEncode(msg) + "</p><form method=\"post\"><p>Member ID: <input name=\"username\" /></p><p>Password: <input type=\"password\" name=\"password\" /></p>"
                + "<input type=\"submit\" value=\"Sign In\" /></form><p><a href=\"" + site + "/commfolder/findpassword.aspx\">Forgot your password?</a> | <a href=\""
                + site + "/register.html\">Join Free</a></p></body></html>");
        }
    }
}
