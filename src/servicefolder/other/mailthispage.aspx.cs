/*
 * Handles the mail-this-page form through a static page method called from client script, rather
 * than through a postback. CheckSubmit checks the fields in a fixed order and returns the first
 * failing message as plain text. The fields are the friend's email, up to two further addresses,
 * the sender's name, the sender's email, the subject and the message. Once all checks pass, it
 * fills the cached invitation template, sends it to every recipient and returns "Delivered!".
 * Page_Load does nothing.
 */
using System;
using System.Web.Services;
using System.Web;
using System.Web.UI;
using TT2011.WebBaseLib;


namespace EvmeTro.servicefolder.other
{
    public partial class mailthispage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// WebMethod on a static method makes this an ASP.NET AJAX page method. Each argument is
        /// trimmed directly, so none may be null.
        /// </summary>
        [WebMethod]
        public static string CheckSubmit(string str1, string str2, string str3, string str4, string str5, string str6)
        {
            string friendEmail = str1.Trim();
            if (!PubCheckFunc.CheckDataByMaxMin(friendEmail, 5, 30))
            {
                return "Your friends's Email must be 5-30 characters in length!";
            }
            if (!PubCheckFunc.IsEmail(friendEmail))
            {
                return "Please input your friends's Email correct!";
            }
            // The extra-address field is optional and holds at most 60 characters. Only its first
            // two comma-separated parts are checked, and the second only when it is non-empty.
            if (!String.IsNullOrEmpty(str2.Trim()))
            {
                if (PubCheckFunc.CheckDataByMaxMin(str2.Trim(), 0, 60))
                {
                    if (!PubCheckFunc.IsEmail(str2.Trim().Split(',')[0]))
                    {
                        return "Please input your other friends's Email correct!";
                    }
                    if (str2.Trim().Split(',').Length > 1)
                    {
                        if (!String.IsNullOrEmpty(str2.Trim().Split(',')[1]))
                        {
                            if (!PubCheckFunc.IsEmail(str2.Trim().Split(',')[1]))
                            {
                                return "Please input your other friends's Email correct!";
                            }
                        }
                    }
                }
                else
                {
                    return "Your other friends's Email must be 0-60 characters in length!";
                }
            }



            if (!PubCheckFunc.CheckDataByMaxMin(str3.Trim(), 5, 50))
            {
                return "Your name must be 5-50 characters in length!";
            }
            // Allows letters, digits, hyphen, underscore, space, &, comma, period, * and %.
            if (!System.Text.RegularExpressions.Regex.IsMatch(str3.Trim(), @"^[a-zA-Z0-9-_ &,.*%]+$"))
            {
                return "Your name must be in English letters or Numbers!";
            }
            if (!PubCheckFunc.CheckDataByMaxMin(str4.Trim(), 5, 30))
            {
                return "Your Email must be 5-30 characters in length!";
            }
            if (!PubCheckFunc.IsEmail(str4.Trim()))
            {
                return "Please input your Email correct!";
            }
            if (!PubCheckFunc.CheckDataByMaxMin(str5.Trim(), 5, 50))
            {
                return "Your subject must be 5-50 characters in length!";
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(str5.Trim(), @"^[a-zA-Z0-9-_ &,.*%]+$"))
            {
                return "Your subject must be in English letters or Numbers!";
            }
            if (!PubCheckFunc.CheckDataByMaxMin(str6.Trim(), 1, 2000))
            {
                return "Your message must be 1-2000 characters in length!";
            }
            // The message pattern also allows colon and slash, so a URL can pass.
            if (!System.Text.RegularExpressions.Regex.IsMatch(str6.Trim(), @"^[a-zA-Z0-9-_ &:/,.*%]+$"))
            {
                return "Your message must be in English letters or Numbers!";
            }


            // Recipients are joined with ';' here and split again for GroupSend. Just as in
            // validation, at most two extra addresses are used.
            string to = PubWebDP.FilterData(str1.Trim());
            if (str2.Trim() != "")
            {
                string[] other = str2.Trim().Split(',');
                to = to + ";" + PubWebDP.FilterData(other[0]);
                if (other.Length > 1 && other[1] != "")
                    to = to + ";" + PubWebDP.FilterData(other[1]);
            }
            // Reads the template as UTF-8 through CacheClass under a fixed cache key.
            string MessageContent = EvmeTro.CacheClass.GetCacheVal(EvmeTro.PublicClass.EvmeTroStylePath + "/mediafolder/template/Invite.htm", "EvmeTro_Cache_Invite", "utf-8");
            // A message that is a URL is placed into {$WebUrl$}, and any other message is replaced
            // by a link to the site.
            MessageContent = MessageContent.Replace("{$WebUrl$}", Validator.IsUrl(PubWebDP.FilterData(str6.Trim())) ? PubWebDP.FilterData(str6.Trim()) : "<a href='" + AppConfig.HttpWebSite + "'>" + AppConfig.HttpWebSite + "</a>");
            MessageContent = MessageContent.Replace("{$FullName$}", PubWebDP.FilterData(str3.Trim()));


            str5 = PubWebDP.FilterData(str5.Trim());
            PubEMail objSendMail = PubEMail.CreateInstance();
            objSendMail.Subject = str5;
            objSendMail.Body = MessageContent;
            objSendMail.GroupSend(to.Split(';'));

            return "Delivered!";
        }
    }
}
