/*
 * Covers the sell-offer pages: the category catalogue, two keyword page formats with different
 * page sizes, the newest offers, a company's offers and offer groups, and a single offer. Each
 * test counts "class=\"offer\"" markers through Offers and checks titles, links and redirects
 * against seeded offers whose names begin with S5. Several redirect checks compare Location to
 * Site.Url plus a canonical path, so those redirects are expected to be absolute.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvmeTro.Tests
{
    /// <summary>Sell offers: the catalogue by category, the keyword pages, the newest offers, a company's offers and an offer.</summary>
    public class SellOffersTests
    {
        /// <summary>
        /// Counts every occurrence of the marker in the page, so a marker outside the list would be
        /// counted too.
        /// </summary>
        private static int Offers(string html)
        {
            return Regex.Matches(html, "class=\"offer\"").Count;
        }

        [Fact]
        public void CatalogueBrowsesToALeafOfTwoPagesOneOfferPerChineseCompany()
        {
            Site site = new Site();
            string html = site.Get("/selloffer_dir.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("Sell Offers Catalogue - EvmeTro", html);
            // The count follows the closing tag of the link after a single space.
            Assert.Contains("/selloffer_dir/38/Tools.html\">Tools</a> (29)", html);
            html = site.Get("/selloffer_dir/38/Tools.html");
            Assert.Contains("S5 Hand Tools</a> (27)", html);

            html = site.Get("/selloffer_dir/5002/S5-Wrenches.html");
            Assert.Equal(20, Offers(html));
            // 25 offers at 20 a page make two pages: 20 here, 5 on page 2, and page 3 goes back to
            // the leaf.
            Assert.Contains("of about 25 recorders", html);
            Assert.Contains("/tradeleads/u5010p5010/S5-Company-5010-S5-Wrench-5010.html", html);
            // The basket call passes the offer id, the same number as the p5010 part of the detail
            // link.
            Assert.Contains("onclick=\"basket(5010);", html);
            Assert.DoesNotContain("Pending", html);
            Assert.Equal(5, Offers(site.Get("/selloffer_dir/5002/page_no_2.html")));
            site.Get("/selloffer_dir/5002/page_no_3.html");
            // Only the target is asserted here: the leaf's canonical slug URL.
            Assert.Equal(Site.Url + "/selloffer_dir/5002/S5-Wrenches.html", site.Location);
            site.Get("/selloffer_dir/5002/Wrong-Slug.html");
            // A wrong slug for a known category is a 301, not a 302 to the right slug.
            Assert.Equal(301, site.Status);
        }

        [Fact]
        public void CategoryWithoutOffersShowsOffersNamedLikeItOrSaysSo()
        {
            Site site = new Site();
            string html = site.Get("/selloffer_dir/5001/S5-Hand-Tools.html");
            Assert.Contains("/selloffer_dir/5002/S5-Wrenches.html\">S5 Wrenches</a></li>", html);
            // A category with sub-categories still fills a first page of 20 offers.
            Assert.Equal(20, Offers(html));
            // With sub-categories (list) and without (list_view).
            Assert.Contains("S5 Drills Cordless</a>", site.Get("/selloffer_dir/5005/S5-Drills.html"));
            Assert.Contains("S5 Pliers Set</a>", site.Get("/selloffer_dir/5003/S5-Pliers.html"));
            html = site.Get("/selloffer_dir/5006/S5-Drill-Bits.html");
            Assert.Contains("Sorry, We can't find your product information", html);
            // As with products, an empty result drops the count line instead of showing zero.
            Assert.DoesNotContain("of about 0", html);
        }

        [Fact]
        public void KeywordPageListsOffersProductsAndFeaturedCompanies()
        {
            Site site = new Site();
            string html = site.Get("/s5-wrench-sell/");
            Assert.Equal(200, site.Status);
            Assert.Contains("s5 wrench Sell Offers - EvmeTro", html);
            Assert.Equal(20, Offers(html));
            // Keyword pages number further pages as "<n>.html" inside the keyword folder.
            Assert.Contains("/s5-wrench-sell/2.html", html);
            Assert.Contains("S5 Wrench Kit</a>", html);
            // The offer titled with a bare 4" spanner is left out here, as it is from the newest
            // offers.
            Assert.DoesNotContain("4\" Spanner", html);
            Assert.Contains("/companies/u5001\">S5 Company 5001</a> <a", html);
            Assert.Equal(5, Offers(site.Get("/s5-wrench-sell/2.html")));
            // A capitalised keyword, an explicit page 1, and page 3 beyond the two pages all
            // redirect to the lowercase keyword root.
            foreach (string path in new[] { "/S5-Wrench-sell/", "/s5-wrench-sell/1.html", "/s5-wrench-sell/3.html" })
            {
                site.Get(path);
                Assert.Equal(Site.Url + "/s5-wrench-sell/", site.Location);
            }
            Assert.Contains("Sorry, We can't find", site.Get("/s5-nothingzz-sell/"));
        }

        [Fact]
        public void AlternativeKeywordPageHasTwelveAPageAtMostThreePages()
        {
            Site site = new Site();
            string html = site.Get("/selloffers/s5_wrench.html");
            // Twelve a page over 12 + 12 + 1 offers gives a third page with just one, and page 4
            // is out of range.
            Assert.Equal(12, Offers(html));
            Assert.Contains("/selloffers/s5_wrench/page_no_3.html", html);
            Assert.Equal(1, Offers(site.Get("/selloffers/s5_wrench/page_no_3.html")));
            // The hyphenated form, mixed case and page 4 all return to the lowercase underscore
            // form.
            foreach (string path in new[] { "/selloffers/s5-wrench.html", "/selloffers/S5_Wrench.html", "/selloffers/s5_wrench/page_no_4.html" })
            {
                site.Get(path);
                Assert.Equal(Site.Url + "/selloffers/s5_wrench.html", site.Location);
            }
        }

        [Fact]
        public void NewestOffersAreTheApprovedOnes()
        {
            Site site = new Site();
            string html = site.Get("/selloffersfolder/selloffer.aspx");
            Assert.Contains("New Sell Offers - EvmeTro", html);
            Assert.Equal(20, Offers(html));
            Assert.Contains("/tradeleads/u5001p5030/S5-Company-5001-S5-Torque-Wrench.html", html);
            // A quote inside an offer title must be escaped as &quot; in both the title attribute
            // and the link text.
            Assert.Contains("title=\"S5 3/4&quot; Spanner\" >S5 3/4&quot; Spanner</a>", html);
            Assert.DoesNotContain("4\" Spanner", html);
            Assert.DoesNotContain("Pending", html);
        }

        [Fact]
        public void CompanyOffersFourAPageAllOrOneGroup()
        {
            Site site = new Site();
            string html = site.Get("/tradeleads_list/u5001/all-tradeleads.html");
            Assert.Contains("Trade Leads of S5 Company 5001 - EvmeTro", html);
            // Four a page with five offers in all leaves one offer for page 2.
            Assert.Equal(4, Offers(html));
            Assert.Contains("All Offers (5)", html);
            // The group link puts the company's display name, spaces unescaped, into the path,
            // while its offer links use a hyphenated slug of that name.
            Assert.Contains("/tradeleads_group/u5001p5001/S5 Tools Ltd-S5-Wrenches-Line.html\">S5 Wrenches Line</a>", html);
            Assert.Contains("/tradeleads/u5001p5030/S5-Tools-Ltd-S5-Torque-Wrench.html", html);
            // Business types are joined by a comma with no space.
            Assert.Contains("Business Type: Manufacturer,Trading Company", html);
            Assert.Contains("S5 Wrench Kit</a>", html);
            Assert.Contains("/tradeleads_list/u5001/page_no_2.html", html);
            // The last, partial page is reachable; its breadcrumb leads to the category.
            html = site.Get("/tradeleads_list/u5001/page_no_2.html");
            Assert.Contains("S5 Wrench 5001</a>", html);
            Assert.Contains("/selloffer_dir/5002/S5-Wrenches.html\">S5 Wrenches</a>", html);
            Assert.Equal(20, Offers(site.Get("/selloffer_dir/5002/S5-Wrenches.html")));

            // The same group path with spaces sent as %20 must resolve to the same group.
            html = site.Get("/tradeleads_group/u5001p5001/S5%20Tools%20Ltd-S5-Wrenches-Line.html");
            Assert.Contains("S5 Wrenches Line - Trade Leads of S5 Company 5001", html);
            Assert.Equal(3, Offers(html));
            site.Get("/tradeleads_group/u5001p5001/page_no_2.html");
            // A group of 3 fits on one page, so page 2 redirects to the group's canonical URL with
            // its spaces unescaped.
            Assert.Equal(Site.Url + "/tradeleads_group/u5001p5001/S5 Tools Ltd-S5-Wrenches-Line.html", site.Location);
            site.Get("/tradeleads_list/u5999/all-tradeleads.html");
            // An unknown company id answers 301.
            Assert.Equal(301, site.Status);
        }

        [Fact]
        public void OfferDetailShowsTheOfferWithItsCompanyOnlyWhenApproved()
        {
            Site site = new Site();
            string html = site.Get("/tradeleads/u5001p5030/S5-Tools-Ltd-S5-Torque-Wrench.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("S5 Torque Wrench - S5 Company 5001 - EvmeTro", html);
            // The member's user name appears in parentheses just before the validity dates.
            Assert.Contains("(s5user5001), valid from", html);
            Assert.Contains("S5 Pliers Line</a>", html);
            Assert.Contains("Tel 86-27-5001", html);
            Assert.Contains("S5 Wrench Kit</a>", html);
            // A pending offer, and offer 5030 asked for under company 5002 although it belongs to
            // 5001, both go to the error page.
            foreach (string path in new[] { "/tradeleads/u5002p5028/S5-Wrench-Pending.html", "/tradeleads/u5002p5030/x.html" })
            {
                site.Get(path);
                Assert.Equal(301, site.Status);
                Assert.StartsWith("/error.aspx?meg=", site.Location.Replace(Site.Url, ""));
            }
        }
    }
}
