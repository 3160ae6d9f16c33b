/*
 * Checks the company directory: its home, the paged company list, industry lists, newest
 * manufacturers, company search, keyword manufacturers pages and the member-site jump. Expected
 * names come either from seeded Dir8 rows or from the database through Site.Scalar, so some checks
 * follow whatever data is present. Redirect checks read Status and Location after each Get.
 */
using System;
using TT2011.WebBaseLib;
using Xunit;

namespace EvmeTro.Tests
{
    public class CompaniesTests
    {
        [Fact]
        public void DirectoryHomeListsTopIndustriesAndNews()
        {
            Site site = new Site();
            string html = site.Get("/companyfolder/companies.aspx");
            Assert.Equal(200, site.Status);
            Assert.Contains("Company Directory - EvmeTro", html);
            Assert.Contains("/profile_dir/22/Lights-Lighting.html\">Lights & Lighting</a>", html);
            Assert.Contains("Dir8 industry news", html);
        }

        [Fact]
        public void CompanyListPagesThroughAllCompanies()
        {
            Site site = new Site();
            // Last page number at ten companies a page: (count - 1) / 10 + 1. For example, 25
            // companies give 24 / 10 + 1 = 3.
            int last = (Convert.ToInt32(Site.Scalar("select count(*) from ComFounda")) - 1) / 10 + 1;
            // The link to the last page is looked for on the page before it; when that earlier
            // page is page 1, it is the list root rather than 1.html.
            string html = site.Get(last == 2 ? "/profile_dir/" : "/profile_dir/" + (last - 1) + ".html");
            Assert.Contains("/profile_dir/" + last + ".html\">" + last + "</a>", html);
            html = site.Get("/profile_dir/" + last + ".html");
            Assert.Equal(200, site.Status);
            // The company with the lowest iCfid is expected on the last page, which holds when the
            // list runs by iCfid descending.
            Assert.Contains((string)Site.Scalar("select cName from ComFounda order by iCfid limit 1"), html);
        }

        [Fact]
        public void IndustryListShowsItsCompaniesAndRedirectsWrongSlugs()
        {
            Site site = new Site();
            string html = site.Get("/profile_dir/22/Lights-Lighting.html");
            Assert.Contains("Lights & Lighting Companies - EvmeTro", html);
            // The badges follow the name in this fixed order, and a company with a website links
            // to it, while 8003 links to its /companies page.
            Assert.Contains("<a href=\"http://www.dir8.example\">Dir8 Company 8001</a> <div class=\"wbs\">Trade Train</div><div class=\"au\">Audited Supplier</div><div class=\"gm\">Gold Supplier</div>", html);
            Assert.Contains("/companies/u8003\">Dir8 Company 8003</a>", html);
            Assert.DoesNotContain("Dir8 Company 8004", html);

            // A wrong slug for a valid id answers 302 to the canonical slug. An id above 41
            // answers 301 to the error page, with the reason in the query.
            site.Get("/profile_dir/22/wrong-slug.html");
            Assert.Equal(302, site.Status);
            Assert.Equal(Site.Url + "/profile_dir/22/Lights-Lighting.html", site.Location);
            site.Get("/profile_dir/42/x.html");
            Assert.Equal(301, site.Status);
            Assert.Equal("/error.aspx?msg=cateid>41", site.Location);
        }

        [Fact]
        public void NewestManufacturersAreActivatedMembers()
        {
            Site site = new Site();
            // Picks the newest company whose user row has iState 1; both page names must list it
            // and leave out 8012.
            object uid = Site.Scalar("select c.iUid from ComFounda c join Users u on u.iUid=c.iUid where u.iState=1 order by c.iCfid desc limit 1");
            string name = (string)Site.Scalar("select cName from ComFounda where iUid=" + uid);
            foreach (string page in new[] { "manufacturers", "newmanufacturers" })
            {
                string html = site.Get("/companyfolder/" + page + ".aspx");
                Assert.Contains("New Manufacturers - EvmeTro", html);
                Assert.Contains("/companies/u" + uid + "\">" + name + "</a>", html);
                Assert.DoesNotContain("Dir8 Company 8012", html);
            }
        }

        [Fact]
        public void SearchCompaniesFindsNamesAndSaysSoWhenNoneMatch()
        {
            Site site = new Site();
            string html = site.Get("/searchcompanies.html?key=dir8+company&page=1&pagesize=20");
            Assert.Contains("Search Companies: dir8 company", html);
            Assert.Contains("<a href=\"http://www.dir8.example\">Dir8 Company 8001</a>", html);
            Assert.Contains("/companies/u8012\">Dir8 Company 8012</a>", html);
            // ErrorBox marks the no-result block, so its absence shows results were rendered.
            Assert.DoesNotContain("ErrorBox", html);

            Assert.Contains("ErrorBox", site.Get("/searchcompanies.html?key=zzqnomatch&page=1&pagesize=20"));
            // An empty key answers 301 to the error page instead of showing an empty result.
            site.Get("/searchcompanies.html?key=");
            Assert.Equal(301, site.Status);
            Assert.Equal(Site.Url + "/error.aspx", site.Location);
        }

        [Fact]
        public void ManufacturersForAKeywordListMatchingCompaniesAndProducts()
        {
            Site site = new Site();
            string html = site.Get("/dir8-lamp-manufacturers/");
            Assert.Equal(200, site.Status);
            Assert.Contains("Dir8 Company 8002", html);
            Assert.Contains(">Dir8 Lamp Pro</a>", html);

            Assert.Contains("ErrorBox", site.Get("/nothing-like-this-manufacturers/"));
            // An upper-case keyword path answers 302 to its lower-case form.
            site.Get("/Dir8-Lamp-manufacturers/");
            Assert.Equal(302, site.Status);
            Assert.EndsWith("/dir8-lamp-manufacturers/", site.Location);
        }

        [Fact]
        public void MemberSiteJumpsToTheMembersWebsite()
        {
            Site site = new Site();
            // The path carries an encrypted "url|id" pair, and the page answers 200 with a url= to
            // the member's site. Without the id part, the request answers 301 to another host.
            string html = site.Get("/membersite/" + PubEncryptionFunc.PublicEncrypt("http://www.dir8.example|8001") + ".html");
            Assert.Equal(200, site.Status);
            Assert.Contains("url=http://www.dir8.example\"", html);

            site.Get("/membersite/" + PubEncryptionFunc.PublicEncrypt("http://www.dir8.example") + ".html");
            Assert.Equal(301, site.Status);
            Assert.StartsWith("http://www.portal.example", site.Location);
        }
    }
}
