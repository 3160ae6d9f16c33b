/*
 * User control that lists product categories and the latest industry news on its hosting page.
 * Each load first reads four public fields from the hosting page by reflection, then fetches the
 * category list through the "Proc_ProCataList" procedure using the category name and id it just
 * read, then binds the news. GetCata turns a pipe-delimited category string into a count and a row
 * of category links for the repeater.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
using TT2011.BLL;

namespace EvmeTro.controlfolder.products
{
    public class catalog : System.Web.UI.UserControl
    {
        protected Repeater NewsList;
        protected Repeater CatalogList;

        public string _cataname;
        public string _rulcata;
        public int _cataid;//行业id
        public int _page;

        private PubFormatter pf = new PubFormatter();
        private B_DirectoryIndustry bd = new B_DirectoryIndustry();

        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            BindCataList();
            BindNewsList();
        }
        public void Requests()
        {
            // GetField needs the hosting page class to declare public instance fields with these
            // exact names; a missing field gives null, and calling GetValue on it throws.
            _cataname = GetParentStr(this.Page.GetType().GetField("_cataname").GetValue(this.Page));
            _rulcata = GetParentStr(Page.GetType().GetField("_catarulname").GetValue(Page));
            // GetParentInt maps null to 0; Convert.ToInt32 throws on non-numeric values.
            _cataid = GetParentInt(Page.GetType().GetField("_cataid").GetValue(Page));
            _page = GetParentInt(Page.GetType().GetField("_page").GetValue(Page));
        }
        /// <summary>
        /// 获取最新行业资讯
        /// </summary>
        public void BindNewsList()
        {
            DataSet ds = new B_SystemNews().CataTop5News();
            // Only the first table is bound; a dataset with no tables leaves the repeater unbound.
            if (ds.Tables.Count > 0)
            {
                NewsList.DataSource = ds.Tables[0];
                NewsList.DataBind();
            }
            ds.Dispose();
        }
        public void BindCataList()
        {
            // Uses _cataname and _cataid, so Requests must run before this.
            DataSet ds = bd.ReturnCataList("Proc_ProCataList", _cataname, _cataid);
            if (ds.Tables.Count > 0)
            {
                CatalogList.DataSource = ds.Tables[0];
                CatalogList.DataBind();
            }
            ds.Dispose();
        }
        public string GetFormatURL(string str)
        {
            // Null or empty input returns "" without calling FormatUrl.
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
            if (object.Equals(str, null))
                return 0;
            else
                return Convert.ToInt32(str);
        }
        /// <summary>
        /// 处理层级栏目
        /// </summary>
        public string GetCata(string str,string id,string name,string urlname)
        {
            // Input is '|'-separated: the last element is a count, and each earlier element is
            // "a+b+c", where parts 0 and 2 form the path /product_dir/{0}/{2}.html and part 1 is
            // the link text and title.
            if (string.IsNullOrEmpty(str)||str=="0")
                return "";
            StringBuilder sb = new StringBuilder();
            string[] strarry = str.Split('|');
            string str1=string.Empty;
            // A count of "0" adds nothing; otherwise "12" gives "(" + FormatNumber(12) + ")<br
            // />".
            sb.Append( strarry[strarry.Length-1] == "0" ? "" : "(" + pf.FormatNumber(Convert.ToInt32(strarry[strarry.Length - 1])) + ")<br />");
            // A single element holds only the count, so no links follow.
            if (strarry.Length == 1)
            {
                str1 = sb.ToString();
                sb.Clear();
                return str1;
            }

            for (int i = 0; i < strarry.Length-1; i++)
            {
                sb.Append("<a title=\"" + strarry[i].Split('+')[1] + "\" href=\"" + AppConfig.HttpWebSite + "/product_dir/" + strarry[i].Split('+')[0] + "/" + strarry[i].Split('+')[2] + ".html\">" + strarry[i].Split('+')[1] + "</a> ");
            }
            // Three elements means two links plus the count, e.g.
            // "10+Tools+tools|11+Parts+parts|35"; a "..." link to the category given by id and
            // urlname is then appended.
            if (strarry.Length == 3)
            {
                sb.Append("<a title=\"" + name + "\" href=\"" + AppConfig.HttpWebSite + "/product_dir/" + id + "/" + urlname + ".html\">...</a> ");
            }
            str1 = sb.ToString();
            sb.Clear();
            return str1;
        }
    }
}
