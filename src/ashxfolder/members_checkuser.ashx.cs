/*
 * Answers an availability check for a company name, user name or email taken from the query
 * string. It writes "yes" as plain text when a matching record exists and an empty body otherwise.
 */
using System.Web;

namespace EvmeTro.ashxfolder
{
    public class members_checkuser : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string rs = string.Empty;
            // Each supplied value is checked in turn. A check can only set rs to "yes" and never
            // clears it, so one match among several values is enough.
            if (!string.IsNullOrEmpty(companyname))
            {
                TT2011.BLL.B_ComFounda bll = new TT2011.BLL.B_ComFounda();
                if (bll.Exists("cName", companyname, "iCfid")) rs = "yes";
            }
            if (!string.IsNullOrEmpty(userno))
            {
                TT2011.BLL.B_Users bll = new TT2011.BLL.B_Users();
                if (bll.Exists("cUsername", userno, "iUid")) rs = "yes";
            }
            if (!string.IsNullOrEmpty(email))
            {
                TT2011.BLL.B_Users bll = new TT2011.BLL.B_Users();
                if (bll.Exists("cEmail", email, "iUid")) rs = "yes";
            }
            context.Response.Write(rs);
        }

        private string companyname
        {
            get { return TT2011.WebBaseLib.PubWebDP.getQueryValue("companyname"); }
        }

        private string userno
        {
            get { return TT2011.WebBaseLib.PubWebDP.getQueryValue("userno"); }
        }

        private string email
        {
            get { return TT2011.WebBaseLib.PubWebDP.getQueryValue("email"); }
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance for another request.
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
