/*
 * Checks the inquiry basket, the send-inquiry page with its page method, and the showroom handler.
 * Str packs all form fields into one '|'-separated string inside JSON, and its ids start with a
 * letter that picks a product, sell offer or company. Saved rows are read back with Site.Scalar
 * and string_agg, so one string comparison checks all of them.
 */
using System;
using System.Net;
using TT2011.WebBaseLib;
using Xunit;

namespace EvmeTro.Tests
{
    public class InquiryTests
    {
        private const string Send = "/commfolder/sendinquiry.aspx/send";

        /// <summary>
        /// Fields run subject, message, email, name, company, country, phone, website and then ids.
        /// Because they are joined as they are, subject and msg must hold no '|' or quotes.
        /// </summary>
        private static string Str(string subject, string msg, string ids)
        {
            return "{\"str\":\"" + subject + "|" + msg + "|buyer@test.example|Jo Buyer|Buyer Co|US|+1 555 0100|www.buyer.example|" + ids + "\"}";
        }

        [Fact]
        public void BasketListsTheCookiesProductAndOfferWithTheirCompanies()
        {
            Site site = new Site();
            // The cookie holds "type-id|" entries; the page turns 1-10001 into a product link and
            // 2-10001 into an offer link, and carries the offer as s10001 in its form.
            site.Cookies.Add(new Cookie("Basket_ProductIds", "1-10001|2-10001|", "/", "127.0.0.1"));
            string html = site.Get("/commfolder/basket.aspx");
            Assert.Equal(200, site.Status);
            Assert.Contains("/products/u10001p10001/Inq-Desk-Lamp.html\">Inq Desk Lamp</a> - Inq Lamp Works", html);
            Assert.Contains("/tradeleads/u10001p10001/Inq-Lamp-Works-Ltd-Inq-Offer-Floor-Lamps.html", html);
            Assert.Contains("name=\"ids\" value=\"s10001\"", html);
        }

        [Fact]
        public void SendInquiryShowsTheItemsAndSavesOneInquiryATarget()
        {
            Site site = new Site();
            string html = site.Get("/commfolder/sendinquiry.aspx?ids=p10001,s10001,c10002");
            Assert.Equal(200, site.Status);
            Assert.Contains("/products/u10001p10001/Inq-Desk-Lamp.html", html);
            Assert.Contains("value=\"p10001,s10001,c10002\"", html);

            Assert.Equal("Send Success!", site.PageMethod(Send, Str("Inq test order", "We would like 500 desk lamps, please quote.", "p10001,s10001,c10002")));
            // One row is saved per target, ordered by iIfrom: p gives 2, s gives 4, and c gives 5
            // with iPid 0.
            Assert.Equal("10001-10001-2,10001-10001-4,10002-0-5", Site.Scalar(
                "select string_agg(iUid||'-'||iPid||'-'||iIfrom, ',' order by iIfrom) from Inquiry where cTopical='Inq test order'"));
            Assert.Contains("Your inquiry has been sent.", site.Get("/commfolder/sendinquiryok.aspx"));
        }

        [Fact]
        public void SendInquiryChecksItsInputAndAddress()
        {
            Site site = new Site();
            // "Too short" has 9 characters, under the bound of 20.
            Assert.Equal("Your message must be 20-3000 characters in length!", site.PageMethod(Send, Str("Inq short", "Too short", "p10001")));
            Assert.Contains("subject must be in English letters or Numbers!", site.PageMethod(Send, Str("询价产品报价单", "We would like 500 desk lamps, please quote.", "p10001")));
            // An id without a p, s or c prefix is refused as a wrong address.
            Assert.Equal("Your page address is wrong!", site.PageMethod(Send, Str("Inq no target", "We would like 500 desk lamps, please quote.", "x1")));
            // Without ids, the page answers 301 to the error page.
            site.Get("/commfolder/sendinquiry.aspx");
            Assert.Equal(301, site.Status);
            Assert.Contains("/error.aspx", site.Location);
        }

        [Fact]
        public void ShowroomInquiryGoesToEachCompany()
        {
            Site site = new Site();
            // ac is encrypted with PublicEncrypt, and y with PublicEncrypts holding "uids|company
            // name". Every value is URL-escaped for the query string. One inquiry with iIfrom 5 is
            // saved for each uid.
            string answer = site.Get("/ashxfolder/sendnew.ashx?ac=" + Uri.EscapeDataString(PubEncryptionFunc.PublicEncrypt("sendnews"))
                + "&y=" + Uri.EscapeDataString(PubEncryptionFunc.PublicEncrypts("10001,10002|Inq Lamp Works Ltd"))
                + "&m=" + Uri.EscapeDataString("Please send your lamp catalogue.") + "&e=showroom@test.example");
            Assert.Equal("Send success", answer);
            Assert.Equal("10001,10002", Site.Scalar("select string_agg(iUid::text, ',' order by iUid) from Inquiry where iIfrom=5 and cIemail='showroom@test.example'"));
        }
    }
}
