/*
 * Lists one supplier's sell offers. Page_Load reads the id, uid and page query values, then loads
 * the user's offer groups and product count, the company details and main products, and one page
 * of four offers with the newest first. It then loads related products from a facet search and
 * finally the SEO data; results go into public fields and the repeaters. GetCurrentPage builds the
 * pager from the stored total and redirects when the requested page is past the last one. The
 * remaining public methods format single values such as URLs, tags, certification labels,
 * locations and business types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using TT2011.Model;
using TT2011.BLL;
using TT2011.WebBaseLib;
using KaShang.Net.Models;
using KaShang.Net.DataSources;

namespace EvmeTro.selloffersfolder
{
    public partial class user_offers_list : TT2011.BLL.ShowRoomSeo
    {

        B_SupplyGroup bs = new B_SupplyGroup();
        TT2011.WebBaseLib.PubFormatter pf = new TT2011.WebBaseLib.PubFormatter();
        #region 初始化变量
        //当前页码
        int _page = 1;
        //每页的记录数
        int _pagesize = 4;
        //总记录数
        int _count = 0;
        //总页数
        int _pagecount = 0;
        //主营产品列表第一个关键词
        public string productname1 = "";
        /// <summary>
        /// productname2 and productname3 hold the second and third offer titles of the current page
        /// and stay empty when the page has fewer rows; all three go into the SEO list.
        /// </summary>
        public string productname2 = "";
        public string productname3 = "";

        /// <summary>
        /// Zero means no group was requested: the list shows all offers, and the pager, related
        /// search and SEO use their all-offers variants.
        /// </summary>
        public int iSgid;
        public int iUid;
        public string groupname;
        /// <summary>
        /// Plain-text main products joined by commas, used as the related-search query when no
        /// group is selected; it stays null when the user has no main products.
        /// </summary>
        public string topstrong;
        public string Companyname;
        public string FullName;
        public string Abbreviation;
        /// <summary>
        /// The main products as HTML links, passed into the SEO list.
        /// </summary>
        public string manufacturer;
        public string Desc;

        public string LinkMan;
        public string Address;
        public string Tel;
        public string Fax;
        public string ProCounts;
        public string qs;
        /// <summary>
        /// Codes separated by "|", which Seo turns into ";" before FormatBusiness maps them to
        /// names.
        /// </summary>
        public string BusinessModel;
        #endregion

        /// <summary>
        /// Order matters: group lookup sets groupname and the user detail sets topstrong, both used
        /// later by BindLucene and Seo, and BindOfferList fills _count before GetCurrentPage runs
        /// during rendering.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            BindOffersGroup();      //产品分类
            BindOfferUserDetail();  //获取供求用户信息
            BindOfferList();        //列表
            BindLucene();          //加载相关推荐
            Seo();                  //页面标签
        }

        /// <summary>
        /// 参数
        /// </summary>
        public void Requests()
        {
            iSgid = pf.SafeRequestStringToInt(Request.QueryString["id"]); //iSgid 手动输入的分类
            // A page number under 1 becomes 1, and a uid of zero sends the visitor to the error
            // page.
            iUid = pf.SafeRequestStringToInt(Request.QueryString["uid"]); //用户编号
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);  //页码
            //组织数据
            _page = _page < 1 ? 1 : _page;
            //判断
            if (iUid == 0)
                pf.go301Url("/error.aspx");

        }

        /// <summary>
        /// 产品供求分类
        /// </summary>
        public void BindOffersGroup()
        {
            // Tables[0] holds the user's groups with iSgid and cSgname columns and is bound to
            // offercategory; the first cell of Tables[1] becomes ProCounts.
            DataSet ds = bs.GetSupplyGroup(iUid);
            //分组
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                offercategory.DataSource = ds.Tables[0];
                offercategory.DataBind();
            }
            //产品数量
            if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                ProCounts = ds.Tables[1].Rows[0][0].ToString();
            }
            //分组产品名称显示
            if (iSgid != 0)
            {
                // When no row matches iSgid, the group is not this user's: the error page, as for
                // an unknown user.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Ids are compared as strings; if several rows match, the last one sets
                        // groupname.
                        if (ds.Tables[0].Rows[i]["iSgid"].ToString() == iSgid.ToString())
                            groupname = ds.Tables[0].Rows[i]["cSgname"].ToString();
                    }
                }
                if (groupname == null)
                    pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
            else
                groupname = "Offers";
            ds.Dispose();
        }

        /// <summary>
        /// 获取供求用户信息
        /// </summary>
        public void BindOfferUserDetail()
        {
            DataSet ds = new B_ComFounda().GetBindOfferUserDetail(iUid.ToString());

            bool iserr = false;
            // Only the first row is read. No row at all marks the user as missing, and the
            // redirect to the error page comes after the data set is disposed.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                Companyname = ds.Tables[0].Rows[0]["cName"].ToString();
                FullName = ds.Tables[0].Rows[0]["cFullName"].ToString();
                Abbreviation = ds.Tables[0].Rows[0]["cAbbreviations"].ToString().ToLower();
                Desc = ds.Tables[0].Rows[0]["cDesc"].ToString();

                LinkMan = ds.Tables[0].Rows[0]["cLinkMan"].ToString();
                Address = ds.Tables[0].Rows[0]["cAddress"].ToString();
                Tel = ds.Tables[0].Rows[0]["cTel"].ToString();
                Fax = ds.Tables[0].Rows[0]["cFax"].ToString();

                BusinessModel = ds.Tables[0].Rows[0]["cBusinessModel"].ToString();

                //主营产品
                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["cMainSell"].ToString().Trim()))
                {
                    // Example: "Pumps;;Valves" skips the empty entry and gives manufacturer " <a
                    // …>Pumps</a>, <a …>Valves</a>" and topstrong " Pumps, Valves". Each entry
                    // carries a leading space and a trailing comma, and only the last comma is
                    // cut.
                    string[] strarray = ds.Tables[0].Rows[0]["cMainSell"].ToString().Split(';');
                    if (strarray.Length > 0)
                    {
                        StringBuilder currsb = new StringBuilder();
                        StringBuilder topstr = new StringBuilder();
                        for (int i = 0; i < strarray.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(strarray[i]))
                            {
                                string _encoded = HttpUtility.HtmlEncode(strarray[i]);
                                currsb.Append(" <a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(strarray[i]) + "-products/\" title=\"" + _encoded + "\">" + _encoded + "</a>,");
                                topstr.Append(" " + strarray[i] + ",");
                            }
                        }
                        if (!String.IsNullOrEmpty(currsb.ToString()))
                        {
                            manufacturer = currsb.ToString().Substring(0, currsb.ToString().Length - 1);
                            topstrong = topstr.ToString().Substring(0, topstr.ToString().Length - 1);
                        }
                        else
                        {
                            // A value made only of separators, such as ";;", leaves both strings
                            // empty.
                            manufacturer = "";
                            topstrong = "";
                        }
                        topstr.Clear();
                        currsb.Clear();
                    }
                }
            }
            else
            {
                iserr = true;
            }
            ds.Dispose();

            //用户是否以存在
            if (iserr)
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }

        /// <summary>
        /// 供求产品列表
        /// </summary>
        private void BindOfferList()
        {
            string _view = "view_OffersDetail";
            string _fields = "iSiid,iUid,cSitopic,cSiintro,iPlatlist,cSilabel,cSiimageadds,cProvince,cCity,cUsername";
            string _key = "iSiid";
            // iUid and iSgid are integers, so they enter the where clause as plain numbers; with a
            // group, only offers whose iUserlist equals that group id are kept.
            string _where = " where iUid=" + iUid;
            //自定义
            if (iSgid > 0)
            {
                _where += " and iUserlist=" + iSgid;
            }
            //排序按时间
            string _order = " order by iSiid desc";
            // _count receives PageCut's out value, which GetCurrentPage divides by the page size
            // of 4 to get the page count.
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, _view, _fields, _key, _where, _order, _page, _pagesize, out _count);
            OfferList.DataSource = dt;
            OfferList.DataBind();

            int _rowcount = dt.Rows.Count;

            // Up to the first three titles become productname1 to productname3; for example, two
            // rows set the first two and leave productname3 empty.
            if (_rowcount >= 3)
            {
                productname1 = dt.Rows[0]["cSitopic"].ToString();
                productname2 = dt.Rows[1]["cSitopic"].ToString();
                productname3 = dt.Rows[2]["cSitopic"].ToString();
            }
            else if (_rowcount >= 2)
            {
                productname1 = dt.Rows[0]["cSitopic"].ToString();
                productname2 = dt.Rows[1]["cSitopic"].ToString();
            }
            else if (_rowcount >= 1)
                productname1 = dt.Rows[0]["cSitopic"].ToString();
            dt.Clear();
            dt.Dispose();
        }

        /// <summary>
        /// 返回分页
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Ceiling division: 9 offers at 4 per page give (9 + 3) / 4 = 3 pages. 0 offers give
            // 0, which is raised to 1 below, so page 1 of an empty list does not redirect.
            _pagecount = (_count + _pagesize - 1) / _pagesize;
            //判断是否为0
            _pagecount = _pagecount == 0 ? 1 : _pagecount;
            // Without a group, pager links use the /tradeleads_list/u{uid}/ scheme. With a group
            // they use /tradeleads_group/u{uid}p{group}/, whose base page name also includes
            // FullName and the formatted group name.
            if (iSgid < 1)
            {
                // Redirect with endResponse true stops the request, so a page number past the last
                // goes to the same URL that is passed to TagsCurrentPage as its last argument.
                if (_page > _pagecount) Response.Redirect(AppConfig.HttpWebSite + "/tradeleads_list/u" + iUid + "/all-tradeleads.html", true);
                // "$page$" in the pattern is left for TagsCurrentPage to fill.
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/tradeleads_list/u" + iUid + "/page_no_$page$.html", AppConfig.HttpWebSite + "/tradeleads_list/u" + iUid + "/all-tradeleads.html");
            }
            else
            {
                //超出范围做处理
                if (_page > _pagecount) Response.Redirect(AppConfig.HttpWebSite + "/tradeleads_group/u" + iUid + "p" + iSgid + "/" + FullName + "-" + GetFormatURL(groupname) + ".html", true);
                return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/tradeleads_group/u" + iUid + "p" + iSgid + "/page_no_$page$.html", AppConfig.HttpWebSite + "/tradeleads_group/u" + iUid + "p" + iSgid + "/" + FullName + "-" + GetFormatURL(groupname) + ".html");
            }
        }

        #region 相关推荐
        /// <summary>
        /// 相关推荐
        /// </summary>
        public void BindLucene()
        {
            // Any exception is swallowed, including the null reference raised when topstrong was
            // never set, leaving both the results repeater and the no-results panel unchanged.
            try
            {
                FacetsResultDataSource result = null;
                // Without a group the query is the main-products text, and with one it is the
                // group name; slashes become spaces in both.
                if (iSgid < 1)
                    qs = topstrong.Replace("/", " ");
                else
                    qs = groupname.Replace("/", " ");
                if (!String.IsNullOrEmpty(qs))
                {
                    FacetsSearchModel facets = new FacetsProductSearch();
                    facets.IndexDir = PublicClass.LucenePath + @"\products";
                    // The query is run through FormatUrl and its hyphens are turned back into
                    // spaces.
                    result = facets.Search(pf.FormatUrl(qs).Replace("-", " "), "", 3, "iUserID");
                    if (result.DocSet.Length > 0)
                    {
                        // Paging with size 4 at index 0 binds at most the first four results.
                        PagedDataSource objPage = new PagedDataSource();
                        objPage.DataSource = result;
                        objPage.AllowPaging = true;
                        objPage.PageSize = 4;
                        objPage.CurrentPageIndex = 0;

                        searchResults.DataSource = objPage;
                        searchResults.DataBind();
                    }
                    else
                        lblNoSearchResults.Visible = true;
                    result = null;
                }
            }
            catch
            {
            }
         }
        #endregion

        /// <summary>
        /// 查询分类
        /// </summary>
        /// <param name="iIndustry"></param>
        /// <returns></returns>
        public string GetCataNav(string iIndustry)
        {
            B_DirectoryIndustry bCata = new B_DirectoryIndustry();
            M_DirectoryIndustry mCata = bCata.GetModelCache(Convert.ToInt32(iIndustry));
            string _superior = mCata.cSuperior;
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            string _r = string.Empty;
            // cSuperior is read in four-character steps. For "AAAABBBB" the loop looks up "AAAA"
            // then "AAAABBBB" among the rows sharing the first four characters and adds one link
            // per level found. Characters beyond a multiple of four are ignored, and a code
            // shorter than four characters makes Substring throw.
            if (!string.IsNullOrEmpty(_superior))
            {
                dt = bCata.GetDsListCache(0, "cSuperior like '" + _superior.Substring(0, 4).Replace("'", "''") + "%'", "");

                for (int i = 1; i < (_superior.Length / 4 + 1); i++)
                {
                    DataRow[] dr = dt.Select("cSuperior='" + _superior.Substring(0, i * 4) + "'");
                    // Columns are taken by position: item 1 is the link text and title, and items
                    // 0 and 2 fill the path /selloffer_dir/{0}/{2}.html.
                    if (dr.Length > 0)
                        sb.Append(string.Format("<a title=\"{0}\" href=\"" + AppConfig.HttpWebSite + "/selloffer_dir/{1}/{2}.html\">{0}</a> ", dr[0].ItemArray[1].ToString(), dr[0].ItemArray[0].ToString(), dr[0].ItemArray[2].ToString()));
                }
            }
            _r = sb.ToString();

            sb.Clear();
            dt.Dispose();
            return _r;
        }

        /// <summary>
        /// GetFormatURL  优化格式化url
        /// </summary>
        /// <returns></returns>
        public string GetFormatURL(string str)
        {
            return pf.FormatUrl(str);
        }

        /// <summary>
        /// 前台显示
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iId"></param>
        /// <param name="iUid"></param>
        /// <param name="cProName"></param>
        /// <param name="cProGroup"></param>
        /// <returns></returns>
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // An empty or blank site gives the product page on this site,
            // /products/u{uid}p{id}/{formatted name}.html. Otherwise the link goes to that site's
            // host, with the formatted group as the folder and the id as the page.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
                return AppConfig.HttpWebSite + "/products/u" + iUid + "p" + iId + "/" + GetFormatURL(cProName) + ".html";
            else
                return "http://" + CorWebSite + "/" + GetFormatURL(cProGroup) + "/" + iId + ".html";
        }

        /// <summary>
        /// 返回三通一达地址
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iUid"></param>
        /// <returns></returns>
        public string ReturnTTorWbsUserUrl(string CorWebSite, string iUid)
        {
            // Same rule for the company link: this site's /companies/u{uid} page, or the company's
            // own host.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
                return AppConfig.HttpWebSite + "/companies/u" + iUid;
            else
                return "http://" + CorWebSite;
        }
        /// <summary>
        /// 关键词转URL
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatProductsTags(string str)
        {
            //特别是有 groupname 的 地方 关键词 需要格式化       
            string _groupname = str.Replace(";", ",");
            StringBuilder _url = new System.Text.StringBuilder();
            // Semicolons and commas both separate tags. Blank tags are skipped but the others are
            // not trimmed, so "A; B,," gives links for "A" and " B", joined by commas with the
            // final comma removed.
            string[] groupnames = _groupname.Split(',');
            for (int i = 0; i < groupnames.Length; i++)
            {
                if (groupnames[i].Trim() != "")
                    _url.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(groupnames[i]) + "-products/\" title=\"" + HttpUtility.HtmlEncode(groupnames[i]) + "\">" + HttpUtility.HtmlEncode(groupnames[i]) + "</a>,");
            }
            if (!String.IsNullOrEmpty(_url.ToString()))
                str = _url.ToString().Substring(0, _url.ToString().Length - 1);
            else
                str = "";
            _url.Clear();

            return str;
        }

        /// <summary>
        /// 关键词转URL
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatSellTags(string str)
        {
            StringBuilder _url = new StringBuilder();
            // Same splitting as getFormatProductsTags, but the links point to the -sell/ listing,
            // are separated by spaces and lose only the final space.
            string[] tags = str.Replace(";", ",").Split(',');
            for (int i = 0; i < tags.Length; i++)
            {
                if (tags[i].Trim() != "")
                {
                    _url.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + GetFormatURL(tags[i]) + "-sell/\" title=\"" + HttpUtility.HtmlEncode(tags[i]) + "\">" + HttpUtility.HtmlEncode(tags[i]) + "</a> ");
                }
            }
            if (!String.IsNullOrEmpty(_url.ToString()))
                str = _url.ToString().Substring(0, _url.ToString().Length - 1);
            else
                str = "";
            _url.Clear();
            return str;
        }

        /// <summary>
        /// 认证级别图标
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string ReturnServer(string str)
        {
            // "0" gives an empty string, "1" and "2" give the supplier badges, and any other
            // value, including null, is returned unchanged.
            switch (str)
            {
                case "0":
                    str = string.Empty;
                    break;
                case "1":
                    str = "<div class=\"sm\">Silver Supplier</div>";
                    break;
                case "2":
                    str = "<div class=\"gm\">Gold Supplier</div>";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 省份城市
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public string ReturnProvince(string province, string city)
        {
            string _pro = string.Empty;

            // Province "P" and city "C" give "[P,C]", and a province alone gives "[P]". A city
            // without a province matches no branch and gives an empty string.
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
                _pro = "";
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
                _pro = "[" + province + "]";
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
                _pro = "[" + province + "," + city + "]";

            return _pro;
        }

        public string FormatPic(string pic)
        {
            // An empty path gives "123". Otherwise the result is the file name after the last
            // slash with ".jpg" removed, so "/img/x/b.jpg" gives "b"; null throws.
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }
        /// <summary>
        /// 主营行业
        /// </summary>
        /// <param name="Business"></param>
        /// <returns></returns>
        public string FormatBusiness(string Business)
        {
            string currentstr = string.Empty;

            string[] Businesss = Business.Split(';');

            // An empty first entry returns an empty string even when later entries hold codes, as
            // in ";1". Otherwise codes 1 to 9 map to names and unknown codes are dropped, so "1;4"
            // gives "Manufacturer,Agent".
            if (Businesss.Length > 0 && !String.IsNullOrEmpty(Businesss[0]))
            {
                for (int i = 0; i < Businesss.Length; i++)
                {
                    if (!string.IsNullOrEmpty(Businesss[i]))
                    {
                        switch (Businesss[i])
                        {
                            case "1":
                                currentstr += "Manufacturer,";
                                break;
                            case "2":
                                currentstr += "Trading Company,";
                                break;
                            case "3":
                                currentstr += "Buying Office,";
                                break;
                            case "4":
                                currentstr += "Agent,";
                                break;
                            case "5":
                                currentstr += "Distributor/Wholesaler,";
                                break;
                            case "6":
                                currentstr += "Government ministry/Bureau/Commission,";
                                break;
                            case "7":
                                currentstr += "Association,";
                                break;
                            case "8":
                                currentstr += "Business Service (Transportation, finance, travel, Ads, etc),";
                                break;
                            case "9":
                                currentstr += "Other,";
                                break;
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(currentstr))
                currentstr = currentstr.Substring(0, currentstr.Length - 1);

            return currentstr;
        }

        #region Seo信息
        /// <summary>
        /// Seo信息
        /// </summary>
        private void Seo()
        {
			// Positions matter: 0 is the company name, 1 the business types, 8 the main-product
			// links, 10 FullName, and 11 to 13 the first three offer titles. Index 4 is filled
			// with the group name when a group is shown.
			string[] PageListSeo = new string[] {
			Companyname,//企业名称 
                FormatBusiness(BusinessModel.Replace("|",";")),  //主营行业--
                "","","",
                "","","",
                manufacturer, //主营产品推荐
                "",
                FullName,
                productname1, //第一个产品供求信息
                 productname2, //第二个产品供求信息
                 productname3 //第三个产品供求信息
            };

			// With iSgid 0, groupname is "Offers", so the check on iSgid picks the all-offers key;
			// a matched group with an empty name also falls back to it.
			if (groupname == "" || iSgid == 0)
			{
				SEO("srallsell", PageListSeo, _page);
				SEO("srallsell", PageListSeo);
			}
			else
			{
				PageListSeo[4] = groupname;//自定义分组名称

				SEO("srselllist", PageListSeo, _page);
				SEO("srselllist", PageListSeo);
			}
        }

        #endregion

    }
}
