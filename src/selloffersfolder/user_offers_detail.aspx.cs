/*
 * Shows one sell offer and its supplier on a page whose SEO tags are set through the ShowRoomSeo
 * base. Page_Load runs a fixed sequence. Requests reads uid and id, BindOffersDetail fills the
 * public string fields from the offer record, and BindOffersGroup binds the supplier's offer
 * groups and product count. BindLucene then searches the product index with the offer topic for up
 * to four related products, and Seo hands company and offer fields to the base class. A zero uid
 * or id, or an offer not found, sends a 301 to the error page.
 */
using System;
using System.Data;
using TT2011.BLL;
using TT2011.WebBaseLib;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using KaShang.Net.DataSources;
using KaShang.Net.Models;

namespace EvmeTro.selloffersfolder
{
    public class user_offers_detail : ShowRoomSeo
    {
        /// <summary>
        /// Lists the same labels in the same order that FormatBusiness maps from codes 1 to 9, so
        /// code n is entry n-1.
        /// </summary>
        public string[] BusinessType = { "Manufacturer", "Trading Company", "Buying Office", "Agent", "Distributor/Wholesaler", "Government ministry/Bureau/Commission", "Association", "Business Service (Transportation, finance, travel, Ads, etc)", "Other" };

        PubFormatter pf = new PubFormatter();
        public int iSiid = 0;
        public int iUid = 0;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username = string.Empty;
        /// <summary>
        /// 主题
        /// </summary>
        public string Sitopic = string.Empty;
        /// <summary>
        /// 公司名
        /// </summary>
        public string Companyname = string.Empty;
        /// <summary>
        /// 全名
        /// </summary>
        public string FullName = string.Empty;
        /// <summary>
        /// 简称
        /// </summary>
        public string Abbreviation = string.Empty;
        /// <summary>
        /// 起始时间
        /// </summary>
        public string Sibegin = string.Empty;
        /// <summary>
        /// 到期时间
        /// </summary>
        public string Siend = string.Empty;
        /// <summary>
        /// 项目图片
        /// </summary>
        public string image = "";
        /// <summary>
        /// Holds comma-joined product links built from cMainSell, not plain text.
        /// </summary>
        public string manufacturer = string.Empty;

        /// <summary>
        /// 数据
        /// </summary>
        public string Sidetail = string.Empty;
        /// <summary>
        /// 项目备注
        /// </summary>
        public string Desc = string.Empty;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan = string.Empty;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address = string.Empty;
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel = string.Empty;
        /// <summary>
        /// 传真
        /// </summary>
        public string Fax = string.Empty;
        public string MainMarket = string.Empty;

        public string BusinessModel = string.Empty;

        public string ProCounts = string.Empty;

        /// <summary>
        /// BindLucene sets qs to the offer topic with '/' replaced by spaces, and Page_Load then
        /// reformats it after the search.
        /// </summary>
        public string qs = string.Empty;

        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_selloffer ct_head_selloffer1;
        protected System.Web.UI.WebControls.Repeater offercategory;
        protected System.Web.UI.WebControls.Repeater searchResults;
        protected System.Web.UI.WebControls.Panel lblNoSearchResults;
        protected EvmeTro.controlfolder.ct_down_search ct_down_search1;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
            BindOffersDetail();
            BindOffersGroup();
            // Must run after BindOffersDetail because it reads Sitopic; Seo likewise reads fields
            // set by BindOffersDetail.
            BindLucene();//相关产品
            Seo();
            // Turns qs into the FormatUrl slug, swaps dashes back to spaces and strips
            // apostrophes.
            qs = pf.FormatUrl(qs).Replace("-", " ").Replace("'", "");
        }

        /// <summary>
        /// 取参数
        /// </summary>
        public void Requests()
        {
            iUid = pf.SafeRequestStringToInt(Request.QueryString["uid"]);
            iSiid = pf.SafeRequestStringToInt(Request.QueryString["id"]);
            // Either value being 0 leads to a 301 to the error page, with the requested URL passed
            // in meg.
            if (iUid == 0 || iSiid == 0)
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }

        /// <summary>
        /// 取得产品类别
        /// </summary>
        public void BindOffersGroup()
        {
            // The DataSet is expected to hold two tables. Table 0 is bound to the offercategory
            // repeater, and the first cell of table 1 becomes ProCounts.
            DataSet sDs = new TT2011.BLL.B_SupplyGroup().GetSupplyGroup(iUid);
            if (sDs.Tables[0] != null && sDs.Tables[0].Rows.Count > 0)
            {
                offercategory.DataSource = sDs.Tables[0];
                offercategory.DataBind();
            }

            if (sDs.Tables[1] != null && sDs.Tables[1].Rows.Count > 0)
            {
                ProCounts = sDs.Tables[1].Rows[0][0].ToString();
            }
            sDs.Dispose();
        }

        /// <summary>
        /// 取得用户信息
        /// </summary>
        public void BindOffersDetail()
        {
            DataSet mDs = new TT2011.BLL.B_SupplyInformation().OffersDetail(iUid, iSiid);
            bool notfind = false;
            // Only the first row of table 0 is read.
            if (mDs.Tables.Count > 0 && mDs.Tables[0].Rows.Count > 0)
            {
                Username = mDs.Tables[0].Rows[0]["cUsername"].ToString();
                Sitopic = mDs.Tables[0].Rows[0]["cSitopic"].ToString();
                Companyname = mDs.Tables[0].Rows[0]["cName"].ToString();
                FullName = mDs.Tables[0].Rows[0]["cFullName"].ToString();
                Abbreviation = mDs.Tables[0].Rows[0]["cAbbreviations"].ToString().ToLower();
                // The invariant long-date pattern is "dddd, dd MMMM yyyy"; splitting on ',' and
                // taking index 1 keeps "dd MMMM yyyy" without the weekday.
                Sibegin = Convert.ToDateTime(mDs.Tables[0].Rows[0]["dSibegin"]).ToString("D", System.Globalization.DateTimeFormatInfo.InvariantInfo).Split(',')[1].Trim();
                Siend = Convert.ToDateTime(mDs.Tables[0].Rows[0]["dSiend"]).ToString("D", System.Globalization.DateTimeFormatInfo.InvariantInfo).Split(',')[1].Trim();
                // Sidetail and Desc are HTML-decoded and output as markup. The contact fields
                // below are decoded and then encoded again, so they show as text whether or not
                // they were stored encoded.
                Sidetail = Server.HtmlDecode(mDs.Tables[0].Rows[0]["cSidetail"].ToString());
                // Keeps only the first of the comma-separated image paths.
                image = mDs.Tables[0].Rows[0]["cSiimageadds"].ToString().Split(',')[0];
                Desc = Server.HtmlDecode(mDs.Tables[0].Rows[0]["cDesc"].ToString());
                LinkMan = Server.HtmlEncode(Server.HtmlDecode(mDs.Tables[0].Rows[0]["cLinkMan"].ToString()));
                Address = Server.HtmlEncode(Server.HtmlDecode(mDs.Tables[0].Rows[0]["cAddress"].ToString()));
                Tel = Server.HtmlEncode(Server.HtmlDecode(mDs.Tables[0].Rows[0]["cTel"].ToString()));
                Fax = Server.HtmlEncode(Server.HtmlDecode(mDs.Tables[0].Rows[0]["cFax"].ToString()));
                MainMarket = mDs.Tables[0].Rows[0]["iMainMarket"].ToString();
                BusinessModel = mDs.Tables[0].Rows[0]["cBusinessModel"].ToString();


                // cMainSell holds ';'-separated product names; each becomes a link to its
                // -products page. Only truly empty pieces are skipped, so a piece of spaces still
                // yields a link.
                if (!string.IsNullOrEmpty(mDs.Tables[0].Rows[0]["cMainSell"].ToString().Trim()))
                {
                    var nStr = mDs.Tables[0].Rows[0]["cMainSell"].ToString().Split(';');
                    if (nStr.Length > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < nStr.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(nStr[i]))
                            {
                                sb.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + HttpUtility.HtmlAttributeEncode(GetFormatURL(nStr[i])) + "-products/\" title=\"" + HttpUtility.HtmlAttributeEncode(nStr[i]) + "\">" + HttpUtility.HtmlEncode(nStr[i]) + "</a>,");
                            }
                        }
                        manufacturer = sb.ToString();
                        if (manufacturer.Length > 0)
                            manufacturer = manufacturer.Substring(0, manufacturer.Length - 1);
                        sb.Clear();
                    }
                }
            }
            else
            {
                notfind = true;
            }
            mDs.Dispose();
            // The redirect waits until the DataSet has been disposed.
            if (notfind)
                pf.go301Url("/error.aspx?meg=" + Request.Url);
        }

        /// <summary>
        /// 返回相关产品
        /// </summary>
        public void BindLucene()
        {
            // Any exception from the search or binding is ignored, so the related-products area is
            // simply left unbound.
            try
            {
                KaShang.Net.DataSources.FacetsResultDataSource results = null;

                qs = Sitopic.Replace("/", " ");
                // An empty topic skips the search entirely, so neither the repeater nor the
                // no-results panel changes.
                if (!String.IsNullOrEmpty(qs))
                {
                    KaShang.Net.Models.FacetsProductSearch searchModel = new KaShang.Net.Models.FacetsProductSearch();

                    searchModel.IndexDir = PublicClass.LucenePath + "\\products";
                    // The query is the FormatUrl slug of the topic with dashes turned back into
                    // spaces.
                    results = searchModel.Search(pf.FormatUrl(qs).Replace("-", " "), "", 3, "iUserID");
                    if (results.DocSet.Length > 0)
                    {
                        System.Web.UI.WebControls.PagedDataSource pds = new System.Web.UI.WebControls.PagedDataSource();
                        pds.DataSource = results;
                        pds.AllowPaging = true;

                        // Binds only the first page of four hits, so at most four related products
                        // show.
                        pds.PageSize = 4;
                        pds.CurrentPageIndex = 0;
                        searchResults.DataSource = pds;
                        searchResults.DataBind();
                    }
                    else
                    {
                        // The no-results panel appears only when a search ran and returned
                        // nothing.
                        lblNoSearchResults.Visible = true;
                    }

                    results = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 格式化产品
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetFormatURL(string str)
        {
            return pf.FormatUrl(str);
        }

        /// <summary>
        /// 产品URL
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iId"></param>
        /// <param name="iUid"></param>
        /// <param name="cProName"></param>
        /// <param name="cProGroup"></param>
        /// <returns></returns>
        public string ReturnTTorWbsProUrl(string CorWebSite, string iId, string iUid, string cProName, string cProGroup)
        {
            // A blank CorWebSite builds a URL on this site from uid, id and the name slug; for
            // example, uid "7", id "15" and slug "cup" give /products/u7p15/cup.html. Otherwise
            // the supplier's host is used with the group slug and id. CorWebSite must not be null.
            if (string.IsNullOrEmpty(CorWebSite.Trim()))
            {
                return AppConfig.HttpWebSite + "/products/u" + iUid + "p" + iId + "/" + GetFormatURL(cProName) + ".html";
            }
            else
            {
                return "http://" + CorWebSite + "/" + GetFormatURL(cProGroup) + "/" + iId + ".html";
            }
        }

        /// <summary>
        /// 返回 一级域名URL
        /// </summary>
        /// <param name="CorWebSite"></param>
        /// <param name="iUid"></param>
        /// <returns></returns>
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

        /// <summary>
        /// 关键词
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getFormatTags(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Semicolons and commas both split. Pieces that are blank after trimming are skipped,
            // and the comma after the last link is removed.
            var nStr = str.Replace(";", ",").Split(',');
            for (int i = 0; i < nStr.Length; i++)
            {
                if (nStr[i].Trim() != "")
                    sb.Append("<a target=\"_blank\" href=\"" + AppConfig.HttpWebSite + "/" + HttpUtility.HtmlAttributeEncode(GetFormatURL(nStr[i])) + "-products/\" title=\"" + HttpUtility.HtmlAttributeEncode(nStr[i]) + "\">" + HttpUtility.HtmlEncode(nStr[i]) + "</a>,");
            }
            if (!string.IsNullOrEmpty(sb.ToString()))
                str = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                str = "";

            sb.Clear();
            return str;
        }

        public string ReturnServer(string str)
        {
            // "0" gives no badge, "1" Silver and "2" Gold; other codes are returned unchanged.
            switch (str)
            {
                case "0":
                    str = "";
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
        /// 拼接字符串
        /// </summary>
        /// <param name="province">省</param>
        /// <param name="city">市</param>
        /// <returns></returns>
        public string ReturnProvince(string province, string city)
        {
            string strVal = string.Empty;
            // A city given without a province matches no branch and returns an empty string.
            if (string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                strVal = string.Empty;
            }
            else if (!string.IsNullOrWhiteSpace(province) && string.IsNullOrWhiteSpace(city))
            {
                strVal = "[" + province + "]";
            }
            else if (!string.IsNullOrWhiteSpace(province) && !string.IsNullOrWhiteSpace(city))
            {
                strVal = "[" + province + "," + city + "]";
            }
            return strVal;
        }


        public string FormatPic(string pic)
        {
            // Keeps the file name after the last '/' without ".jpg", so "a/b/p9.jpg" gives "p9";
            // "" gives "123".
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }

        public string FormatBusiness(string Business)
        {
            string str = string.Empty;
            var bs = Business.Split(';');
            // Turns ';'-separated codes 1 to 9 into comma-joined labels, so "1;5" gives
            // "Manufacturer,Distributor/Wholesaler". Unknown codes and empty pieces add nothing.
            // When the first piece is empty, as in ";1", the result is empty.
            if (bs.Length >= 1 && !string.IsNullOrEmpty(bs[0]))
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(bs[i]))
                    {
                        switch (bs[i])
                        {
                            case "1":
                                str += "Manufacturer,";
                                break;
                            case "2":
                                str += "Trading Company,";
                                break;
                            case "3":
                                str += "Buying Office,";
                                break;
                            case "4":
                                str += "Agent,";
                                break;
                            case "5":
                                str += "Distributor/Wholesaler,";
                                break;
                            case "6":
                                str += "Government ministry/Bureau/Commission,";
                                break;
                            case "7":
                                str += "Association,";
                                break;
                            case "8":
                                str += "Business Service (Transportation, finance, travel, Ads, etc),";
                                break;
                            case "9":
                                str += "Other,";
                                break;

                        }
                    }
                }
            }
            // Removes the trailing comma left by the last label.
            if (!string.IsNullOrEmpty(str))
                str = str.Substring(0, str.Length - 1);

            return str;
        }
        //seo
        private void Seo()
        {
            // The entries are positional for base.SEO under the "leadsdatail" key, with empty
            // strings in the slots this page does not supply. The '|' separators in BusinessModel
            // are turned into ';' so FormatBusiness can split them.
            string[] ss = {Companyname 
                          ,FormatBusiness(BusinessModel.Replace("|",";"))
                          ,MainMarket
                          ,""
                          ,""
                          ,""
                          ,""
                          ,Sitopic
                          ,manufacturer
                          ,""
                          ,FullName
                          ,""
                          ,""
                          ,""};
            base.SEO("leadsdatail", ss);
        }

    }
}
