// Stand-in for the indexing side of the KaShang.Net search library: fills the product index
// (LucenePath\products) from Products and the offer index (LucenePath\OfferSubject\) from
// SupplyInformation, approved rows (iState=2) only, newest first. Every column is a stored field, named
// in lower case as PostgreSQL names it; "cata" holds the ids of the row's industry and of its parents,
// "ccountry" the company's country (Nationals.cName), "iuserid" the company's user id.
// Served as /reindex.axd (mapped in web.config): start.sh calls it, and so may a test after inserting rows.
using System.Configuration;
using System.Data;
using System.Web;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using KaShang.Net.Models;
using TT2011.WebBaseLib;

namespace KaShang.Net
{
    public class Indexer : IHttpHandler
    {
        private const string Sql = "select {0}, c.cName, c.cProvince, c.cCity, n.cName cCountry, w.cWdDomain, coalesce(e.iElevel,0) iElevel,"
            + " (select string_agg(a.iDioid::text,' ') from DirectoryIndustry d join DirectoryIndustry a on d.cSuperior like a.cSuperior||'%' where d.iDioid=x.{1}) cata"
            + " from {2} x left join ComFounda c on c.iUid=x.iUid left join Nationals n on n.iNid=c.iCountryId"
            + " left join WBSDomain w on w.iUid=x.iUid left join ExhibitionMembers e on e.iUid=x.iUid where x.iState=2 order by {3}";
        private static readonly object Lock = new object();

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string path = ConfigurationManager.AppSettings["LucenePath"];
            lock (Lock)
            {
                int products = Fill(path + "\\products", string.Format(Sql, "x.iPid, x.iUid iUserID, x.iIndustry, x.cProductName, x.cKeywords, x.cDes, x.cPhotoUrls, x.cFormatedUrl, x.dUpdateTime",
                    "iIndustry", "Products", "x.dUpdateTime desc, x.iPid desc"), "cProductName", "cKeywords");
                int offers = Fill(path + "\\OfferSubject\\", string.Format(Sql, "x.iSiid, x.iUid iUserID, x.iDioid, x.cSitopic, x.cSiintro, x.cSilabel, x.cSiimageadds, x.dSiUpdate",
                    "iDioid", "SupplyInformation", "x.dSiUpdate desc, x.iSiid desc"), "cSitopic");
                context.Response.ContentType = "text/plain";
                context.Response.Write(products + " products, " + offers + " offers");
            }
        }

        private static int Fill(string indexDir, string sql, params string[] textFields)
        {
            DataTable dt = DbHelperServer.QueryTable(sql);
            using (FSDirectory dir = FSDirectory.Open(FacetsSearchModel.MapDir(indexDir)))
            using (IndexWriter w = new IndexWriter(dir, new IndexWriterConfig(LuceneVersion.LUCENE_48, new StandardAnalyzer(LuceneVersion.LUCENE_48)) { OpenMode = OpenMode.CREATE }))
            {
                foreach (DataRow row in dt.Rows)
                {
                    Document doc = new Document();
                    foreach (DataColumn col in dt.Columns)
                    {
                        string v = row[col].ToString();
                        if (col.ColumnName == "cata")
                            foreach (string id in v.Split(' ')) doc.Add(new StringField("cata", id, Field.Store.NO));
                        else if (System.Array.Exists(textFields, f => f.ToLower() == col.ColumnName))
                            doc.Add(new TextField(col.ColumnName, v, Field.Store.YES));
                        else
                            doc.Add(new StringField(col.ColumnName, v, Field.Store.YES));
                    }
                    w.AddDocument(doc);
                }
                w.Commit();
            }
            return dt.Rows.Count;
        }
    }
}
