/*
 * Exercises the buy-leads area over HTTP through Site instances: the paged list, keyword search,
 * the lead detail page and the reply page method. Every test makes its own Site, and a plain new
 * Site stays signed out while SignedIn gives one that has posted the login form. Reply calls send
 * a JSON body built by Json to the page method and compare the message text that comes back. The
 * delivery check then polls the mail folder for the written message.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace EvmeTro.Tests
{
    public class BuyLeadsTests
    {
        /// <summary>
        /// Page-method path that takes a reply to a lead; both reply tests post here.
        /// </summary>
        private const string Reply = "/buyoffersfolder/bbsdetail.aspx/btn_click";

        /// <summary>
        /// Posts the login form on a new Site and returns that same instance, so later calls on it
        /// go out as the member while any other new Site stays signed out.
        /// </summary>
        private static Site SignedIn()
        {
            Site site = new Site();
            site.Post("/login/", "username=buy7seller&password=secret7", "application/x-www-form-urlencoded");
            return site;
        }

        /// <summary>
        /// Builds the body by plain concatenation, so subject and msg must hold no quotes or
        /// backslashes; pid is fixed at 7001. For example Json("Hi", "x") gives
        /// {"str1":"Hi","str2":"x","pid":7001}.
        /// </summary>
        private static string Json(string subject, string msg)
        {
            return "{\"str1\":\"" + subject + "\",\"str2\":\"" + msg + "\",\"pid\":7001}";
        }

        [Fact]
        public void BuyLeadsPageTwentyAtATime()
        {
            Site site = new Site();
            string html = site.Get("/buyoffer_dir/page_no_1.html");
            Assert.Contains("Buy Leads - EvmeTro", html);
            // Counting detail links checks the page size of twenty; the next page then starts with
            // 7021, the twenty-first lead.
            Assert.Equal(20, Regex.Matches(html, "bbsdetail.aspx\\?pid=").Count);
            Assert.Contains("/buyoffersfolder/bbsdetail.aspx?pid=7001\">B7 Solar Pump wanted</a> Buy7 Importers", html);
            Assert.Contains("/buyoffer_dir/page_no_2.html\">2</a>", html);
            html = site.Get("/buyoffer_dir/page_no_2.html");
            Assert.Contains("pid=7021\">B7 buy lead 7021</a>", html);
            Assert.Contains("/buyoffer_dir/page_no_1.html\">Prev</a>", html);
        }

        [Fact]
        public void SearchFindsLeadsByTopicOrShowsTheNoResultBlock()
        {
            Site site = new Site();
            string html = site.Get("/searchbuyleads.html?key=solar+pump&page=1&pagesize=20");
            Assert.Contains("Buy Leads: solar pump - EvmeTro", html);
            Assert.Contains("pid=7001\">B7 Solar Pump wanted</a> B7I Buy7 Importers GmbH", html);
            // Only the single lead whose topic matches the key is listed.
            Assert.Equal(1, Regex.Matches(html, "bbsdetail.aspx\\?pid=").Count);
            Assert.Contains("Sorry, We can't find your product information", site.Get("/searchbuyleads.html?key=zzqx7"));
            // A postback with an empty __VIEWSTATE must still render with 200, while a search with
            // no key answers 301.
            site.Post("/searchbuyleads.html?key=solar+pump", "__VIEWSTATE=", "application/x-www-form-urlencoded");
            Assert.Equal(200, site.Status);
            site.Get("/searchbuyleads.html");
            Assert.Equal(301, site.Status);
        }

        [Fact]
        public void SignedInMemberRepliesToTheBuyerOfTheLeadOpened()
        {
            // Signed out, the detail page shows the sign-in link instead of the reply box checked
            // below.
            Assert.Contains("<div id=\"div_sign\"><a href=\"http://127.0.0.1:8080/login/\">Sign in</a>", new Site().Get("/buyoffersfolder/bbsdetail.aspx?pid=7001"));
            Site site = SignedIn();
            string html = site.Get("/buyoffersfolder/bbsdetail.aspx?pid=7001");
            Assert.Contains("B7 Solar Pump wanted - Buy Lead - EvmeTro", html);
            Assert.Contains("/images/products/EApump2ubuy7buyer/B7-Solar-Pump-wanted.jpg", html);
            Assert.Contains("<div id=\"div_rep\">", html);
            // Someone else opens another buyer's lead meanwhile: the reply still goes to the first buyer.
            new Site().Get("/buyoffersfolder/bbsdetail.aspx?pid=7002");
            Assert.Equal("Send Success!", site.PageMethod(Reply, Json("B7 pumps offer", "We make solar pumps of every size.")));

            // The mail folder is found relative to the test assembly's location, two levels up and
            // into src, so it depends on the build output layout.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(BuyLeadsTests).Assembly.Location), "../../src/App_Data/mail");
            string mail = "";
            // The message may be written after the call returns, so this polls up to 50 times with
            // 100 ms sleeps, about five seconds, reading every file. On timeout mail stays empty
            // and the asserts below fail.
            for (int i = 0; i < 50 && mail == ""; i++, Thread.Sleep(100))
                mail = Directory.GetFiles(dir).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("Subject: B7 pumps offer")) ?? "";
            Assert.Contains("To: buy7buyer@buy.example", mail);
            Assert.Contains("We make solar pumps of every size.", mail);
            Assert.Contains("Contact as email:buy7seller@buy.example", mail);
        }

        [Fact]
        public void ReplyRefusesSignedOutCallersAndTextsOutOfBounds()
        {
            // A Site that never signed in gets the account error.
            Assert.Equal("The login account error!", new Site().PageMethod(Reply, Json("B7 pumps offer", "We make solar pumps of every size.")));
            Site site = SignedIn();
            // EndsWith leaves the start of the message open; "Hi" has 2 characters, under the
            // lower bound of 5.
            Assert.EndsWith("subject must be 5-255 characters in length!", site.PageMethod(Reply, Json("Hi", "We make solar pumps of every size.")));
            // "Too short." has 10 characters, under the bound of 20.
            Assert.Equal("Your message must be 20-3000 characters in length!", site.PageMethod(Reply, Json("B7 pumps offer", "Too short.")));
            // A message of valid length is still refused when it holds non-English characters.
            Assert.Equal("Your message must be in English letters or Numbers!", site.PageMethod(Reply, Json("B7 pumps offer", "We make solar pumps 太阳能水泵 of every size.")));
        }
    }
}
