/*
 * Checks the showroom of seeded company 13001 and its neighbours: home, product lists and groups,
 * product detail and picture views with Previous and Next links, the about, contact, sitemap and
 * certificate pages, the inquiry form and the company's XML sitemap. Each test requests paths
 * through Site and asserts on substrings, status and Location, so its expectations are tied to the
 * seeded Sr13 names and ids. Companies appear in paths as u<uid> and products as u<uid>p<id>.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace EvmeTro.Tests
{
    /// <summary>Company showrooms (showroomfolder/Default1.ashx with the default skin) and the company XML sitemap.</summary>
    public class ShowroomTests
    {
        [Fact]
        public void HomeShowsRecommendedProductsGroupsAndContactCard()
        {
            Site site = new Site();
            string html = site.Get("/companies/u13001");
            Assert.Equal(200, site.Status);
            // The title joins the company name, "Showroom" and the site name.
            Assert.Contains("<title>Sr13 Lamp Works - Showroom - EvmeTro</title>", html);
            Assert.Contains("/products/u13001p13001/Sr13-Desk-Lamp-13001.html\">Sr13 Desk Lamp 13001</a>", html);
            // Only some products are shown on the home page, and 13002 is not one of them.
            Assert.DoesNotContain("Sr13 Desk Lamp 13002", html);
            Assert.Contains("/product_group/u13001p13002/Sr13-Floor-Lamps.html\">Sr13 Floor Lamps</a>", html);
            Assert.Contains("/companies/u13001/certificates.html\">Certificates</a>", html);
            Assert.Contains("Contact Person: Sr13 Linkman", html);
            Assert.Contains("/sendnew/code.jpg?r=1", html);
        }

        [Fact]
        public void AllProductsComeOnTwoPagesAndAGroupShowsItsOwn()
        {
            Site site = new Site();
            string html = site.Get("/product_list/u13001/all-products.html");
            // 24 products fill exactly two pages with no third link, so the page size lies between
            // 12 and 23.
            Assert.Contains("(24 products)", html);
            Assert.Contains("/product_list/u13001/page_no_2.html\">2</a>", html);
            Assert.DoesNotContain("page_no_3", html);
            // The pending product counts neither in the total nor in the list.
            Assert.DoesNotContain("Sr13 Pending Lamp", html);
            // Product 13001 sits on the second page, so it is not listed first.
            Assert.Contains("Sr13-Desk-Lamp-13001.html", site.Get("/product_list/u13001/page_no_2.html"));
            // A page past the end still answers with a listing marked as page 1 instead of
            // redirecting.
            Assert.Contains("<span class=\"current\">1</span>", site.Get("/product_list/u13001/page_no_3.html"));

            html = site.Get("/product_group/u13001p13002/Sr13-Floor-Lamps.html");
            Assert.Contains("<title>Product Group - Sr13 Lamp Works - EvmeTro</title>", html);
            // The group heading counts only that group's products.
            Assert.Contains("Sr13 Floor Lamps (3 products)", html);
            Assert.Contains("Sr13-Floor-Lamp-A.html", html);
            Assert.DoesNotContain("Sr13-Desk-Lamp-13001.html", html);
        }

        [Fact]
        public void ProductDetailAndViewLinkPreviousAndNext()
        {
            Site site = new Site();
            string html = site.Get("/products/u13001p13022/Sr13-Floor-Lamp-A.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("<h2>Sr13 Floor Lamp A</h2>", html);
            // The price row shows the currency, then the stored values with their '|' separator
            // kept.
            Assert.Contains("USD | 10|12", html);
            // The matching word in the description is wrapped in <b>.
            Assert.Contains("Sr13 tall <b>floor</b> lamp", html);
            // From A (13022), Next goes to B (13023).
            Assert.Contains("<a href=\"http://127.0.0.1:8080/products/u13001p13023/Sr13-Floor-Lamp-B.html\">Next</a>", html);
            Assert.Contains("/tradeleads_list/u13001/all-tradeleads.html\">Selling Leads</a> (1)", html);
            Assert.Contains("/product_dir/22/Lights-Lighting.html\">Lights & Lighting</a>", html);
            // The picture view adds a China segment between the ids and the slug.
            Assert.Contains("/products/u13001p13022/China/Sr13-Floor-Lamp-A.html\">View Picture</a>", html);

            html = site.Get("/products/u13001p13023/China/Sr13-Floor-Lamp-B.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("<title>Product Picture - Sr13 Lamp Works - EvmeTro</title>", html);
            Assert.Contains("<a href=\"http://127.0.0.1:8080/products/u13001p13022/China/Sr13-Floor-Lamp-A.html\">Previous</a>", html);
            // From 13023, Next jumps to 13026, so the ids in between are not neighbours here.
            Assert.Contains("<a href=\"http://127.0.0.1:8080/products/u13001p13026/China/Sr13-Floor-Lamp-C.html\">Next</a>", html);

            html = site.Get("/products/u13001p13026/Sr13-Floor-Lamp-C.html"); // price and minimum order without '|'
            // With no separator in the stored values, only the currency and a lone pipe are shown.
            Assert.Contains("<td scope=\"row\">USD |</td>", html);
            Assert.Contains("<a href=\"http://127.0.0.1:8080/products/u13001p13023/Sr13-Floor-Lamp-B.html\">Previous</a>", html);
            // The last product's Next link goes nowhere.
            Assert.Contains("<a href=\"javascript:;\">Next</a>", html);
        }

        [Fact]
        public void AboutContactSiteMapAndCertificatePages()
        {
            Site site = new Site();
            // The employee range appears in bold inside its table row.
            Assert.Contains("<tr><th>Number of Employees:</th><td><b>11 - 50 People</b></td></tr>", site.Get("/companies/u13001/aboutus.html"));
            string html = site.Get("/companies/u13001/contactus.html");
            Assert.Contains("<th>Street Address:</th><td><b>Sr13 Road 1</b></td>", html);
            Assert.Contains("http://www.sr13-lamps.example</a>", html);
            html = site.Get("/companies/u13001/site.html");
            Assert.Contains("/products/u13001p13023/Sr13-Floor-Lamp-B.html\">Sr13 Floor Lamp B</a>", html);
            // The site map links the company's product keywords as "-products/" pages and its
            // offer keywords as "-sell/" pages.
            Assert.Contains("/Sr13-Reading-Lamp-products/\">Sr13 Reading Lamp</a>", html);
            Assert.Contains("/Sr13-Light-Offer-sell/\">Sr13 Light Offer</a>", html);
            Assert.Contains("<li>Sr13 ISO 9001</li>", site.Get("/companies/u13001/certificates.html"));
        }

        [Fact]
        public void ContactCardSendsAnInquiryToTheCompany()
        {
            Site site = new Site();
            string html = site.Get("/companies/u13001/contactus.html");
            // The hidden y field and the ac value in the handler URL are hex strings read from
            // this page and sent back together with the message and the sender's email.
            string y = Regex.Match(html, "name=\"y\" value=\"([0-9a-f]+)\"").Groups[1].Value;
            string ac = Regex.Match(html, "sendnew.ashx\\?ac=([0-9a-f]+)").Groups[1].Value;
            Assert.Equal("Send success", site.Get("/ashxfolder/sendnew.ashx?ac=" + ac + "&y=" + y + "&m=Sr13+quote+please&e=sr13buyer@test.example"));
            // The stored inquiry's iUid is the company whose page was used, 13001.
            Assert.Equal(13001, Convert.ToInt32(Site.Scalar("select iUid from Inquiry where cIemail='sr13buyer@test.example'")));
        }

        [Fact]
        public void InactiveMemberUnknownIdsAndOwnDomains()
        {
            Site site = new Site();
            string html = site.Get("/companies/u13002");
            Assert.Equal(200, site.Status);
            Assert.Contains("<h1>Sr13 Idle Co</h1>", html);
            // An inactive member's page still answers 200 with its name, but lists none of its
            // products.
            Assert.DoesNotContain("/products/u13002p13025/", html);
            site.Get("/products/u13002p13025/Sr13-Idle-Lamp.html");
            // This error redirect is relative, unlike the absolute canonical redirects elsewhere.
            Assert.Equal("/error.aspx?msg=product_error", site.Location);

            site.Get("/companies/u99999");
            Assert.Equal(301, site.Status);
            Assert.Equal("/error.aspx?msg=user_id_error", site.Location);
            site.Get("/products/u99999p13022/x.html");
            // An unknown company in a product path gives a different error key than the same id in
            // a company path.
            Assert.Equal("/error.aspx?msg=userid_error", site.Location);
            site.Get("/companies/u13003");
            // A company with its own domain is redirected there.
            Assert.Equal("http://www.sr13-own.example", site.Location);
        }

        [Fact]
        public void XmlSitemapListsTheCompanysPages()
        {
            Site site = new Site();
            string xml = site.Get("/showroomfolder/userrss1.aspx?pagecode=userrss&uid=13001");
            // Headers holds the headers of the last response.
            Assert.StartsWith("text/xml", site.Headers["Content-Type"]);
            Assert.EndsWith("</urlset>", xml);
            Assert.Contains("<loc>http://127.0.0.1:8080/products/u13001p13022/Sr13-Floor-Lamp-A.html</loc>", xml);
            Assert.Contains("<loc>http://127.0.0.1:8080/tradeleads/u13001p13001/China-Sr13-Offer-Desk-Lamps.html</loc>", xml);
            // Product 13024 is left out of the sitemap.
            Assert.DoesNotContain("p13024", xml);
            site.Get("/showroomfolder/userrss1.aspx?pagecode=userrss&uid=13002");
            // An inactive company's sitemap redirects to the main site instead.
            Assert.Equal("http://www.evmetro.example", site.Location);
        }
    }
}
