/*
 * Side catalog for sell offer pages, showing the category list and five news items. Page_Load must
 * run Requests first. Requests copies _cataname, _catarulname, _cataid and _page from the hosting
 * page's public fields by reflection, and BindCataList passes the name and id on to the
 * Proc_OfferCataList query. GetCata turns each category row's packed subcategory string into links
 * for the repeater markup.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
using TT2011.BLL;
using TT2011.Model;

namespace EvmeTro.controlfolder.selloffers
{
    public class catalog : System.Web.UI.UserControl
    {
        private PubFormatter pf = new PubFormatter();
        private B_DirectoryIndustry bd = new B_DirectoryIndustry();
        public string _cataname;
        public string _rulcata;
        public int _cataid;
        public int _page;
        protected Repeater NewsList;
        protected Repeater CatalogList;
        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            BindCataList();
            BindNewsList();
        }
        public void Requests()
        {
            // The hosting page must declare all four as public fields, because GetField returns
            // null for a missing one and calling GetValue on null throws.
            _cataname = GetParentStr(this.Page.GetType().GetField("_cataname").GetValue(this.Page));
            _rulcata = GetParentStr(this.Page.GetType().GetField("_catarulname").GetValue(this.Page));
            _cataid = GetParentInt(this.Page.GetType().GetField("_cataid").GetValue(this.Page));
            _page = GetParentInt(this.Page.GetType().GetField("_page").GetValue(this.Page));
        }
        public void BindNewsList()
        {
            DataSet ds = new B_SystemNews().CataTop5News();
            // A result with no tables leaves the repeater unbound.
            if (ds.Tables.Count > 0)
            {
                NewsList.DataSource = ds.Tables[0];
                NewsList.DataBind();
            }
            ds.Dispose();
        }
        public void BindCataList()
        {
            DataSet ds = bd.ReturnCataList("Proc_OfferCataList", _cataname, _cataid);
            if (ds.Tables.Count > 0)
            {
                CatalogList.DataSource = ds.Tables[0];
                CatalogList.DataBind();
            }
            ds.Dispose();
        }
        public string GetFormatURL(string str)
        {
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }
        public string GetParentStr(object str)
        {
            if (object.Equals(str, null))
                return "";
            else
                return str.ToString();
        }
        public int GetParentInt(object str)
        {
            // Null gives 0; any other value goes through Convert.ToInt32, which throws on values
            // it cannot convert.
            if (object.Equals(str, null))
                return 0;
            else
                return Convert.ToInt32(str);
        }
        /// <summary>
        /// str is '|'-separated: the last part is a count, and each earlier part is an
        /// "id+name+urlname" entry. For example, "12+Pens+pens|13+Ink+ink|250" yields "(" +
        /// FormatNumber(250) + ")&lt;br /&gt;", links to /selloffer_dir/12/pens.html and
        /// /selloffer_dir/13/ink.html, and then a "..." link to the parent category.
        /// </summary>
        public string GetCata(string str, string id,string name,string urlname)
        {
            if (string.IsNullOrEmpty(str) || str == "0")
            {
                return "";
            }
            else
            {
                StringBuilder str1 = new StringBuilder();
                string[] ib = str.Split(new char[] { '|' });
                string tempstr=string.Empty;
                // A count of "0" adds no count text.
                str1.Append((ib[ib.Length - 1] ?? "") == "0" ? "" : "(" + pf.FormatNumber(Convert.ToInt32(ib[ib.Length - 1])) + ")<br />");
                // With the count as the only field, the count text alone is returned.
                if (ib.Length == 1)
                {
                    tempstr = str1.ToString();
                    str1.Clear();
                    return tempstr;
                }
                // Each entry is split on '+': field 0 is the id, field 1 the name and field 2 the
                // URL name.
                for (int i = 0; i < ib.Length - 1; i++)
                {
                    str1.Append("<a title=\"" + ib[i].Split(new char[] { '+' })[1] + "\" href=\"" + AppConfig.HttpWebSite + "/selloffer_dir/" + ib[i].Split(new char[] { '+' })[0] + "/" + ib[i].Split(new char[] { '+' })[2] + ".html\">" + ib[i].Split(new char[] { '+' })[1] + "</a> ");

                }
                // The "..." link to the parent, built from the id, name and urlname parameters, is
                // added only when exactly two entries come before the count.
                if (ib.Length == 3)
                {
                    str1.Append("<a title=\"" + name + "\" href=\"" + AppConfig.HttpWebSite + "/selloffer_dir/" + id + "/" + urlname + ".html\">...</a> ");
                }
                tempstr = str1.ToString();
                str1.Clear();
                return tempstr;
            }
        }
    }
}
