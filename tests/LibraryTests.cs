/*
 * Unit checks of library helpers, with no HTTP: DbHelperServer.Translate rewriting SQL Server
 * syntax for PostgreSQL, the two PubEncryptionFunc pairs, and PubWebControlsFunc.PageCut paging.
 */
using System.Data;
using TT2011.WebBaseLib;
using Xunit;

namespace EvmeTro.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SqlServerDialectIsReadAsPostgreSql()
        {
            // top n becomes limit n at the end, and a database-qualified name keeps only the
            // table. A bracket pattern becomes a ~ regex and other likes become ilike, leaving
            // "like" inside a literal alone. Each ';'-separated statement gets its own limit.
            Assert.Equal("select iPid from Products where iUid=1 order by iPid limit 1",
                DbHelperServer.Translate("select top 1 iPid from Products where iUid=1 order by iPid"));
            Assert.Equal("select * from WBSDomain wbs", DbHelperServer.Translate("select * from MemberServiceData..WBSDomain wbs"));
            Assert.Equal(" where cName ~ '^[0-9]'", DbHelperServer.Translate(" where cName like '[0-9]%'"));
            Assert.Equal(" where cName ilike 'like a%' and x not ilike 'b'", DbHelperServer.Translate(" where cName like 'like a%' and x not like 'b'"));
            Assert.Equal("select a limit 1;select b limit 2", DbHelperServer.Translate("select top 1 a;select top 2 b"));
        }

        [Fact]
        public void EncryptionIsReversibleAndSafeInUrlsAndCookies()
        {
            string e = PubEncryptionFunc.PublicEncrypt("12|a-b@c.d");
            // PublicEncrypt output is lowercase hex. Decrypting it with the other pair's function
            // gives an empty string, as does non-hex input.
            Assert.Matches("^[0-9a-f]+$", e);
            Assert.Equal("12|a-b@c.d", PubEncryptionFunc.PublicDecrypt(e));
            Assert.NotEqual(e, PubEncryptionFunc.PublicEncrypts("12|a-b@c.d"));
            Assert.Equal("", PubEncryptionFunc.PublicDecrypts(e));
            Assert.Equal("", PubEncryptionFunc.PublicDecrypt("not-hex"));
        }

        [Fact]
        public void PageCutCountsAllMatchesAndReturnsOnePage()
        {
            int count;
            // With both paging arguments 2, three matching rows give count 3 and only the third
            // row, C, on the page returned.
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, "Products", "iPid,cProductName", "iPid",
                " where cProductName like 'pagecut%'", " order by iPid", 2, 2, out count);
            Assert.Equal(3, count);
            Assert.Single(dt.Rows);
            Assert.Equal("PageCut C", dt.Rows[0]["cProductName"]);
        }
    }
}
