/*
 * Runs the same checks over the three index families, companies, products and sell offers, which
 * share a URL shape of prefix, key, number code and page. The theory rows give each family's
 * prefix, its codes and the names expected on each list. The second test covers empty letters,
 * missing keys and a month out of range.
 */
using System;
using Xunit;

namespace EvmeTro.Tests
{
    public class IndexTests
    {
        /// <summary>
        /// Each row holds the family folder and URL prefix, then the codes used after a letter,
        /// province, city and month key. It ends with the name on the Q and Zhejiang lists, the
        /// name on the digit and city lists, a row on page 2 of March 2025, and a detail shown on
        /// the Q list.
        /// </summary>
        [Theory]
        [InlineData("companies", "/companies-index/", "1010", "2020", "3020", "5020", "Qvo Lamp Works", "9Volt Battery Co", "Month Co 9021", "Lights & Lighting")]
        [InlineData("products", "/products-index/", "1010", "2010", "3020", "5010", "Qvo Desk Lamp", "9Watt Bulb", "Qvo Desk Lamp", "Gold Medal")]
        [InlineData("selloffers", "/offers-index/", "1040", "3040", "2040", "5040", "Qvo Table Lamp Offer", "9Volt Cells Offer", "Month Offer 9021", "Gold Member")]
        public void HubLinksLeadToTheLetterDigitsProvinceCityAndMonthLists(string family, string pre, string word, string province, string city, string date, string qName, string digitName, string lastOfMonth, string detail)
        {
            Site site = new Site();
            string hub = site.Get("/indexfolder/" + family + "/index.aspx");
            Assert.Equal(200, site.Status);
            Assert.Contains("Lights & Lighting</a>", hub);
            // The hub links the current month, built from DateTime.Now without zero padding, for
            // example 2025-3.
            Assert.Contains("href=\"" + pre + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + date + "-1.html\"", hub);
            // links and names pair by index: the Q and Zhejiang lists show qName, and the digit
            // and Shenzhen lists show digitName.
            string[] links = { "Q-" + word, "0-" + word, "Zhejiang-" + province, "Shenzhen-Guangdong-China-" + city };
            string[] names = { qName, digitName, qName, digitName };
            for (int i = 0; i < links.Length; i++)
            {
                Assert.Contains("href=\"" + pre + links[i] + "-1.html\"", hub);
                Assert.Contains(names[i], site.Get(pre + links[i] + "-1.html"));
                Assert.Equal(200, site.Status);
            }
            Assert.Contains(detail, site.Get(pre + "Q-" + word + "-1.html"));

            // March 2025 has more rows than one page holds, so lastOfMonth shows only on page 2,
            // which page 1 links with an absolute URL.
            string month = site.Get(pre + "2025-3-" + date + "-1.html");
            Assert.Contains("<h1>2025 March</h1>", month);
            Assert.DoesNotContain(lastOfMonth, month);
            Assert.Contains("href=\"" + Site.Url + pre + "2025-3-" + date + "-2.html\"", month);
            Assert.Contains(lastOfMonth, site.Get(pre + "2025-3-" + date + "-2.html"));
        }

        [Fact]
        public void EmptyLettersShowNoRowsAndMissingKeysGoToTheErrorPage()
        {
            Site site = new Site();
            foreach (string path in new[] { "/companies-index/X-1010-1.html", "/products-index/X-1010-1.html", "/offers-index/X-1040-1.html" })
            {
                // A letter with no rows renders an empty list with 200, not an error.
                Assert.Contains("<ul></ul>", site.Get(path));
                Assert.Equal(200, site.Status);
            }
            foreach (string family in new[] { "companies", "products", "selloffers" })
                foreach (string page in new[] { "word_index", "province_index", "city_index", "date_index" })
                {
                    // An empty ikey sends every word, province, city and date page to the error
                    // page with 301, even for page 2.
                    site.Get("/indexfolder/" + family + "/" + page + ".aspx?ikey=&page=2");
                    Assert.Equal(301, site.Status);
                    Assert.StartsWith("/error.aspx?meg=", site.Location);
                }
            // Month 13 is refused with its own reason.
            site.Get("/companies-index/2025-13-5020-1.html");
            Assert.Equal("/error.aspx?meg=month error", site.Location);
        }
    }
}
