/*
 * Lists the companies of one main industry category, paged from the v_Industry_iMainClass view,
 * and supplies the formatting helpers that the repeater markup calls. Each request runs three
 * steps in order. RequestInfo reads the page, page size, category id and URL name and resolves the
 * category name. LoadCompany fills _count through the paging query. Seo then uses the resolved
 * cName. GetCurrentPage derives the page count from _count, so it needs LoadCompany to have run
 * first.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvmeTro.controlfolder;
using TT2011.BLL;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace EvmeTro.companyfolder
{
    public class list : PageSeo
    {
        protected ct_top_line ct_top_line1;
        protected ct_head_companies ct_head_companies1;
        protected HtmlGenericControl alern;
        protected Repeater CompanyList;
        protected ct_down_search ct_down_search1;
        protected ct_down_action ct_down_action1;
        protected ct_right ct_right1;
        protected ct_root ct_root1;
        public PubFormatter pf = new PubFormatter();
        protected int _page = 1;
        protected int _pagesize = 10;
        protected int _count = 0;
        protected int _pagecount = 0;
        public string cName = string.Empty;
        public string cFormat = string.Empty;
        public string Urlname= string.Empty;
        public int _cataid;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            RequestInfo();
            LoadCompany();
            Seo();
        }
        /// <summary>
        /// 初始化页面变量信息
        /// </summary>
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page == 0 ? 1 : _page;

            // A zero parse means no page size was given, so 10 is used.
            _pagesize = pf.SafeRequestStringToInt(Request.QueryString["pagesize"]);
            _pagesize = _pagesize == 0 ? 10 : _pagesize;

            Urlname = pf.SafeRequestStringToString(Request.QueryString["cataname"]);
            // Category ids above 41 are handed to pf.go301Url with an error page path.
            _cataid = pf.SafeRequestStringToInt(Request.QueryString["cataid"]);
            if (_cataid > 41)
                pf.go301Url("/error.aspx?msg=cateid>41");
            // On a first load the category comes from the cache, and it is read back from
            // ViewState once it has been stored there.
            if (ViewState["cName"] == null || ViewState["iDes"] == null)
            {
                B_DirectoryIndustry bdi = new B_DirectoryIndustry();
                M_DirectoryIndustry mdi = bdi.GetModelCache(_cataid);
                cName = mdi.cName;
                cFormat = mdi.cFormat;
                // The name and format are stored in ViewState only when the URL name matches the
                // category's cFormat.
                if (cFormat == Urlname)
                {
                    ViewState["cName"] = mdi.cName;
                    ViewState["cFormat"] = mdi.cFormat;
                }
                else
                {
                    // On page 1, a mismatched URL name redirects to the URL built from cFormat,
                    // and Response.Redirect with true ends the response here. Later pages keep
                    // rendering under the mismatched name.
                    if (_page == 1)
                    {
                        Response.Redirect(AppConfig.HttpWebSite + "/profile_dir/" + _cataid + "/" + cFormat + ".html", true);
                    }
                }
            }
            else
            {
                cName = ViewState["cName"].ToString();
                cFormat = ViewState["cFormat"].ToString();
            }
            // Sets the right-hand control's list type to "products".
            ct_right1.ListType = "products";
            
        }
        private void LoadCompany()
        {
            string tbName = "v_Industry_iMainClass";
            string strGetFields = "*";
            string fldName = "iCfid";
            string strWhere = " where iMainClass=" + _cataid;
            string order = " order by iMainClass asc, iCfid desc";
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, tbName, strGetFields, fldName, strWhere, order, _page, _pagesize, out _count);
            // alern stays visible only when the query returns no rows.
            if (dt.Rows.Count > 0)
                alern.Visible = false;
            CompanyList.DataSource = dt;
            CompanyList.DataBind();
            dt.Clear();
            dt.Dispose();
        }
        public string GetCurrentPage()
        {
            // Ceiling division without a branch: 21 rows at 10 per page gives 20 / 10 + 1 = 3
            // pages. Zero rows gives -1 / 10 + 1 = 1, because integer division truncates toward
            // zero, so an empty list still reports one page.
            _pagecount = (_count - 1) / _pagesize + 1;
            // The first-page URL is built from FormatUrl(cName) rather than from cFormat.
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, 
                AppConfig.HttpWebSite+ "/profile_dir/" + _cataid + "/page_no_$page$.html", 
                AppConfig.HttpWebSite + "/profile_dir/" + _cataid + "/" + new PubFormatter().FormatUrl(cName) + ".html");
        }
        protected string SubStr(string s, int len)
        {
            // Cuts s to at most len characters.
            return s.Length > len ? s.Substring(0, len) : s;
        }
        public string FormatTagsLinks(string tagstr)
        {
            bool isgo = false;
            StringBuilder sb = new StringBuilder();
            // Commas and semicolons both separate tags, and blank entries are skipped. The
            // untrimmed text becomes the link label, so "pens, ,ink;paper" gives three links.
            string newTags = tagstr.Replace(",",";");
            string[] array = newTags.Split(';');
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].Trim().Length > 0)
                {
                    sb.Append(string.Format("<a href=\"{2}/{1}-products/\">{0}</a>,", array[i], pf.FormatUrl(array[i]), AppConfig.HttpWebSite));
                    isgo = true;
                }
            }
            // The comma after the last link is removed, and the "Main Sell:" prefix appears only
            // when at least one tag was written.
            if (isgo)
                return "Main Sell:" + sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                return string.Empty;

        }

        public string Type(string itype)
        {            
            DateTime t;
            // The badges appear only when itype parses as a date that is today or later;
            // unparsable or past dates give an empty string.
            if (!DateTime.TryParse(itype, out t) || t.CompareTo(DateTime.Now.Date)<0)
                return string.Empty;
            else
                return "<div class=\"wbs\">Trade Train</div><div class=\"au\">Audited Supplier</div>";
            
        }
        public string TypeLevel(string level)
        {
            string tempstr = "";
            // "1" gives the silver badge and "2" the gold badge; "0" and any other value give an
            // empty string.
            switch (level)
            {
                case "0":
                    tempstr = "";
                    break;
                case "1":
                    tempstr = "<div class=\"sm\">Silver Supplier</div>";
                    break;
                case "2":
                    tempstr = "<div class=\"gm\">Gold Supplier</div>";
                    break;

            }
            return tempstr;
        }
        public string GetFormat(string str)
        {
            if(string.IsNullOrEmpty(str))
                return "";
            else
                return pf.FormatUrl_1(str);
        }

        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            }
            else
            {
                return "http://" + CorWebSite;
            }
        }

        private void Seo()
        {
            string[] wordtemp={
                                 "", "", "", ""
            };
            // Only the first keyword slot is filled, and it gets the category name.
            wordtemp[0] = cName;
            base.SEO("companylist", wordtemp, _page);
        }
    }
}
