/*
 * Checks the news list and article, the trade-show home, detail and list pages, and the search box
 * when several pages render at once. Title turns a Scalar result into link text, so expected news
 * titles come from SystemNews. Found cuts a list page before its other-shows block, so its asserts
 * see only the shows that matched.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace EvmeTro.Tests
{
    public class NewsTradeShowTests
    {
        /// <summary>
        /// Wrapping the value as link text means it must match a whole link title; a null result
        /// gives "&gt;&lt;/a&gt;".
        /// </summary>
        private static string Title(string sql)
        {
            return ">" + Site.Scalar(sql) + "</a>";
        }

        [Fact]
        public void NewsListHasTwoPagesAndAnArticleShowsItsTagsAndOtherTitles()
        {
            Site site = new Site();
            // The newest visible news item in category 2. With offset 20 the same query gives the
            // first item of page 2, so list pages hold 20.
            string list = "select cStitle from SystemNews where iSncid=2 and iSstate=1 order by iSnid desc limit 1";
            string html = site.Get("/news/");
            Assert.Equal(200, site.Status);
            Assert.Contains("Trade News - EvmeTro", html);
            Assert.Contains(Title(list), html);
            Assert.Contains("/news/2.html", html);
            Assert.DoesNotContain("N11 hidden news", html);
            Assert.Contains(Title(list + " offset 20"), site.Get("/news/2.html"));

            html = site.Get("/newsfolder/detail.aspx?id=11005");
            Assert.Contains("<h1>N11 news 5</h1>", html);
            Assert.Contains("Body of N11 news 5", html);
            Assert.Contains("/LED-Lamp-products/", html);
            Assert.Contains(Title("select cStitle from SystemNews where iSncid=2 and iSnid!=11005 order by dSupdate desc limit 1"), html);
            // An unknown id returns a script alert instead of an article.
            Assert.Contains("alert('没有相关的数据！')", site.Get("/newsfolder/detail.aspx?id=11999"));
        }

        [Fact]
        public void TradeShowHomeListsUpcomingShowsIndustriesMonthsAndOneShowsDetail()
        {
            Site site = new Site();
            string html = site.Get("/tradeshow.html");
            Assert.Equal(200, site.Status);
            Assert.Contains("T11 Lamp Expo", html);
            Assert.DoesNotContain("T11 Past Show", html);
            Assert.Contains("/tradeshow/category/Lights-Lighting.html", html);
            // Month links reach into the next year, here its January.
            Assert.Contains("/tradeshow/" + (DateTime.Now.Year + 1) + "year/1month.html", html);
            Assert.Contains("<option value='JP'>Japan</option>", html);

            html = site.Get("/tradeshowfolder/tradeshow_detail.aspx?ID=11001");
            Assert.Contains("<h1>T11 Lamp Expo</h1>", html);
            Assert.Contains("T11 Lamp Society", html);
            Assert.Contains("/tradeshow/category/Lights-Lighting.html", html);
            // An unknown ID still renders with 200 but shows no show, while a missing ID answers
            // 301 to the error page.
            html = site.Get("/tradeshowfolder/tradeshow_detail.aspx?ID=11999");
            Assert.Equal(200, site.Status);
            Assert.DoesNotContain("T11", html);
            site.Get("/tradeshowfolder/tradeshow_detail.aspx");
            Assert.Equal(301, site.Status);
            Assert.StartsWith("/error.aspx", site.Location);
        }

        [Fact]
        public void SearchBoxOfPagesRenderedAtOnceListsEachIndustryOnce()
        {
            // Eight threads each fetch the page with their own Site, and the connection limit of 8
            // lets them all run at once; every page must list the industry exactly once.
            System.Net.ServicePointManager.FindServicePoint(new Uri(Site.Url)).ConnectionLimit = 8;
            string[] pages = new string[8];
            Thread[] threads = new Thread[8];
            for (int i = 0; i < 8; i++)
            {
                // j copies i so that each lambda writes its own slot.
                int j = i;
                (threads[i] = new Thread(() => pages[j] = new Site().Get("/tradeshow.html"))).Start();
            }
            foreach (Thread t in threads) t.Join();
            foreach (string html in pages)
                Assert.Single(Regex.Matches(html, ">Lights & Lighting</option>"));
        }

        /// <summary>The shows found, before the "other shows" that a list of fewer than 6 adds.</summary>
        private static string Found(Site site, string path)
        {
            string html = site.Get(path);
            Assert.Equal(200, site.Status);
            // If the block is missing, IndexOf returns -1 and Substring throws, which fails the
            // test.
            return html.Substring(0, html.IndexOf("id=\"div_other\""));
        }

        [Fact]
        public void ShowsAreListedByIndustryMonthCountryAndKeyword()
        {
            Site site = new Site();
            string found = Found(site, "/tradeshow/category/Lights-Lighting.html");
            Assert.Contains("T11 Lamp Expo", found);
            Assert.DoesNotContain("T11 Later Fair", found);
            Assert.DoesNotContain("T11 Later Fair", Found(site, "/tradeshow/category/Computer-Hardware-Software.html"));
            // Page 1 of this industry adds the other-shows block.
            Assert.Contains("<div id=\"div_other\">", site.Get("/tradeshow/category/Lights-Lighting/page_no_1.html"));

            // The month path uses next month's numbers without padding, and the later fair falls
            // outside it.
            DateTime next = DateTime.Now.AddMonths(1);
            found = Found(site, "/tradeshow/" + next.Year + "year/" + next.Month + "month.html");
            Assert.Contains("T11 Next Month Fair", found);
            Assert.DoesNotContain("T11 Later Fair", found);

            found = Found(site, "/tradeshow/location/JP/Japan/page_no_1.html");
            Assert.Contains("T11 Later Fair", found);
            Assert.DoesNotContain("T11 Lamp Expo", found);

            // Search filters by industry slug and key; a key with no match reports 0 shows, while
            // the other-shows block still lists Home Test Expo.
            found = Found(site, "/tradeshow/search.html?str=lights-lighting&year=&month=&lc=&page=1&key=lamp");
            Assert.Contains("T11 Lamp Expo", found);
            string html = site.Get("/tradeshow/search.html?str=&year=&month=&lc=&page=1&key=nosuchshow");
            Assert.Contains("<h2>0 Trade Shows</h2>", html);
            Assert.Contains("Home Test Expo", html.Substring(html.IndexOf("id=\"div_other\"")));
        }
    }
}
