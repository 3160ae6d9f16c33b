using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using TT2011.WebBaseLib;
using Xunit;

namespace EvmeTro.Tests
{
    public class AccountTests
    {
        /// <summary>Gets a captcha (unless again), then posts the sign-up form with these values over good ones.</summary>
        private static string Register(Site site, string user, string password, string confirm, string code = null, string province = "Zhejiang", bool again = false)
        {
            // The captcha request sets the RegCookies cookie. With again set, this request is
            // skipped, so the form carries the previous code; the refusal test expects that code
            // to be reported as invalid.
            if (!again) site.Get("/Cercode.aspx?action=register");
            // Names and values alternate in this flat array. The province goes into both
            // txtProvince and ProvinceInfo, and an empty province gives "|0" in ProvinceInfo.
            string[] form = { "__VIEWSTATE", "", "countrySelect", "86", "txtProvince", province, "CountryInfo", "China|CN|86",
                "ProvinceInfo", province + "|0", "txtCatalogoList", "22", "txtType", "1", "txtName", "Ann Lee", "txtCompany", user + " Co",
                "txtPhonCountry", "86", "txtPhonCode", "571", "txtPhonNumber", "5550101", "txtUserID", user, "txtEmail", user + "@acct.example",
                "txtPassword", password, "txtConfirmPassword", confirm,
                "txtReCode", code ?? PubEncryptionFunc.PublicDecrypts(site.Cookies.GetCookies(new Uri(Site.Url))["RegCookies"].Value).Split('|')[1] };
            // Pair i joins form[2i] and form[2i+1], e.g. i = 1 gives "countrySelect=86". Only the
            // values are escaped.
            string body = string.Join("&", Enumerable.Range(0, form.Length / 2).Select(i => form[2 * i] + "=" + Uri.EscapeDataString(form[2 * i + 1])));
            return site.Post("/register.aspx", body, "application/x-www-form-urlencoded");
        }

        private static string SignIn(Site site, string user, string password)
        {
            // The values are not escaped, which works only for the plain letters and digits these
            // tests use.
            return site.Post("/login/", "username=" + user + "&password=" + password, "application/x-www-form-urlencoded");
        }

        /// <summary>The newest mail file to the address (sent in the background: waits for it).</summary>
        private static string Mail(string to)
        {
            // The folder is found relative to the test assembly's folder, two levels up.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(AccountTests).Assembly.Location), "../../src/App_Data/mail");
            // Tries up to 100 times, sleeping 100 ms after each miss, so it waits about 10 seconds
            // before returning "".
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                // The match needs the full "To: address", so acctnew2's mail does not match
                // acctnew, because '2' stands where '@' must be. The newest matching file wins.
                FileInfo f = Directory.Exists(dir) ? new DirectoryInfo(dir).GetFiles()
                    .Where(x => File.ReadAllText(x.FullName).Contains("To: " + to)).OrderBy(x => x.LastWriteTime).LastOrDefault() : null;
                if (f != null) return File.ReadAllText(f.FullName);
            }
            return "";
        }

        [Fact]
        public void RegisterMailsTheActivationLinkThatLetsTheMemberSignIn()
        {
            Site site = new Site();
            Register(site, "acctnew", "secret7", "secret7");
            // A successful sign-up answers with a redirect, and its target shows the activation
            // notice.
            Assert.Equal(302, site.Status);
            Assert.Contains("Activate the account from your mailbox", site.Get(site.Location));
            // A second member is registered only so that its link can be mixed with the first
            // member's link.
            Register(site, "acctnew2", "secret7", "secret7");
            string other = site.Location;
            // Registration stores the member as not activated (iState -1), joins the phone parts
            // into "86-571-5550101" and takes the main class 22 from txtCatalogoList.
            Assert.Equal(1L, Site.Scalar("select count(*) from Users u join ComFounda c on c.iUid=u.iUid join ComFactory f on f.iCfid=c.iCfid"
                + " where u.cUsername='acctnew' and u.iState=-1 and c.cTel='86-571-5550101' and f.iMainClass=22"));

            string mail = Mail("acctnew@acct.example");
            string link = Regex.Match(mail, "href=\"([^\"]+)\"").Groups[1].Value;
            // The mail must not reveal the password.
            Assert.DoesNotContain("secret7", mail);
            // the action part of one member's link does not activate another's
            Assert.DoesNotContain("Successful activation", site.Get(other.Substring(0, other.LastIndexOf('-')) + link.Substring(link.LastIndexOf('-'))));
            // acctnew2 stays unactivated after the mixed link.
            Assert.Equal(1L, Site.Scalar("select count(*) from Users where cUsername='acctnew2' and iState=-1"));
            // Sign-in is refused until the link is opened.
            Assert.Contains("not activated", SignIn(site, "acctnew", "secret7"));
            Assert.Contains("Successful activation", site.Get(link));
            // Activation also creates the member's ExhibitionMembers row.
            Assert.Equal(1L, Site.Scalar("select count(*) from ExhibitionMembers e join Users u on u.iUid=e.iUid where u.cUsername='acctnew'"));

            SignIn(site, "acctnew", "secret7");
            Assert.Equal(302, site.Status);
            // After sign-in, the login state shows the member ID inside <em>.
            Assert.Contains("<em>acctnew</em>", site.Get("/ashxfolder/getLogInfo.ashx?ac=logstate"));
            // A link with the member's first part but made-up remaining parts must redirect (302)
            // instead of showing a page.
            site.Get("/register/" + link.Split('/').Last().Split('-')[0] + "-x-y.html");
            Assert.Equal(302, site.Status);
        }

        [Fact]
        public void RegisterRefusesMismatchedPasswordsAWrongCodeAMissingProvinceAndTakenNames()
        {
            Site site = new Site();
            Assert.Contains("Please enter your password again!", Register(site, "acctbad", "secret7", "other7"));
            Assert.Contains("please enter the correct code", Register(site, "acctbad", "secret7", "secret7", "zzzz"));
            Assert.Contains("the code you see on the image is invalid", Register(site, "acctbad", "secret7", "secret7", null, "Zhejiang", true));
            Assert.Contains("Please select which province", Register(site, "acctbad", "secret7", "secret7", null, ""));
            // For the existing acct6001, both the name and the email are reported as taken in the
            // same answer.
            Assert.Contains("The user ID is already taken! The email address is already registered!", Register(site, "acct6001", "secret7", "secret7"));
            // Status 200 means the form is shown again rather than redirected.
            Assert.Equal(200, site.Status);
            // None of the refused attempts may leave a user row behind.
            Assert.Equal(0L, Site.Scalar("select count(*) from Users where cUsername='acctbad'"));
        }

        [Fact]
        public void PasswordResetMailsANewPasswordThatSignsIn()
        {
            Site site = new Site();
            // The answer is "Send Ok!;" followed by the address.
            Assert.Equal("Send Ok!;acct6001@acct.example", site.PageMethod("/commfolder/findpassword.aspx/send", "{\"str\":\"acct6001@acct.example\"}"));
            // The new password is the run of word characters after "is now: " in the mail.
            string password = Regex.Match(Mail("acct6001@acct.example"), "is now: (\\w+)").Groups[1].Value;
            // After the reset, "secret6" does not sign in.
            Assert.Contains("Wrong member ID or password.", SignIn(site, "acct6001", "secret6"));
            SignIn(site, "acct6001", password);
            Assert.Equal(302, site.Status);
            Assert.Contains("<em>acct6001</em>", site.Get("/ashxfolder/getLogInfo.ashx?ac=logstate"));

            // A value without '@' gets the format error, while the too-short "ab" fails the 5-80
            // length check first.
            Assert.Equal("Email format is incorrect", site.PageMethod("/commfolder/findpassword.aspx/send", "{\"str\":\"acct6001\"}"));
            Assert.Contains("must be 5-80 characters", site.PageMethod("/commfolder/findpassword.aspx/send", "{\"str\":\"ab\"}"));
        }

        [Fact]
        public void CheckUserAnswersYesForATakenNameWhateverItsCase()
        {
            Site site = new Site();
            // "yes" means taken, and the name matches regardless of case; a free name gets "".
            Assert.Equal("yes", site.Get("/ashxfolder/members_checkuser.ashx?userno=ACCT6001"));
            Assert.Equal("yes", site.Get("/ashxfolder/members_checkuser.ashx?email=acct6001@acct.example"));
            Assert.Equal("yes", site.Get("/ashxfolder/members_checkuser.ashx?companyname=Acct%20Test%20Co"));
            Assert.Equal("", site.Get("/ashxfolder/members_checkuser.ashx?userno=acctfree"));
        }
    }
}
