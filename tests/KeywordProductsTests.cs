/*
 * Drives both keyword page families with K4 seed data. The tag page lists twenty products a page,
 * marks the top-ranked one and links related tags; the alternative page lists twelve a page, up to
 * three pages. Both send page 1, a page past the end and upper case to the key's own URL with 302,
 * and the alternative page does the same for '-'. Long keys are shortened. The last test checks
 * that new products leave out pending ones.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvmeTro.Tests
{
    /// <summary>The product keyword pages (/{key}-products/, /products-tp/{key}.html) and the newest products.</summary>
    public class KeywordProductsTests
    {
        [Fact]
        public void TagPageListsRankedProductsTwentyAPageWithOffersAndRelatedTags()
        {
            Site site = new Site();
            string html = site.Get("/k4-widget-products/");
            Assert.Equal(200, site.Status);
            Assert.Contains("K4 Widgets and Spares Products - EvmeTro", html);
            Assert.Contains("<li class=\"toppro\"><a href=\"http://127.0.0.1:8080/products/u4025p4025/K4-Widget-4025.html\"", html);
            // 25 matches at twenty a page give 20 here and 5 on page 2, which has no top marker.
            Assert.Equal(20, Regex.Matches(html, "class=\"pro\"").Count);
            Assert.Contains("/k4-widget-products/2.html", html);
            Assert.Contains("/tradeleads/u4001p4001/K4-Company-4001-K4-Widget-Offer.html", html);
            // Related tags keep their own case in the link. The raw quote form of the 6" name
            // never appears, and on page 2 it shows HTML-encoded as &quot;.
            Assert.Contains("href=\"http://127.0.0.1:8080/K4-Gizmo-2-products/\">K4 Gizmo 2</a></li>", html);
            Assert.DoesNotContain("6\" Gizmo", html);

            html = site.Get("/k4-widget-products/2.html");
            Assert.Equal(5, Regex.Matches(html, "class=\"pro\"").Count);
            Assert.DoesNotContain("toppro", html);
            Assert.Contains("title=\" K4 6&quot; Gizmo\"> K4 6&quot; Gizmo</a>", html);
            // The home page's keyword links land here too.
            Assert.Contains("/products/u2001p2001/Home-Test-Lamp.html", site.Get("/home-lamp-products/"));
        }

        [Fact]
        public void TagPageRedirectsToItsCanonicalUrlAndSaysWhenNothingMatches()
        {
            Site site = new Site();
            // Upper case, an explicit page 1 and page 3, past the two pages that 25 matches fill,
            // all answer 302 to the canonical URL.
            foreach (string path in new[] { "/K4-Widget-products/", "/k4-widget-products/1.html", "/k4-widget-products/3.html" })
            {
                site.Get(path);
                Assert.Equal(302, site.Status);
                Assert.Equal("http://127.0.0.1:8080/k4-widget-products/", site.Location);
            }
            // Over-long keys lose the trailing "xyz" word and keep the five ten-letter words.
            site.Get("/abcdefghij-abcdefghij-abcdefghij-abcdefghij-abcdefghij-xyz-products/");
            Assert.Equal("http://127.0.0.1:8080/abcdefghij-abcdefghij-abcdefghij-abcdefghij-abcdefghij-products/", site.Location);

            string html = site.Get("/k4-nothing-products/");
            Assert.Equal(200, site.Status);
            Assert.Contains("Sorry, We can't find your product information", html);
            Assert.DoesNotContain("class=\"pro\"", html);
        }

        [Fact]
        public void AlternativeKeywordPageListsTwelveAPageAtMostThreePages()
        {
            Site site = new Site();
            string html = site.Get("/products-tp/k4_widget.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("k4 widget - Products - EvmeTro", html);
            Assert.DoesNotContain("6\" Gizmo", html);
            // 25 matches at twelve a page give pages of 12, 12 and 1.
            Assert.Equal(12, Regex.Matches(html, "class=\"pro\"").Count);
            Assert.Contains("/products-tp/k4_widget/page_no_3.html", html);
            Assert.Contains("K4 Widget Offer", html);
            Assert.Equal(1, Regex.Matches(site.Get("/products-tp/k4_widget/page_no_3.html"), "class=\"pro\"").Count);
            // A key with no match shows the no-sell-offers text.
            Assert.Contains("No sell offers found", site.Get("/products-tp/k4_nothing.html"));

            // Page 1, a page past the last, upper case and '-' go to the key's own URL; a long key is cut at a word.
            foreach (string path in new[] { "/products-tp/k4_widget/page_no_1.html", "/products-tp/k4_widget/page_no_4.html", "/products-tp/K4_Widget.html", "/products-tp/k4-widget.html" })
            {
                site.Get(path);
                Assert.Equal(302, site.Status);
                Assert.Equal("http://127.0.0.1:8080/products-tp/k4_widget.html", site.Location);
            }
            site.Get("/products-tp/abcdefghij-abcdefghij-abcdefghij-abcdefghij-abcdefghij-xyz.html");
            // This key is cut to 50 characters, four "abcdefghij_" groups of 11 plus "abcdef",
            // with '-' turned into '_'.
            Assert.Equal("http://127.0.0.1:8080/products-tp/abcdefghij_abcdefghij_abcdefghij_abcdefghij_abcdef.html", site.Location);
        }

        [Fact]
        public void NewProductsListsTheNewestApprovedOnes()
        {
            Site site = new Site();
            // The hot index links the new products page.
            Assert.Contains("/productsfolder/newproducts.aspx", site.Get("/indexfolder/hot_index/index.aspx"));
            string html = site.Get("/productsfolder/newproducts.aspx");
            Assert.Equal(200, site.Status);
            Assert.Contains("New Products - EvmeTro", html);
            Assert.Contains("/products/u4001p4001/K4-Widget-4001.html\">K4 Widget 4001</a>", html);
            Assert.DoesNotContain("K4 Pending Widget", html);
        }
    }
}
