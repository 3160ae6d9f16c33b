/*
 * Exercises the service pages: static about and help pages, feedback, link exchange, country
 * guides and tell-a-friend mail. Forms are sent as page methods through Site.PageMethod, whose
 * result is the decoded "d" text, and outcomes are checked in that text, in the database through
 * Site.Scalar, or in mail files under src/App_Data/mail. The Svc12 marker in names, titles and
 * emails is what the database query and the mail filter use to find what these tests created.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace EvmeTro.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// The JSON is built by concatenation, so memberId and email must not contain quotes or
        /// backslashes; str1 to str6 are the form fields in order, with str2 the member id and str4
        /// the email.
        /// </summary>
        private static string Feedback(Site site, string memberId, string email)
        {
            return site.PageMethod("/servicefolder/about/feedback.aspx/CheckSubmit", "{\"str1\":\"Svc Tester\",\"str2\":\"" + memberId
                + "\",\"str3\":\"Svc12 Trading Company\",\"str4\":\"" + email + "\",\"str5\":\"Hello\",\"str6\":\"Great site, thanks\"}");
        }

        /// <summary>
        /// str1 is the first friend, str2 a comma-separated list of further friends, str5 the mail
        /// subject and str6 the page being recommended.
        /// </summary>
        private static string TellAFriend(Site site, string friend, string others)
        {
            return site.PageMethod("/servicefolder/other/mailthispage.aspx/CheckSubmit", "{\"str1\":\"" + friend + "\",\"str2\":\"" + others
                + "\",\"str3\":\"Svc Tester\",\"str4\":\"me12@test.example\",\"str5\":\"Svc12 look at this\",\"str6\":\"http://127.0.0.1:8080/servicefolder/help/links.aspx\"}");
        }

        [Fact]
        public void AboutAndHelpPagesShowTheirHeadingAndMarkTheirMenuEntry()
        {
            Site site = new Site();
            // Each entry is "path|heading"; the path is relative to /servicefolder/ and gets .aspx
            // appended.
            string[] pages = { "about/default|About Us", "about/service|Our Services", "about/terms|Terms of Use", "about/success_stories|Success Stories",
                "about/contactus|Contact Us", "help/default|Help Center", "help/privacy_policy|Privacy Policy", "help/premium_member|Premium Membership",
                "help/declaration|Declaration", "help/sitemap|Site Map", "help/terms|Terms of Use", "help/keytort|Keyword Infringement",
                "country/index|Country Trade Guides", "other/mailthispage|Tell a Friend" };
            foreach (string p in pages)
            {
                string html = site.Get("/servicefolder/" + p.Split('|')[0] + ".aspx");
                Assert.Equal(200, site.Status);
                Assert.Contains("<h1>" + p.Split('|')[1] + "</h1>", html);
            }
            // The current page's menu link carries class "now".
            Assert.Contains("<a href=\"feedback.aspx\" class=\"now\">", site.Get("/servicefolder/about/feedback.aspx"));
            Assert.Contains("<a href=\"sitemap.aspx\" class=\"now\">", site.Get("/servicefolder/help/sitemap.aspx"));
        }

        [Fact]
        public void FeedbackIsStoredAndWrongInputIsRefused()
        {
            Site site = new Site();
            Assert.Equal("FeedBack Success!", Feedback(site, "12001", "svc12-fb@test.example"));
            // With a malformed email the answer is exactly the email message, even though the
            // member id is empty too.
            Assert.Equal("Your Email must be the correct email address!", Feedback(site, "", "svc12-fb@test"));
            Assert.Contains("must be in Numbers!", Feedback(site, "x12", "svc12-fb@test.example"));
            // Only one row matches email, member id and company together, so the accepted call
            // stored its member id in cUname and the refused call with member id x12 is not
            // counted.
            Assert.Equal(1L, Site.Scalar("select count(*) from Feedback where cEmail='svc12-fb@test.example' and cUname='12001' and cCompanyname='Svc12 Trading Company'"));
        }

        [Fact]
        public void LinkExchangeListsActivePartnersAndAddsAFreeTitle()
        {
            Site site = new Site();
            string html = site.Get("/servicefolder/help/links.aspx");
            Assert.Contains("<img src=\"http://partner1.example/banner.gif\" alt=\"Svc12 Banner Partner\" />", html);
            Assert.Contains("<a href=\"http://partner2.example/\">Svc12 Text Partner</a>", html);
            // Partners not yet active are not listed.
            Assert.DoesNotContain("Svc12 Waiting Partner", html);

            // checktitle answers "false" for a title already in use and "true" for a free one,
            // read back as text.
            Assert.Equal("false", site.PageMethod("/servicefolder/help/links.aspx/checktitle", "{\"title\":\"Svc12 Text Partner\"}"));
            Assert.Equal("true", site.PageMethod("/servicefolder/help/links.aspx/checktitle", "{\"title\":\"Svc12 New Partner\"}"));
            // With an empty bannerurl the new partner is listed as a plain text link, like the
            // text partner above, and its title counts as taken from then on.
            Assert.Equal("添加成功！", site.PageMethod("/servicefolder/help/links.aspx/InsertData", "{\"title\":\"Svc12 New Partner\",\"email\":\"n12@test.example\","
                + "\"bannerurl\":\"\",\"linkurl\":\"http://new12.example/\",\"backlinkurl\":\"http://new12.example/links.html\"}"));
            Assert.Contains("<a href=\"http://new12.example/\">Svc12 New Partner</a>", site.Get("/servicefolder/help/links.aspx"));
            Assert.Equal("false", site.PageMethod("/servicefolder/help/links.aspx/checktitle", "{\"title\":\"Svc12 New Partner\"}"));
        }

        [Fact]
        public void CountryGuideShowsOverviewAndChaptersAndSendsUnknownCountriesAway()
        {
            Site site = new Site();
            string html = site.Get("/servicefolder/country/default.aspx?country=CN");
            Assert.Contains("<h1>China</h1>", html);
            Assert.Contains("/mediafolder/images/country/map/cn.gif", html);
            Assert.Contains("Svc12 market text", html);
            // The selector marks CN as selected and the side menu marks the overview entry with
            // class "check".
            Assert.Contains("<option selected=\"selected\" value=\"CN\">China</option>", html);
            Assert.Contains("<li class=\"check\"><a href=\"default.aspx?country=CN\">", html);

            // class picks the chapter: 1 is general information, 2 market access.
            html = site.Get("/servicefolder/country/detail.aspx?country=CN&class=1");
            Assert.Contains("<h1>China-GENERAL INFORMATION</h1><div class=\"con\">Svc12 general text</div>", html);
            html = site.Get("/servicefolder/country/detail.aspx?country=CN&class=2");
            Assert.Contains("<h1>China-MARKET ACCESS</h1><div class=\"con\">Svc12 market text</div>", html);
            // The ampersand inside the menu link is written as &amp;.
            Assert.Contains("<li class=\"check\"><a href=\"detail.aspx?country=CN&amp;class=2\">", html);

            // An unknown country redirects with 302 to the trade-show page, while a detail request
            // with no class answers 301 to the error page.
            site.Get("/servicefolder/country/default.aspx?country=ZZ");
            Assert.Equal(302, site.Status);
            Assert.EndsWith("/tradeshow.html", site.Location);
            site.Get("/servicefolder/country/detail.aspx?country=CN");
            Assert.Equal(301, site.Status);
            Assert.Contains("/error.aspx?meg=", site.Location);
        }

        [Fact]
        public void TellAFriendMailsEachFriendAndRefusesWrongAddresses()
        {
            Site site = new Site();
            Assert.Equal("Delivered!", TellAFriend(site, "svc12-f1@test.example", "svc12-f2@test.example,svc12-f3@test.example"));
            // Reads every file in the mail folder, resolved relative to the test assembly's own
            // directory, and keeps only messages with this test's subject.
            string[] mails = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(ServiceTests).Assembly.Location), "../../src/App_Data/mail")).Select(File.ReadAllText).Where(m => m.Contains("Subject: Svc12 look at this")).ToArray();
            // One message per address: the first friend plus the two in the list.
            Assert.Equal(3, mails.Length);
            Assert.Contains(mails, m => m.Contains("To: svc12-f3@test.example"));
            Assert.Contains("Svc Tester thinks you may like this page on EvmeTro: http://127.0.0.1:8080/servicefolder/help/links.aspx", mails[0]);

            // A malformed first address gets the friends message, and a malformed address in the
            // list gets the other-friends message.
            Assert.Contains("Please input your friends", TellAFriend(site, "svc12-f1@test", ""));
            Assert.Contains("Please input your other friends", TellAFriend(site, "svc12-f1@test.example", "svc12-f2@test"));
        }
    }
}
