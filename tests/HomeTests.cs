/*
 * Checks the home page, the captcha images and the sign-in strip. The home test follows each hub
 * and footer link and requests it. The captcha test reads the cookie each image sets. The sign-in
 * test builds a ticket cookie by hand with PubEncryptionFunc, then logs out.
 */
using System;
using System.Net;
using TT2011.WebBaseLib;
using Xunit;

namespace EvmeTro.Tests
{
    public class HomeTests
    {
        [Fact]
        public void HomePageShowsNewestRowsAndItsTitle()
        {
            Site site = new Site();
            // Seeded rows for an expo, product, lead, news item and keyword must all show, while
            // the past expo must not.
            string html = site.Get("/");
            Assert.Equal(200, site.Status);
            Assert.Contains("<title>", html);
            Assert.Contains("EvmeTro - B2B Marketplace", html);
            Assert.Contains("Home Test Expo", html);
            Assert.Contains("/products/u2001p2001/Home-Test-Lamp.html", html);
            Assert.Contains("bbsdetail.aspx?pid=2001", html);
            Assert.Contains("Home test news item", html);
            Assert.DoesNotContain("Past Test Expo", html);
            Assert.Contains("/home-lamp-products/", html);

            // The top line links the area hubs and the footer the about, help and service pages.
            foreach (string link in new string[] { "/product_dir.html", "/selloffer_dir.html", "/buyoffer_dir/page_no_1.html",
                "/companyfolder/companies.aspx", "/tradeshow.html", "/news/", "/indexfolder/products/index.aspx",
                "/servicefolder/about/default.aspx", "/servicefolder/help/default.aspx", "/servicefolder/help/keytort.aspx",
                "/servicefolder/country/index.aspx", "/servicefolder/help/links.aspx", "/servicefolder/other/mailthispage.aspx" })
            {
                // Links are absolute, built from Site.Url, and each target must answer 200.
                Assert.Contains("href=\"" + Site.Url + link + "\"", html);
                site.Get(link);
                Assert.Equal(200, site.Status);
            }
        }

        [Fact]
        public void CaptchaImagesSetTheirCookies()
        {
            Site site = new Site();
            site.Get("/Cercode.aspx?action=register");
            Assert.Equal(200, site.Status);
            // 0x89 is the first byte of the PNG signature, which matches the content type checked
            // next.
            Assert.Equal(0x89, site.Bytes[0]);
            Assert.Equal("image/png", site.Headers["Content-Type"]);
            // The register cookie decrypts to a '|'-separated value whose second field has four
            // characters; the inquiry cookie below holds four characters unencrypted.
            Assert.Equal(4, PubEncryptionFunc.PublicDecrypts(site.Cookies.GetCookies(new Uri(Site.Url))["RegCookies"].Value).Split('|')[1].Length);

            site.Get("/cerecode.aspx?action=forgetpwd");
            Assert.Equal(200, site.Status);
            Assert.NotNull(site.Cookies.GetCookies(new Uri(Site.Url))["forgetpwds"]);

            site.Get("/ashxfolder/vcode.ashx?code=inquirycode");
            Assert.Equal(200, site.Status);
            Assert.Equal(4, site.Cookies.GetCookies(new Uri(Site.Url))["inquirycode"].Value.Length);
        }

        [Fact]
        public void SignInStripShowsTheTicketsUserAndLogoutExpiresIt()
        {
            Site site = new Site();
            Assert.Contains("Join Free", site.Get("/ashxfolder/getLogInfo.ashx?ac=logstate"));

            // The fields are encrypted with PublicEncrypt and then with PublicEncrypts; the second
            // field is the name the strip shows.
            string ticket = PubEncryptionFunc.PublicEncrypts(PubEncryptionFunc.PublicEncrypt("2001|hometester|a@b.c|1|1|1|x|y"));
            // Putting the cookie in this Site's jar signs it in without the login form.
            site.Cookies.Add(new Cookie("ticket", ticket, "/", "127.0.0.1"));
            string strip = site.Get("/ashxfolder/getLogInfo.ashx?ac=logstate");
            Assert.Contains("<em>hometester</em>", strip);
            Assert.DoesNotContain("Join Free", strip);

            site.Get("/Logout.aspx");
            // Logout answers with a Set-Cookie that carries an expiry, after which the strip shows
            // Join Free again.
            Assert.Contains("expires=", site.Headers["Set-Cookie"]);
            Assert.Contains("Join Free", site.Get("/ashxfolder/getLogInfo.ashx?ac=logstate"));
        }
    }
}
