/*
 * Drives the category catalogue through Site requests and checks the returned HTML by substring
 * and by counting "class=\"pro\"" markers, so every expectation is tied to seeded categories and
 * products with these exact names and ids. Each test builds its own Site, so cookies and the last
 * response are never shared between tests. Status and Location are read from whatever request came
 * last on that Site, so each such check must follow directly after the request it is about.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvmeTro.Tests
{
    /// <summary>The product catalogue by category (/product_dir/...) over the search stand-in's index.</summary>
    public class ProductsDirTests
    {
        [Fact]
        public void CatalogueListsIndustriesWithTheirChildrenCountsAndNews()
        {
            Site site = new Site();
            // The root catalogue must answer 200, link each top category by id plus slug, and show
            // the industry news block beside it.
            string html = site.Get("/product_dir.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("Product Catalogue - EvmeTro", html);
            Assert.Contains("/product_dir/25/Measurement-Analysis-Instruments.html", html);
            Assert.Contains("I3 industry news", html);

            html = site.Get("/product_dir/25/Measurement-Analysis-Instruments.html");
            Assert.Contains("Measurement & Analysis Instruments - Products Catalogue", html);
            // The number in parentheses after a child link is that child's product total, here 27
            // for the meters branch and 1 for scales.
            Assert.Contains("I3 Meters</a> (27)", html);
            Assert.Contains("href=\"http://127.0.0.1:8080/product_dir/3003/I3-Analog-Meters.html\">I3 Analog Meters</a>", html);
            Assert.Contains("I3 Scales</a> (1)", html);
        }

        [Fact]
        public void LeafListsIndexedProductsTwentyAPageOnePerChineseCompany()
        {
            Site site = new Site();
            string html = site.Get("/product_dir/3002/I3-Digital-Meters.html");
            Assert.Equal(200, site.Status);
            // Twenty "pro" entries on the first page of a leaf whose total is 25 fixes the page
            // size at 20, so page 2 holds the remaining 5.
            Assert.Equal(20, Regex.Matches(html, "class=\"pro\"").Count);
            Assert.Contains("of about 25 recorders", html);
            Assert.Contains("/products/u3001p3001/I3-Digital-Meter-3001.html", html);
            Assert.Contains("/product_dir/3002/page_no_2.html", html);
            // These seeded products carry names like the leaf's but must stay out of its listing.
            Assert.DoesNotContain("Meter Twin", html);
            Assert.DoesNotContain("Meter US", html);
            Assert.DoesNotContain("Meter Pending", html);

            html = site.Get("/product_dir/3002/page_no_2.html");
            Assert.Equal(5, Regex.Matches(html, "class=\"pro\"").Count);
            Assert.Contains("I3-Digital-Meter-3025.html", html);
            // Page 1 has no page_no URL of its own, and page 7 lies past the 2 pages that 25
            // products make, so both answer 302 to the leaf's slug URL.
            foreach (string page in new[] { "1", "7" })
            {
                site.Get("/product_dir/3002/page_no_" + page + ".html");
                Assert.Equal(302, site.Status);
                Assert.Equal("http://127.0.0.1:8080/product_dir/3002/I3-Digital-Meters.html", site.Location);
            }
        }

        [Fact]
        public void CategoryWithChildrenListsThemAndTheirProducts()
        {
            Site site = new Site();
            string html = site.Get("/product_dir/3001/I3-Meters.html");
            Assert.Contains("I3 Meters - Products Catalogue", html);
            // The breadcrumb links back to the parent industry page.
            Assert.Contains("/product_dir/25/Measurement-Analysis-Instruments.html\" title", html);
            Assert.Contains("/product_dir/3002/I3-Digital-Meters.html\">I3 Digital Meters</a></li>", html);
            Assert.Contains("/products/u3001p3001/I3-Digital-Meter-3001.html", html);
            // A category with children lists products as well, enough of them to need a second
            // page.
            Assert.Contains("/product_dir/3001/page_no_2.html", html);

            // A leaf without products of its own shows the products named like it.
            html = site.Get("/product_dir/3003/I3-Analog-Meters.html");
            Assert.Contains("I3 Analog Meters Kit", html);
            // One matching nothing says so, without a count.
            html = site.Get("/product_dir/3005/I3-Empty-Gauges.html");
            Assert.Contains("Sorry, We can't find your product information", html);
            // The count line is dropped rather than printed as zero.
            Assert.DoesNotContain("of about 0", html);
        }

        [Fact]
        public void WrongSlugOrUnknownCategoryGoesToTheErrorPage()
        {
            Site site = new Site();
            foreach (string path in new[] { "/product_dir/3002/Wrong-Slug.html", "/product_dir/39999/X.html" })
            {
                site.Get(path);
                Assert.Equal(301, site.Status);
                // Stripping the base URL makes the check hold whether Location comes back absolute
                // or relative.
                Assert.StartsWith("/error.aspx?meg=", site.Location.Replace(Site.Url, ""));
            }
        }

        [Fact]
        public void HotProductsComeFromStoredWordsElseFromTheRelatedKeywordsService()
        {
            Site site = new Site();
            // Hot keywords link as "/<Keyword>-products/".
            Assert.Contains("/I3-Multimeter-products/", site.Get("/product_dir/3002/I3-Digital-Meters.html"));
            string html = site.Get("/product_dir/3004/I3-Scales.html");
            // Cutting the page at the right column confines the checks to the sidebar, so keyword
            // links elsewhere on the page cannot make them pass or fail.
            html = html.Substring(html.IndexOf("class=\"right\""));
            Assert.Contains("/I3-Weigher-products/", html);
            Assert.DoesNotContain("/I3-Kit-products/", html);
        }
    }
}
