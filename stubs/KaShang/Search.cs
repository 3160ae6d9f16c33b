// Stand-in for the KaShang.Net search library (namespaces KaShang.Net.Models and KaShang.Net.DataSources),
// which can't be had here: the members the pages call, over Lucene.Net 4.8. The indexes are filled by
// KaShang.Net.Indexer (Indexer.cs) from the Products and SupplyInformation tables.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Web;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using KaShang.Net.DataSources;

namespace KaShang.Net.DataSources
{
    /// <summary>Search hits, one DataRowView each, so that Eval reads a hit's stored fields by name.</summary>
    public class ResultDataSource : ReadOnlyCollection<DataRowView>
    {
        public DataRowView[] DocSet;

        public ResultDataSource(DataRowView[] docs) : base(docs)
        {
            DocSet = docs;
        }
    }

    public class FacetsResultDataSource : ResultDataSource
    {
        public FacetsResultDataSource(DataRowView[] docs) : base(docs) { }
    }
}

namespace KaShang.Net.Models
{
    /// <summary>
    /// A search over the index in IndexDir (relative to the site's root; '\' may separate folders), whose
    /// field names are the lower-case column names (Eval reads them in any case).
    /// Search(q, country, mode, groupField): mode 1 wants every word of q, other modes any word; country,
    /// when given, keeps the hits of companies of that country (field ccountry); groupField, when given, keeps
    /// the best hit of each of its values. Hits come best first, equal ones newest first.
    /// </summary>
    public abstract class FacetsSearchModel
    {
        public string IndexDir { get; set; }

        /// <summary>The indexed fields that q is searched in.</summary>
        protected abstract string[] Fields { get; }

        internal static string MapDir(string dir)
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath ?? "", dir.Replace('\\', '/').TrimEnd('/'));
        }

        protected virtual Query Parse(string q, byte mode)
        {
            MultiFieldQueryParser p = new MultiFieldQueryParser(LuceneVersion.LUCENE_48, System.Array.ConvertAll(Fields, f => f.ToLower()), new StandardAnalyzer(LuceneVersion.LUCENE_48));
            p.DefaultOperator = mode == 1 ? Operator.AND : Operator.OR;
            return p.Parse(QueryParserBase.Escape(q ?? "").Trim());
        }

        public FacetsResultDataSource Search(string q, string country, byte mode, string groupField)
        {
            DataTable dt = new DataTable();
            using (FSDirectory dir = FSDirectory.Open(MapDir(IndexDir)))
            {
                if (string.IsNullOrWhiteSpace(q) || !DirectoryReader.IndexExists(dir))
                    return new FacetsResultDataSource(new DataRowView[0]);
                BooleanQuery query = new BooleanQuery();
                query.Add(Parse(q, mode), Occur.MUST);
                if (!string.IsNullOrEmpty(country))
                    query.Add(new TermQuery(new Term("ccountry", country)), Occur.MUST);
                using (DirectoryReader reader = DirectoryReader.Open(dir))
                {
                    IndexSearcher searcher = new IndexSearcher(reader);
                    HashSet<string> groups = new HashSet<string>();
                    foreach (ScoreDoc sd in searcher.Search(query, System.Math.Max(1, reader.MaxDoc)).ScoreDocs)
                    {
                        Lucene.Net.Documents.Document doc = searcher.Doc(sd.Doc);
                        if (!string.IsNullOrEmpty(groupField) && !groups.Add(doc.Get(groupField.ToLower()) ?? "")) continue;
                        foreach (IIndexableField f in doc.Fields)
                            if (!dt.Columns.Contains(f.Name)) dt.Columns.Add(f.Name);
                        DataRow row = dt.NewRow();
                        foreach (IIndexableField f in doc.Fields)
                            row[f.Name] = f.GetStringValue();
                        dt.Rows.Add(row);
                    }
                }
            }
            DataRowView[] docs = new DataRowView[dt.Rows.Count];
            for (int i = 0; i < docs.Length; i++) docs[i] = dt.DefaultView[i];
            return new FacetsResultDataSource(docs);
        }
    }

    public abstract class FacetsSearchModel<T> : FacetsSearchModel where T : ResultDataSource { }

    /// <summary>Products by name and keywords.</summary>
    public class FacetsProductSearch : FacetsSearchModel<FacetsResultDataSource>
    {
        protected override string[] Fields { get { return new string[] { "cProductName", "cKeywords" }; } }
    }

    /// <summary>Sell offers by topic.</summary>
    public class FacetsOfferSearch : FacetsSearchModel<FacetsResultDataSource>
    {
        protected override string[] Fields { get { return new string[] { "cSitopic" }; } }
    }

    /// <summary>Products of an industry (q is its id), its sub-industries included.</summary>
    public class ProductNumberSearch : FacetsSearchModel<FacetsResultDataSource>
    {
        protected override string[] Fields { get { return new string[] { "cata" }; } }

        protected override Query Parse(string q, byte mode)
        {
            return new TermQuery(new Term("cata", q.Trim()));
        }
    }

    /// <summary>Sell offers of an industry (q is its id), its sub-industries included: the same search, over the offer index.</summary>
    public class OfferNumberSearch : ProductNumberSearch { }
}
