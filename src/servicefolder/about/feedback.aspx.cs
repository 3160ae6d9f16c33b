/*
 * Serves the site's feedback form. The page does nothing on load; the form goes through the static
 * page method CheckSubmit. CheckSubmit checks the fields in order (name, member id, company,
 * email, subject, message) and returns only the first error text it meets. Values that pass every
 * check are cleaned with FilterData and stored through B_Feedback, and a success or failure text
 * is returned.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EvmeTro.servicefolder.about
{
    /// <summary>
    /// feedback
    /// </summary>
    public partial class feedback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This is a page method that script can call. str1 to str6 are, in order, the name, member
        /// id, company name, email, subject and message. Each is trimmed before it is checked.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string CheckSubmit(string str1, string str2, string str3, string str4, string str5, string str6)
        {
            
            //验证姓名
            if (!TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str1.Trim(), 1, 20))
            {
            return "Your name must be 1-20 characters in length!";
            }
            // Only ASCII letters, digits, the space and a few punctuation marks pass, so "Ann Lee"
            // is accepted but "O'Neil" or an accented name is refused.
            if(!System.Text.RegularExpressions.Regex.IsMatch(str1.Trim(),"^[a-zA-Z0-9-_ &,.*%]+$"))
            {
            return "Your name must be in English letters or Numbers!";
            }
            //验证ID
            if (!string.IsNullOrEmpty(str2.Trim()))
            {
                // The length check comes first, and IsInt runs only on a value that passes it.
                if (TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str2.Trim(), 0, 15))
                {
                    if (!TT2011.WebBaseLib.Validator.IsInt(str2.Trim()))
                    {
                        return "Your member'ID must be in Numbers!";
                    }
                }
                else
                {
                    return "Your member'ID must be 0-15 characters in length!";
                }
            }
            //验证公司名
                if (!TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str3.Trim(), 10, 200))
                {
                    return "Your companyName must be 10-200 characters in length!";
                }
            // This is the same pattern as the name, so a company name such as "Lee & Co." passes
            // but one with an apostrophe or parentheses fails.
            if(!System.Text.RegularExpressions.Regex.IsMatch(str3.Trim(),@"^[a-zA-Z0-9-_ &,.*%]+$"))
            {
                return "Your companyName must be in English letters or Numbers!";
            }
            //验证邮箱
            if (!TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str4.Trim(), 10, 100))
            {
                return "Your Email must be 10-100 characters in length!";
            }

            // The address must pass both the length check and IsEmail.
            if (!TT2011.WebBaseLib.Validator.IsEmail(str4.Trim()))
            {
                return "Your Email must be the correct email address!";
            }
            //验证subject
            if (!TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str5.Trim(), 1, 20))
            {
                return "Your message's subject must be 1-20 characters in length!";
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(str5.Trim(), "^[a-zA-Z0-9-_ &,.*%]+$"))
            {
                return "Your message's subject must be in English letters or Numbers!";
            }
            //验证内容
            if (!TT2011.WebBaseLib.PubCheckFunc.CheckDataByMaxMin(str6.Trim(), 1, 2000))
            {
                return "Your message must be 1-2000 characters in length!";
            }

            // The message goes through the same pattern, so line breaks, '!', '?', ':' and
            // apostrophes are refused, e.g. "Thanks!" fails here.
            if (!System.Text.RegularExpressions.Regex.IsMatch(str6.Trim(), "^[a-zA-Z0-9-_ &,.*%]+$"))
            {
                return "Your message must be in English letters or Numbers!";
            }
            
            TT2011.Model.M_Feedback fback = new TT2011.Model.M_Feedback();
            fback.iClassid = 0;//类型:0在线留言;1意见反馈
            fback.cContacts = TT2011.WebBaseLib.PubWebDP.FilterData(str1.Trim());
            // This value is stored as given, without the Trim and FilterData applied to the other
            // fields.
            fback.cUname = str2;
            fback.cCompanyname =TT2011.WebBaseLib.PubWebDP.FilterData(str3.Trim());
            fback.cEmail = TT2011.WebBaseLib.PubWebDP.FilterData(str4.Trim());
            fback.cFbTitle =TT2011.WebBaseLib.PubWebDP.FilterData(str5.Trim());
            fback.cFbcontent = TT2011.WebBaseLib.PubWebDP.FilterData(str6.Trim());
            // The time is the server's local time.
            fback.dFbcreate = DateTime.Now;
            fback.cCertadd = "";//验证结果
            // Any result above 0 from Add_ra counts as stored.
            if ((new TT2011.BLL.B_Feedback()).Add_ra(fback) > 0)
            {
                return "FeedBack Success!";
            }
            return "FeedBack Fail!";
            
        }
    }
}
