/*
 * Backs an inquiry page driven by a comma-separated ids query value, where each entry is a
 * one-letter prefix (p, s or c) followed by digits. On first load, Page_Load splits ids and
 * BindData sorts them into product, offer and company lists. BindData then shows only the first
 * non-empty kind, in that order, and builds the company link HTML kept in the company field.
 * Forma, Formasell, FormatPic and GetFormatURL turn row values into page URLs and image names. The
 * static send method repeats the id sorting on a pipe-separated form payload, validates it, and
 * writes one inquiry row per matched product, offer or company in a single transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using TT2011.WebBaseLib;
using TT2011.BLL;
using System.Text.RegularExpressions;
using TT2011.Model;
using System.Data.SqlClient;
using TT2011.Error;
using System.Web.Services;
using System.Diagnostics;

namespace EvmeTro.commfolder
{
      public partial class sendinquiry : System.Web.UI.Page
    {
          /// <summary>
          /// Comma-joined digit lists rebuilt by BindData; each ends with a trailing comma until
          /// the branch that uses it strips the comma.
          /// </summary>
          private string productIds = "";
          private string offerIds = "";
          private string companyIds = "";

      /// <summary>
      /// Raw entries of the ids query value after the trailing comma is dropped, for example "p12",
      /// "s5" or "c3"; set in Page_Load before BindData reads it.
      /// </summary>
      public string[] ids;
        /// <summary>
        /// HTML list of company links, one anchor per company joined by "&lt;br /&gt;", with the
        /// final "&lt;br /&gt;" removed.
        /// </summary>
        public string company = string.Empty;

        /// <summary>
        /// Static, so one formatter instance serves every request and the static methods send and
        /// FormatPic.
        /// </summary>
        private static PubFormatter pf = new PubFormatter();
        protected void Page_Load(object sender, EventArgs e)
        {

            // An empty or missing ids value goes to the else branch, which passes the error page
            // path plus the current URL to go301Url.
            string str = pf.SafeRequestStringToString(Request.QueryString["ids"]);
            if (str != "")
            {
                // IndexOf starting at the last index finds only a comma in the final position, so
                // "p12,s5," becomes "p12,s5". A lone "," gives index 0, fails the > 0 test and is
                // kept.
                if (str.IndexOf(",", str.Length - 1) > 0)
                    str = str.Substring(0, str.Length - 1);

                // Split returns at least one element for any string, so the length check below
                // passes whenever str is non-empty.
                ids = str.Split(','); 
                if (ids.Length > 0)
                {
                    // Binding happens only on the first request; postbacks keep whatever the
                    // controls already hold.
                    if (!IsPostBack)
                        BindData();
                }
                   
            }
            else
            {
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
        }

        #region 数据绑定
        //绑定数据

        public void BindData()
        {
            // Cleared first so each call builds its lists only from the current ids array.
            productIds = "";
            offerIds = "";
            companyIds = "";

            for (int i = 0; i < ids.Length; i++)
            {
                // Skips entries shorter than two characters or whose part after the prefix is not
                // all digits. For example, "p" and "p1a" are dropped and "p12" passes, so only
                // digit strings reach the "in (...)" filters below.
                if (ids[i].Length < 2 || !IsNumericId(ids[i].Substring(1)))
                    continue;

                // Only the first character selects the list, so each entry lands in at most one
                // list. An entry with any other prefix, such as "x5", is ignored.
                if (ids[i].IndexOf("p") == 0)
                    productIds = productIds + ids[i].Substring(1, ids[i].Length - 1) + ",";

                if (ids[i].IndexOf("s") == 0)
                    offerIds = offerIds + ids[i].Substring(1, ids[i].Length - 1) + ",";
                if (ids[i].IndexOf("c") == 0)
                    companyIds = companyIds + ids[i].Substring(1, ids[i].Length - 1) + ",";
            }

            // Both tables start as empty instances so the Dispose calls at the end of the method
            // have an object whatever branch runs.
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();

            #region 产品信息
            // The branches are exclusive with products first. With ids "p3,s4,c9" only the product
            // section is filled, and offers and companies are shown only when no valid product id
            // exists.
            if (productIds.Length > 0)
            {
                // Removes the trailing comma, turning "3,8," into "3,8" for the id filter.
                productIds = productIds.Substring(0, productIds.Length - 1);
                dt1 = new B_Products().Getsdr("id in (" + productIds + ")").Tables[0];


                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    // The containers' inline style is cleared only when rows were found, so an
                    // empty result leaves them as the markup defines them.
                    div_title3.Style.Clear();
                    div_title1.Style.Clear();
                    div_pro.Style.Clear();

                    re_pro.DataSource = dt1;
                    re_pro.DataBind();

                }
                //公司列表
                string[] str = { "iUid", "cName", "iType", "cWebSite" };
                // Reduces the product rows to distinct combinations of the four company columns,
                // so a company owning several listed products yields one link.
                DataTable dt = PubWebControlsFunc.SelectDistinct(dt1, str);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (string.IsNullOrEmpty(dt.Rows[i]["cWebSite"].ToString()))
                            company = company + "<a href=\"" + AppConfig.HttpWebSite + "/companies/u" + dt.Rows[i]["iUid"] + "\">" + dt.Rows[i]["cName"] + "</a><br />";
                        else
                            company = company + "<a href=\"http://" + dt.Rows[i]["cWebSite"] + "\">" + dt.Rows[i]["cName"] + "</a><br />";
                    }

                    dt.Clear();
                    dt.Dispose();
                }
                // Drops the last six characters, which are exactly the "<br />" appended after the
                // final link. Two companies A and B end as "<a…>A</a><br /><a…>B</a>".
                if (company.Length > 0)
                    company = company.Substring(0, company.Length - 6);

                if (dt1 != null)
                {
                    dt1.Clear();
                    dt1.Dispose();
                }
            }
            #endregion
            #region 供求信息
            else if (offerIds.Length > 0)
            {
                offerIds = offerIds.Substring(0, offerIds.Length - 1);
                // Same flow as the product branch, but reads supply rows into dt2 and binds them
                // to re_sell.
                dt2 = new B_SupplyInformation().Getsdr("id in (" + offerIds + ")").Tables[0];


                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    div_title3.Style.Clear();
                    div_title2.Style.Clear();
                    div_sell.Style.Clear();


                    re_sell.DataSource = dt2;
                    re_sell.DataBind();
                }
               
                //公司列表
                string[] str = { "iUid", "cName", "iType", "cWebSite" };
                // Distinct company rows taken from the offer rows, built into links the same way
                // as for products.
                DataTable dt = PubWebControlsFunc.SelectDistinct(dt2, str);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (string.IsNullOrEmpty(dt.Rows[i]["cWebSite"].ToString()))
                            company = company + "<a href=\"" + AppConfig.HttpWebSite + "/companies/u" + dt.Rows[i]["iUid"] + "\">" + dt.Rows[i]["cName"] + "</a><br />";
                        else
                            company = company + "<a href=\"http://" + dt.Rows[i]["cWebSite"] + "\">" + dt.Rows[i]["cName"] + "</a><br />";
                    }

                    dt.Clear();
                    dt.Dispose();
                }
                if (company.Length > 0)
                    company = company.Substring(0, company.Length - 6);

                if (dt2 != null)
                {
                    dt2.Clear();
                    dt2.Dispose();
                }
            }
            #endregion
            #region 公司
            else if (productIds.Length <= 0 && offerIds.Length <= 0 && companyIds.Length > 0)
            {
                div_title3.Style.Clear();
                div_com.Style.Clear();
                // The trimmed list must be stored in the field before GetCompany runs, because
                // GetCompany reads companyIds directly.
                companyIds = companyIds.Substring(0, companyIds.Length - 1);
                GetCompany();
            }
            #endregion
            else
                PubMessageBoxFunc.Alert(this, "Error!");

            dt1.Dispose();
            dt2.Dispose();
        }
        #endregion
        #region 取公司
        /// <summary>
        /// 取公司
        /// </summary>
        /// <returns></returns>
        public string GetCompany()
        {
            // Relies on BindData having set companyIds to a trimmed digit list; calling it first
            // would build the filter "c.iUid in ()".
            DataSet ds = new B_ComFounda().GetDrList2("c.iUid in (" + companyIds + ")");

            if (ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["iType"].ToString() == "1")
                        company = company + "<a href=\"" + AppConfig.HttpWebSite + "/companies/u" + ds.Tables[0].Rows[i]["iUid"].ToString() + "\">" + ds.Tables[0].Rows[i]["cName"].ToString() + "</a><br />";

                    else if (ds.Tables[0].Rows[i]["iType"].ToString() == "2")
                        company = company + "<a href=\"http://" + ds.Tables[0].Rows[i]["cWebSite"].ToString() + "\">" + ds.Tables[0].Rows[i]["cName"].ToString() + "</a><br />";
                }
            }
            // Removes the trailing "<br />" the same way BindData does; the result reaches the
            // page only through the company field.
            if (company.Length > 0)
                company = company.Substring(0, company.Length - 6);

            ds.Dispose();

            // Returns the literal "Error" on every path; BindData ignores the return value.
            return "Error";
        }
        #endregion


        /// <summary>
        /// 解决链接的问题
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <param name="str3"></param>
        /// <param name="str4"></param>
        /// <param name="str5"></param>
        /// <param name="pcname"></param>
        /// <returns></returns>
        public string Forma(string str1, string str2, string str3, string str4, string str5, string pcname)
        {
            // str1 picks the URL form. "1" yields a product URL, and any other value yields a
            // trade-lead URL built from str5 and str4.
            string str = string.Empty;
            if (str1 == "1")
            {
                IDataReader sdr = new B_WBSDomain().GetDrList(1, "iUid=" + str2, "");
                if (sdr.Read())
                    str = "http://" + sdr["cWdDomain"] + "/" + GetFormatURL(pcname) + "/" + str3;
                else
                    str = AppConfig.HttpWebSite + "/products/u" + str2 + "p" + str3 + "/" + pf.FormatUrl(str4) + ".html";
                // The reader is closed only on the str1 == "1" path, the only path that opens one.
                sdr.Close();
                sdr.Dispose();
            }
            else
            {
                // Example: str2 "7", str3 "15" gives
                // {HttpWebSite}/tradeleads/u7p15/{FormatUrl(str5)}-{FormatUrl(str4)}.html.
                str = AppConfig.HttpWebSite + "/tradeleads/u" + str2 + "p" + str3 + "/" + pf.FormatUrl(str5) + "-" + pf.FormatUrl(str4) + ".html";
            }
            return str;
        }
        /// <summary>
        /// Same URLs as Forma but without the domain lookup, so a product always gets the site's
        /// /products/ address.
        /// </summary>
        public string Formasell(string str1, string str2, string str3, string str4, string str5)
        {
            string str = string.Empty;
            if (str1 == "1")
            {
                str = AppConfig.HttpWebSite + "/products/u" + str2 + "p" + str3 + "/" + pf.FormatUrl(str4) + ".html";
            }
            else
            {
                str = AppConfig.HttpWebSite + "/tradeleads/u" + str2 + "p" + str3 + "/" + pf.FormatUrl(str5) + "-" + pf.FormatUrl(str4) + ".html";
            }
            return str;
        }

        /// <summary>
        /// 格式化产品图片
        /// </summary>
        /// <param name="pic"></param>
        /// <returns></returns>
        public static string FormatPic(string pic)
        {
            // Keeps the text after the last '/' and removes ".jpg". For example, "/up/a/x9.jpg"
            // gives "x9", and a value without '/' is kept whole because LastIndexOf returns -1. An
            // empty string returns the fixed value "123", and a null argument throws on Substring.
            return pic == "" ? "123" : pic.Substring(pic.LastIndexOf('/') + 1).Replace(".jpg", "");
        }

        /// <summary>
        /// 格式化URL
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetFormatURL(string str)
        {
            // Null or empty input returns an empty string instead of calling FormatUrl.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }


        #region 发送
        /// <summary>
        /// Static page method taking one pipe-separated payload: subject, message, email, name,
        /// company, country, phone or fax, URL, and the id list. Every return is a user-facing
        /// message string.
        /// </summary>
        [WebMethod]
        public static string send(string str)
        {
            string msg = "";
            List<string> lstSql = new List<string>(); //sql
            List<SqlParameter[]> lstPms = new List<SqlParameter[]>();//参数
            M_Inquiry M_model = new M_Inquiry();  //询价模型
            DataSet ds = new DataSet();


            #region 传值验证

            string[] StrArr = str.Split('|');
            // Fewer than nine fields or an empty id list skips everything and returns the
            // wrong-address message. The checks below return the first failure in order.
            if (StrArr.Length > 8 && StrArr[8].Length > 0)
            {
                if (!PubCheckFunc.CheckDataByMaxMin(StrArr[0].Trim(), 5, 255))
                {
                    return "Your message's subject must be 5-255 characters in length!";
                }

                if (PubCheckFunc.IsChinese(StrArr[0].Trim()))
                {
                    return "Your message's subject must be in English letters or Numbers!";
                }

                if (!PubCheckFunc.CheckDataByMaxMin(StrArr[1].Trim(), 20, 3000))
                {
                    return "Your message must be 20-3000 characters in length!";
                }
                if (PubCheckFunc.IsChinese(StrArr[1].Trim()))
                {
                    return "Your message must be in English letters or Numbers!";
                }

                if (!PubCheckFunc.CheckDataByMaxMin(StrArr[2].Trim(), 5, 50))
                {
                    return "Your Email must be 5-50 characters in length!";
                }

                if (!PubCheckFunc.CheckDataByMaxMin(StrArr[3].Trim(), 2, 100))
                {
                    return "Your name must be 2-100 characters in length!";
                }

                if (PubCheckFunc.IsChinese(StrArr[3].Trim()))
                {
                    return "Your name must be in English letters or Numbers!";
                }

                // A company value that fails the 1–100 check is not rejected; only one that passes
                // it is then screened by IsChinese.
                if (PubCheckFunc.CheckDataByMaxMin(StrArr[4].Trim(), 1, 100))
                {
                    if (PubCheckFunc.IsChinese(StrArr[4].Trim()))
                    {
                        return "Your company name must be in English letters or Numbers!";
                    }
                }

                // Compared untrimmed, so only a truly empty country field is refused.
                if (StrArr[5] == "")
                {
                    return "Please select country or region!";
                }

                // Removes every matched script element from the message. The 20–3000 check above
                // was applied to the text before this removal. Get_Info's regex has no IgnoreCase
                // option, but its paired character classes cover both cases.
                if (Regex.IsMatch(StrArr[1].Trim(), "<([sS]{1})([cC]{1})([rR]{1})([iI]{1})([pP]{1})([tT]{1})([^>]*)>([^<^>]*)</([sS]{1})([cC]{1})([rR]{1})([iI]{1})([pP]{1})([tT]{1})>", RegexOptions.IgnoreCase))
                {
                    string[] r = Get_Info(StrArr[1].Trim(), @"<([sS]{1})([cC]{1})([rR]{1})([iI]{1})([pP]{1})([tT]{1})([^>]*)>([^<^>]*)</([sS]{1})([cC]{1})([rR]{1})([iI]{1})([pP]{1})([tT]{1})>");
                    for (int ls = 0; ls < r.Length; ls++)
                    {
                        StrArr[1] = StrArr[1].Trim().Replace(r[ls], "");
                    }
                }

                #region 分类
                string productIds = "";
                string offerIds = "";
                string companyIds = "";
                // Same trailing-comma trim and prefix sorting as Page_Load and BindData, held in
                // locals because this method is static. Unlike BindData, all three kinds are
                // processed.
                if (StrArr[8].IndexOf(",", StrArr[8].Length - 1) > 0)
                    StrArr[8] = StrArr[8].Substring(0, StrArr[8].Length - 1);
                string[] ids = StrArr[8].Split(',');

                for (int l = 0; l < ids.Length; l++)
                {
                    if (ids[l].Length < 2 || !IsNumericId(ids[l].Substring(1)))
                        continue;

                    if (ids[l].IndexOf("p") == 0)
                        productIds = productIds + ids[l].Substring(1, ids[l].Length - 1) + ",";

                    if (ids[l].IndexOf("s") == 0)
                        offerIds = offerIds + ids[l].Substring(1, ids[l].Length - 1) + ",";

                    if (ids[l].IndexOf("c") == 0)
                        companyIds = companyIds + ids[l].Substring(1, ids[l].Length - 1) + ",";
                } 
                #endregion
                #endregion

                #region 给产品
                // One inquiry row per product row found. M_model is a single instance whose
                // properties are overwritten for each row before Add is called.
                if (productIds.Length > 0)
                {
                    productIds = productIds.Substring(0, productIds.Length - 1);
                    string dmain = string.Empty;
                    string sto = string.Empty;
                    string cto=string.Empty;

                    int num = 0;
                    ds = new B_Products().GetDrWBS("iPid in (" + productIds + ")");
                    if (ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            string p = "";
                            dmain = ds.Tables[0].Rows[i]["cWdDomain"].ToString();
                            sto = ds.Tables[0].Rows[i]["cEmail"].ToString();
                            cto = ds.Tables[0].Rows[i]["cCopyToEmail"].ToString();
                            // The inquiry's owner is the product owner's iUid from the joined row.
                            M_model.iUid = Convert.ToInt32(ds.Tables[0].Rows[i]["iUid"]);

                            #region 图片

                            if (string.IsNullOrEmpty(dmain))
                                p = p + "<li><a href=\"" + AppConfig.HttpWebSite + "/products/u" + ds.Tables[0].Rows[i]["iUid"].ToString() + "p" + ds.Tables[0].Rows[i]["iPid"].ToString() + "/" + pf.FormatUrl(ds.Tables[0].Rows[i]["cProductName"].ToString()) + ".html\" target=\"_blank\"><img src=\"" + AppConfig.ImageWebSite + "/images/products/EA" + FormatPic(ds.Tables[0].Rows[i]["cPhotoUrls"].ToString()) + "u" + ds.Tables[0].Rows[i]["cUsername"].ToString() + "/" + pf.FormatUrl(object.Equals(ds.Tables[0].Rows[i]["cProductName"], null) ? "" : ds.Tables[0].Rows[i]["cProductName"].ToString()) + ".jpg\" /><br/>" + ds.Tables[0].Rows[i]["cProductName"].ToString() + "</a></li>\r\n";
                            else
                                p = p + "<li><a href=\"http://" + dmain + "/" + ds.Tables[0].Rows[i]["cFormatedUrl"].ToString() + "/" + ds.Tables[0].Rows[i]["iPid"].ToString() + ".html\" target=\"_blank\"><img src=\"" + AppConfig.ImageWebSite + "/images/products/EA" + FormatPic(ds.Tables[0].Rows[i]["cPhotoUrls"].ToString()) + "u" + ds.Tables[0].Rows[i]["cUsername"].ToString() + "/" + pf.FormatUrl(object.Equals(ds.Tables[0].Rows[i]["cProductName"], null) ? "" : ds.Tables[0].Rows[i]["cProductName"].ToString()) + ".jpg\" /><br/>" + ds.Tables[0].Rows[i]["cProductName"].ToString() + "</a></li>\r\n";
                            #endregion

                            p = "<p><strong>Product Inquiry</strong> </p><div class=\"pro\">\r\n<ul>\r\n" + p + "</ul>\r\n</div>";

                            M_model.iPid = Convert.ToInt32(ds.Tables[0].Rows[i]["iPid"]);
                            M_model.cTopical = PubWebDP.FilterData(StrArr[0].Trim());
                            // The "<hr/>" marker separates the visitor's text from the generated
                            // card; send_inquiry later splits stored content at this marker.
                            M_model.cIcontent = PubWebDP.FilterData(StrArr[1].Trim()) + "<hr/>" + p;
                            // Empty optional fields are stored as a single space, as are the
                            // phone, fax and URL fields below.
                            M_model.cVistcompany = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[4].Trim())) ? " " : PubWebDP.FilterData(StrArr[4].Trim());
                            M_model.cIcontacts = PubWebDP.FilterData(StrArr[3].Trim());
                            M_model.cIemail = PubWebDP.FilterData(StrArr[2].Trim());

                            // The one contact number goes to cItel when IsPhoneNumber accepts it,
                            // and otherwise to cIfax, with the other field set to a space.
                            if (PubCheckFunc.IsPhoneNumber(StrArr[6].Trim()))
                            {
                                M_model.cItel = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[6].Trim()))? " " : PubWebDP.FilterData(StrArr[6].Trim());
                                M_model.cIfax = " ";
                            }
                            else
                            {
                                M_model.cItel = " ";
                                M_model.cIfax = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[6].Trim()))? " " : PubWebDP.FilterData(StrArr[6].Trim());
                            }
                            M_model.cVisturl = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[7].Trim()))? " " : PubWebDP.FilterData(StrArr[7].Trim());
                            M_model.cVistcountry = PubWebDP.FilterData(StrArr[5].Trim());
                            M_model.dSendtime = System.DateTime.Now;
                            // Source code for product inquiries; offers use 4 and companies 5.
                            M_model.iIfrom = 2;

                            // Message text without an <a …>…</a> element stores state 2, and text
                            // with one stores state 4. The test runs on the unfiltered message
                            // after script removal.
                            if (!Regex.IsMatch(StrArr[1].Trim(), "<([Aa]{1})([^>]*)>([^<^>]*)</([Aa]{1})>", RegexOptions.IgnoreCase))
                                M_model.iIestate = 2;
                            else
                                M_model.iIestate = 4;

                            // Add receives the list of parameter arrays by ref, and the SQL it
                            // returns is queued. Nothing is executed until the transaction at the
                            // end.
                            lstSql.Add(new B_Inquiry().Add(M_model, ref lstPms));
                            num++;
                        }
                    }

                    ds.Dispose();
                }
                #endregion
                #region 给供求

                // Runs independently of the product block, so a payload with both p and s ids
                // yields rows for both.
                if (offerIds.Length > 0)
                {
                    offerIds = offerIds.Substring(0, offerIds.Length - 1);
                    string dmain = "";
                    string sto = "";
                    string cto=string.Empty;

                    int num = 0;
                    ds = new B_SupplyInformation().GetDrWBS("iSiid in (" + offerIds + ")");
                    if (ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            string s = "";
                            dmain = ds.Tables[0].Rows[i]["cWdDomain"].ToString();
                            if(string.IsNullOrEmpty(ds.Tables[0].Rows[i]["cMainEmail"].ToString()))
                                sto = ds.Tables[0].Rows[i]["cEmail"].ToString();
                            else
                                sto = ds.Tables[0].Rows[i]["cMainEmail"].ToString();

                            cto = ds.Tables[0].Rows[i]["cCopyToEmail"].ToString();
                            M_model.iUid = Convert.ToInt32(ds.Tables[0].Rows[i]["iUid"]);

                            #region 图片
                            // Offer cards always link to the site's /tradeleads/u{iUid}p{iSiid}/
                            // page, named from cFullName and cSitopic, with no per-domain branch.
                            s = s + "<li><a href=\"" + AppConfig.HttpWebSite + "/tradeleads/u" + ds.Tables[0].Rows[i]["iUid"].ToString() + "p" + ds.Tables[0].Rows[i]["iSiid"].ToString() + "/" + pf.FormatUrl(ds.Tables[0].Rows[i]["cFullName"].ToString()) + "-" + pf.FormatUrl(ds.Tables[0].Rows[i]["cSitopic"].ToString()) + ".html\" target=\"_blank\"><img src=\"" + AppConfig.ImageWebSite + "/images/tradeleads/EA" + FormatPic(ds.Tables[0].Rows[i]["cSiimageadds"].ToString()) + "u" + ds.Tables[0].Rows[i]["cUsername"] + "/" + pf.FormatUrl(ds.Tables[0].Rows[i]["cSitopic"].ToString()) + ".jpg \"><br/>" + ds.Tables[0].Rows[i]["cSitopic"].ToString() + "</a></li>\r\n";
                            #endregion

                            s = "<p><strong>Sell Inquiry</strong> </p><div class=\"pro\">\r\n<ul>\r\n" + s + "</ul>\r\n</div>";

                            // The offer's iSiid is stored in the same iPid column used for product
                            // ids.
                            M_model.iPid = Convert.ToInt32(ds.Tables[0].Rows[i]["iSiid"]);
                            M_model.cTopical = PubWebDP.FilterData(StrArr[0].Trim());
                            M_model.cIcontent = PubWebDP.FilterData(StrArr[1].Trim()) + "<hr/>" + s;

                            M_model.cVistcompany = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[4].Trim())) ? " " : PubWebDP.FilterData(StrArr[4].Trim());
                            M_model.cIcontacts = PubWebDP.FilterData(StrArr[3].Trim());
                            M_model.cIemail = PubWebDP.FilterData(StrArr[2].Trim());

                            if (PubCheckFunc.IsPhoneNumber(StrArr[6].Trim()))
                            {
                                M_model.cItel = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[6].Trim())) ? " " : PubWebDP.FilterData(StrArr[6].Trim());
                                M_model.cIfax = " ";
                            }
                            else
                            {
                                M_model.cItel = " ";
                                M_model.cIfax = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[6].Trim())) ? " " : PubWebDP.FilterData(StrArr[6].Trim());
                            }
                            M_model.cVisturl = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[7].Trim())) ? " " : PubWebDP.FilterData(StrArr[7].Trim());
                            M_model.cVistcountry = PubWebDP.FilterData(StrArr[5].Trim());
                            M_model.dSendtime = System.DateTime.Now;
                            M_model.iIfrom = 4;

                            if (!Regex.IsMatch(StrArr[1].Trim(), "<([Aa]{1})([^>]*)>([^<^>]*)</([Aa]{1})>", RegexOptions.IgnoreCase))
                                M_model.iIestate = 2;
                            else
                                M_model.iIestate = 4;

                            lstSql.Add(new B_Inquiry().Add(M_model, ref lstPms));
                            num++;

                        }
                    }

                    ds.Dispose();
                }
                #endregion

                #region 给公司

                if (companyIds.Length > 0)
                {
                    companyIds = companyIds.Substring(0, companyIds.Length - 1);
                    string dmain = "";
                    string sto = "";
                    string cto = string.Empty;

                    int num = 0;
                    // Company ids are user ids here, so each row gets iPid 0 below and a card
                    // built from the logo image and company name.
                    ds = new B_Users().GetDrWBS("iUid in (" + companyIds + ")");

                    if (ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            dmain = ds.Tables[0].Rows[i]["cWdDomain"].ToString();
                            if (string.IsNullOrEmpty(ds.Tables[0].Rows[i]["cMainEmail"].ToString()))
                                sto = ds.Tables[0].Rows[i]["cEmail"].ToString();
                            else
                                sto = ds.Tables[0].Rows[i]["cMainEmail"].ToString();
                            cto = ds.Tables[0].Rows[i]["cCopyToEmail"].ToString();

                            string c = "";
                            if (string.IsNullOrEmpty(dmain))
                            {
                                c = c + "<dd><div class=\"pro\"><p><a href=\"" + AppConfig.HttpWebSite + "/companies/u" + ds.Tables[0].Rows[i]["iUid"].ToString() + "\" target=\"_blank\" rel=nofollow><img src=\"" + AppConfig.ImageWebSite + "/images/Elogo/" + ds.Tables[0].Rows[i]["cUsername"].ToString() + "/" + pf.FormatUrl(ds.Tables[0].Rows[i]["cName"].ToString()) + ".jpg\" border=0 ></p></div></dd>";
                                c = c + "<dt><a href=\"" + AppConfig.HttpWebSite + "/companies/u" + ds.Tables[0].Rows[i]["iUid"].ToString() + "\" target=\"_blank\" rel=nofollow>" + ds.Tables[0].Rows[i]["cName"].ToString() + "</a></dt>";
                            }
                            else if (!string.IsNullOrEmpty(dmain))
                            {
                                c = c + "<dd><div class=\"pro\"><p><a href=\"http://"+ ds.Tables[0].Rows[i]["cWdDomain"].ToString() + "\" target=\"_blank\" rel=nofollow><img src=\"" + AppConfig.ImageWebSite + "/images/Elogo/" + ds.Tables[0].Rows[i]["cUsername"].ToString() + "/" + pf.FormatUrl(ds.Tables[0].Rows[i]["cName"].ToString()) + ".jpg\" border=0 ></p></div></dd>";
                                c = c + "<dt><a href=\"http://"+ ds.Tables[0].Rows[i]["cWdDomain"].ToString() + "\" target=\"_blank\" rel=nofollow>" + ds.Tables[0].Rows[i]["cName"].ToString() + "</a></dt>";
                            }

                            c = "<dl>" + c + "</dl>";

                            M_model.iUid = Convert.ToInt32(ds.Tables[0].Rows[i]["iUid"]);
                            M_model.iPid = 0;
                            M_model.cTopical = PubWebDP.FilterData(StrArr[0].Trim());
                            M_model.cIcontent = PubWebDP.FilterData(StrArr[1].Trim()) + "<hr/>" + c;
                            M_model.cVistcompany = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[4].Trim())) ? " " : PubWebDP.FilterData(StrArr[4].Trim());
                            M_model.cIcontacts = PubWebDP.FilterData(StrArr[3].Trim());
                            M_model.cIemail = PubWebDP.FilterData(StrArr[2].Trim());

                            if (PubCheckFunc.IsPhoneNumber(StrArr[6].Trim()))
                            {
                                M_model.cItel = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[6].Trim())) ? " " : PubWebDP.FilterData(StrArr[6].Trim());
                                M_model.cIfax = " ";
                            }
                            else
                            {
                                M_model.cItel = " ";
                                // Unlike the other two sections, a filtered empty value is stored
                                // as is here rather than as a space.
                                M_model.cIfax = PubWebDP.FilterData(StrArr[6].Trim());
                            }
                            M_model.cVisturl = string.IsNullOrEmpty(PubWebDP.FilterData(StrArr[7].Trim())) ? " " : PubWebDP.FilterData(StrArr[7].Trim());
                            M_model.cVistcountry = PubWebDP.FilterData(StrArr[5].Trim());

                            M_model.dSendtime = System.DateTime.Now;
                            M_model.iIfrom = 5;

                            if (!Regex.IsMatch(StrArr[1].Trim(), "<([Aa]{1})([^>]*)>([^<^>]*)</([Aa]{1})>", RegexOptions.IgnoreCase))
                                M_model.iIestate = 2;
                            else
                                M_model.iIestate = 4;

                            lstSql.Add(new B_Inquiry().Add(M_model, ref lstPms));
                            num++;
                        }
                    }
                    ds.Dispose();
                }
                #endregion


                // An empty queue means no valid id matched any row, which returns the same
                // wrong-address message as a malformed payload.
                if (lstSql.Count > 0)
                {
                    DbHelperServer dbhs = new DbHelperServer();
                    try
                    {
                        // All queued inserts from the three sections run in one
                        // ExecuteSqlTransaction call; a false result and an exception both give
                        // "Send Fail!".
                        if (dbhs.ExecuteSqlTransaction(lstSql, lstPms, "Inquiry", DbHelperServer.eConfig.evmetro))
                        {
                            msg = "Send Success!";
                        }
                        else
                            msg = "Send Fail!";
                    }
                    catch (Exception e)
                    {
                        // Exceptions are logged through OutError and turned into the failure
                        // message, so the caller gets a string on every path.
                        OutError.WriteErrorLog(e, "错误：", "", AppConfig.ErrorTypeDate);
                        msg = "Send Fail!";
                    }
                }
                else
                    msg = "Your page address is wrong!";
            }
            else
            { msg = "Your page address is wrong!"; }
            // ds starts as an empty DataSet, so this Dispose has an object even on the early
            // wrong-address path.
            ds.Dispose();

            return msg;
        }
        #endregion

        /// <summary>
        /// 发送用户的询价
        /// </summary>
        /// <param name="content">要发送的内容模板</param>
        /// <param name="em">邮件地址的</param>
        /// <param name="sub">邮件的标题</param>
        /// <param name="full">英文名</param>
        /// <param name="con">邮件中的内容替换</param>
        /// <param name="type">供求类型0是其他，1是产品，2是供求信息</param>
        public static void send_inquiry(string content,List<string> em,List<string> sub ,List<string> full, List<string> con,int type) 
        {
            // type 0 sends nothing. The lists are read in parallel by index, so sub, full and con
            // need at least em.Count entries.
            if (type == 0)
                return;
            if (em.Count > 0) 
            {
                PubEMail pubEMail = TT2011.WebBaseLib.PubEMail.CreateInstance();
                // The untouched template is kept so each recipient starts from fresh placeholders
                // instead of the previous recipient's text.
                string template = content;
                for (int i = 0; i < em.Count; i++)
                {
                    content = template;
                    // Types 1 and 2 need "<hr/>" in con[i]; without it ai is -1 and Substring(0,
                    // -1) throws. The +5 skips the five characters of "<hr/>".
                    int ai = con[i].IndexOf("<hr/>");
                    content = content.Replace("{$fullname$}", full[i]);
                    content = content.Replace("{$subject$}", sub[i]);
                    if (type == 1)
                    {
                        content = content.Replace("{$content$}", con[i].Substring(0, ai));
                        content = content.Replace("{$products$}", con[i].Substring(ai + 5));
                        content = content.Replace("{$sellleads$}", "");
                    }
                    else if (type == 2)
                    {
                        content = content.Replace("{$content$}", con[i].Substring(0, ai));
                        content = content.Replace("{$products$}", "");
                        content = content.Replace("{$sellleads$}", con[i].Substring(ai + 5));
                    }
                    else
                    {
                        // Any type other than 1 or 2 places the whole content into {$content$} and
                        // blanks both list placeholders.
                        content = content.Replace("{$content$}", con[i]);
                        content = content.Replace("{$products$}", "");
                        content = content.Replace("{$sellleads$}", "");
                    }
                    Stopwatch s = Stopwatch.StartNew();

                    pubEMail.Body = content;
                    pubEMail.Subject = "The user enquiries notice";
                    // em[i] may hold several addresses separated by '|', all sent in one GroupSend
                    // call. The mail subject is fixed, and sub[i] only fills the template.
                    pubEMail.GroupSend(em[i].Split('|'));
                    // Logs how many milliseconds passed since the stopwatch started, covering the
                    // body assignment and GroupSend.
                    OutError.WriteErrorLog(new Exception(), "邮件执行时间：", s.ElapsedMilliseconds.ToString(), "123");
                }

            }
        }


        /// <summary>
        /// Collects the text of every match. With no match it returns a one-element array holding
        /// an empty string rather than an empty array.
        /// </summary>
        private static string[] Get_Info(string PageContent, string RegStr)
        {
            ArrayList List = new ArrayList();
            Regex r = new Regex(RegStr);
            foreach (Match m in r.Matches(PageContent))
            {
                List.Add(m.ToString());
            }
            string[] strList = new string[List.Count];
            List.CopyTo(strList);
            if (List.Count == 0)
            {
                strList = new string[] { "" };
            }
            return strList;
        }

        /// <summary>
        /// True only for one or more ASCII digits, so "12" passes while "", "1a" and "-3" fail.
        /// </summary>
        private static bool IsNumericId(string id)
        {
            return Regex.IsMatch(id, "^[0-9]+$");
        }

    }

}
