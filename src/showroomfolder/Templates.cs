/*
 * Fills the {#name#} placeholder tokens of showroom HTML page templates with one member company's
 * data, product lists, navigation and SEO text, and returns the finished page string. Each public
 * *Replace method loads the company record into the shared Mvu field. It then passes the HTML
 * through PublicSeo, PublicTop and GoogleAD, then its own page-specific blocks, and finally
 * product_Group, ContactUs and Spotlight_Products, each step taking the string returned by the one
 * before. PublicTop also sets the UserType and UserName fields that GoogleAD and several list
 * builders read later, so it runs after Mvu is loaded and before those steps. The string arrays
 * near the end turn integer codes stored in company and product records into display labels.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls; 
using System.Data.SqlClient;  
using System.Collections.Generic;
using TT2011.Model;
using TT2011.BLL;
using TT2011.WebBaseLib;

namespace EvmeTro.showroomfolder
{
    /// <summary>
    /// Instance fields such as Mvu, mp, UserName and UserType are overwritten during each public
    /// call, so an instance holds the state of the page it is building. The helpers read that state
    /// instead of taking it as arguments.
    /// </summary>
    public class Templates
    {
        TT2011.BLL.PageSeo pseo = new TT2011.BLL.PageSeo();
        /// <summary>
        /// Site roots are read once when the instance is created and joined into the absolute links
        /// and image paths below; ImageWebSite prefixes logo, product, plant and certificate
        /// images.
        /// </summary>
        private string HttpWebSite = AppConfig.HttpWebSite;
        private string EvmeTroStylePath = PublicClass.EvmeTroStylePath;
        private string ImageWebSite = AppConfig.ImageWebSite;

        /// <summary>
        /// 公用SEO
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>

        private static string PublicSeo(string html, string[] str, int uid, int page, string pagecode)
        {
            //获取 SEO信息
            DataTable tab = getSeoInfo(pagecode.Substring(0, pagecode.IndexOf('.')), uid, 3);
            // The page name passed down is pagecode up to its first dot, so "products.htm" looks
            // up "products"; a pagecode without a dot makes IndexOf return -1 and Substring throw.
            // Only the first returned row is used, and when nothing comes back the five SEO tokens
            // are blanked so no raw markers are left in the page.
            if (tab != null && tab.Rows.Count > 0)
            {
                //TDK
                html = html.Replace("{#page_title#}", tab.Rows[0]["cTitleFieldId"].ToString());
                // The title, keywords and description tokens come from the cTitleFieldId,
                // cKeywordId and cOdesc columns of that first row, copied as text with no
                // encoding.
                html = html.Replace("{#SeoKeywords#}", tab.Rows[0]["cKeywordId"].ToString());
                html = html.Replace("{#SeoDesc#}", tab.Rows[0]["cOdesc"].ToString());
                //前后
                html = html.Replace("{#SeoBodyHead#}", tab.Rows[0]["cOpageTop"].ToString());
                // The body-head and body-bottom columns are inserted as stored, so any markup they
                // hold lands directly at the top and bottom of the page.
                html = html.Replace("{#SeoBodyBoot#}", tab.Rows[0]["cOpageBot"].ToString());
            }
            else
            {
                //TDK
                html = html.Replace("{#page_title#}", "");
                // Blanking the tokens means a page with no SEO row still renders empty title, meta
                // and body slots, not the literal {#...#} text.
                html = html.Replace("{#SeoKeywords#}", "");
                html = html.Replace("{#SeoDesc#}", "");
                //前后
                html = html.Replace("{#SeoBodyHead#}", "");
                html = html.Replace("{#SeoBodyBoot#}", "");
            }
            // The table is disposed only after all its values have been copied into the string;
            // the null check covers a lookup that returned no table at all.
            if (tab != null) tab.Dispose();
            return html;
        }
        /// <summary>
        /// 获取 SEO信息
        /// </summary>
        /// <param name="pagename"></param>
        /// <param name="userid"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private static DataTable getSeoInfo(string pagename, int userid, int page)
        {
            // The same page value is passed twice to SystemBoothSEO; PublicSeo always supplies 3,
            // so every lookup from this class uses 3 for both arguments.
            TT2011.BLL.B_TemplateOptimize t = new TT2011.BLL.B_TemplateOptimize();
            return t.SystemBoothSEO(pagename, userid, page, page);
        }
        /// <summary>
        /// Builds the shared page header: login state from the "ticket" cookie, site and style
        /// URLs, the basket count, the membership class, years of membership and the logo. It also
        /// assigns UserType and UserName, which GoogleAD, AboutusReplace and the product list
        /// builders read. It reads Mvu, so callers load Mvu first and call this before those steps.
        /// </summary>
        private string PublicTop(string html, int uid)
        {

            //获取 公用标签
            string htm = string.Empty;
            htm = html;
            string request_Cookie_UI = PubCookieFunc.GetCookie("ticket");
            string[] uInfo = null;
            //个人资料验证情况
            bool signedIn = false;
            string cinfo = string.Empty;
            if (!string.IsNullOrEmpty(request_Cookie_UI))
            {
                // The ticket cookie goes through two decryption calls in turn. The resulting text
                // is split on '|' and counts as a signed-in user only when it yields exactly eight
                // fields; any other count, or an empty cookie, leads to the guest header.
                cinfo = PubEncryptionFunc.PublicDecrypts(request_Cookie_UI);
                string dinfo = PubEncryptionFunc.PublicDecrypt(cinfo);
                uInfo = dinfo.Split('|');
                if (uInfo.Length == 8) signedIn = true;
            }
            if (signedIn)
            {
                // A signed-in visitor's second ticket field is shown in bold as the name, followed
                // by Home, MyAccount and Sign Out links built from the login site root.
                cinfo = "&nbsp;&nbsp;<b>" + uInfo[1] + " </b> | <a href=\"/\">Home</a> | <a href=\"" + PublicClass.EvmeTroLogin + "\"> MyAccount</a> | <a href=\"" + PublicClass.EvmeTroLogin + "logout.aspx\">Sign Out</a>";
                htm = htm.Replace("{#user_login_state#}", cinfo);
            }
            else
            {
                // Guests get a Sign In link to the login root and a Join Free link that calls the
                // page's Register() script function.
                cinfo = "<a href=\"/\">EvmeTro.com Home</a> | <a href=\"" + PublicClass.EvmeTroLogin + "\">Sign In</a> | <a  href=\"javascript:Register();\"><font color=\"RED\">Join Free</font></a> | ";
                htm = htm.Replace("{#user_login_state#}", cinfo);
            }
            htm = htm.Replace("{#website#}", HttpWebSite);
            htm = htm.Replace("{#websearchsite#}", AppConfig.HttpSearchSite);
            // The style path fills both {#wbesite_css#} and {#style_address#}, so templates may
            // use either token.
            htm = htm.Replace("{#wbesite_css#}", EvmeTroStylePath);
            htm = htm.Replace("{#Address_templates#}", PublicClass.httpHallTemplateUrl);
            htm = htm.Replace("{#style_address#}", EvmeTroStylePath);
            //显示购物车商品数量
            string strCookiesString = string.Empty;
            string spSendString = string.Empty;
            int productCount = 0;
            string cookieValue;
            // The basket cookie holds product ids separated by '|' in URL-encoded form, so it is
            // decoded before counting.
            cookieValue = System.Web.HttpContext.Current.Server.UrlDecode(PubCookieFunc.GetCookie("Basket_ProductIds"));
            // 取出缓存的cookiesvalue
            if (!string.IsNullOrEmpty(cookieValue))
            {
                strCookiesString = cookieValue;
                // The cookie value ends with a separator, so the last character is dropped before
                // splitting: "12|34|56|" becomes "12|34|56". A single-character value becomes
                // empty and counts as zero.
                strCookiesString = strCookiesString.Remove(strCookiesString.Length - 1);
                spSendString = "";
            }
            int str_arry_supply = 0;
            // Splitting "12|34|56" gives three parts. spSendString was set to empty above, so the
            // second count adds zero.
            if (strCookiesString != "")
                str_arry_supply = strCookiesString.Split('|').Length;
            else
                str_arry_supply = 0;

            int str_arry_buy = 0;
            if (spSendString != "")
                str_arry_buy = spSendString.Split('|').Length;
            else
                str_arry_buy = 0;

            // The total equals the supply count from the cookie; with "12|34|56" the header shows
            // "(3)".
            productCount = str_arry_supply + str_arry_buy;

            // A zero count replaces the token with nothing, so no empty brackets appear.
            if (productCount > 0)
                htm = htm.Replace("{#basket_count#}", "(" + productCount + ")");

            else
                htm = htm.Replace("{#basket_count#}", "");

            // UserType is stored for GoogleAD, which shows ads only when it is 0. The field starts
            // at -1, so GoogleAD called before this line shows none.
            UserType = Mvu.iElevel;
            // Level 0 maps to "Free-Member", 2 to "Gold-Supplier", and any other level, including
            // 1 and negatives, to "Silver-Member". The result goes into the template as a class
            // name.
            string class_usertype = Mvu.iElevel == 0 ? "Free-Member" : Mvu.iElevel == 2 ? "Gold-Supplier" : "Silver-Member";
            htm = htm.Replace("{#usertype_class#}", class_usertype);

            // Years are calendar-year differences, and the registration year itself is reported as
            // 1. A member who joined this year shows 1, one who joined last year also shows 1, and
            // one who joined three calendar years ago shows 3.
            int curYear = Mvu.dEmbegin.Year;
            if (curYear == DateTime.Now.Year)
            {
                curYear = 1;
            }
            else
            {
                curYear = DateTime.Now.Year - curYear;
            }
            htm = htm.Replace("{#reg_year#}", curYear.ToString());
            htm = htm.Replace("{#user_numbers#}", uid.ToString());
            // The company name is run through the URL formatter, and any non-breaking spaces left
            // in it become '-', giving a slug for links.
            htm = htm.Replace("{#company_name_url#}", Pfor.FormatUrl(Mvu.cName).Replace("\u00A0", "-"));

            //LOGO
            string imagetag = string.Empty;
            // UserName keeps the member's username for later steps that build image paths, such as
            // AboutusReplace, Other_Related_Products and the product list pages.
            UserName = Mvu.cUsername;
            // cLogoUrl only decides whether a logo is shown. The image path itself is built from
            // the username and the formatted company name and always ends in ".jpg". Without a
            // logo, the token becomes an empty string.
            if (!string.IsNullOrWhiteSpace(Mvu.cLogoUrl))
            {
                imagetag = "<div class=\"logo\" id=\"showerroom_top_logo_imagebox\"><img src=\"" + ImageWebSite + "/images/Ylogo/" + Mvu.cUsername + "/" + Pfor.FormatUrl(Mvu.cName) + ".jpg\"  /></div>";
            }

            htm = htm.Replace("{#company_logo#}", imagetag);
            // The plain company name goes into the page as stored; the slug form was produced
            // separately above for URLs.
            htm = htm.Replace("{#company_name#}", Mvu.cName);

            return htm;
        }
        /// <summary>
        /// google广告代码
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string GoogleAD(string html)
        {
            // Only members whose UserType is 0 get the two ad blocks, a 728x90 horizontal one and
            // a 160x600 vertical one; all other members have both tokens removed. The horizontal
            // token is spelled with a space, "{#google_advert_ horizontal#}", and templates must
            // match that spelling exactly.
            string htm = string.Empty;
            htm = html;
            if (UserType == 0)//免费会员开放
            {
                string horizontal = "<div class='googlead'><script type=\"text/javascript\">google_ad_client = \"ca-pub-0000000000000000\";google_ad_slot = \"0000000000\";google_ad_width = 728;google_ad_height = 90;</script>";
                horizontal += "<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js\"></script></div>";
                string upright = "<div class='googlead'><script type=\"text/javascript\">google_ad_client = \"ca-pub-0000000000000000\";google_ad_slot = \"0000000001\";google_ad_width = 160;google_ad_height = 600;</script>";
                upright += "<script type=\"text/javascript\" src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js\"></script></div>";
                htm = htm.Replace("{#google_advert_upright#}", upright);
                htm = htm.Replace("{#google_advert_ horizontal#}", horizontal);
            }
            else
            {
                htm = htm.Replace("{#google_advert_upright#}", "");
                htm = htm.Replace("{#google_advert_ horizontal#}", "");
            }
            return htm;
        }

        private string Spotlight_Products(string html)
        {
            string htm = string.Empty;
            // The hot keyword list comes from a cached public label named "showroomhotkeywords".
            // Line breaks are removed and commas become semicolons, so either separator splits the
            // list.
            B_PublicLabel pl = new B_PublicLabel();
            M_PublicLabel mpl = pl.GetModelCache("showroomhotkeywords");
            if (!string.IsNullOrEmpty(mpl.cKeyWordss))
            {
                string temp = mpl.cKeyWordss.Replace("\r\n", "").Replace(",", ";");
                string[] keywords;
                keywords = temp.Split(';');
                // Links are produced only when the split gives more than one part and the first
                // part is not empty. "pumps,valves" yields two list items, while a single keyword
                // with no separator yields none. Entries that are blank after trimming are
                // skipped.
                if (keywords.Length > 1 && !string.IsNullOrEmpty(keywords[0]))
                    for (int i = 0; i < keywords.Length; i++)
                    {
                        if (keywords[i].Trim() != "")
                            htm += "<li><a title=\"" + keywords[i].Trim() + "\" href=\"" + HttpWebSite + "/" + Pfor.FormatUrl(keywords[i].Trim()) + "-products/\">" + keywords[i].Trim() + "</a></li>\r\n";
                    }
            }
            // The token is replaced even when no items were built, so the spotlight slot ends up
            // empty instead of showing the marker.
            htm = html.Replace("{#slotlight_products#}", htm);
            return htm;
        }

        /// <summary>
        /// 产品目录
        /// </summary>
        /// <param name="html"></param>
        private string product_Group(string html, int uid, int pkid, ref string keyword)
        {
            //产品目录
            string htm = string.Empty;
            // Builds the product category menu, two levels deep, from the company's cached
            // categories. The length of cCategoryRelation tells the levels apart: 9 characters is
            // a top category, and 18 characters is a subcategory whose first 9 characters equal
            // its parent's relation. It also rewrites the ref keyword from a URL slug to a
            // category name, and adds a Certificates link when the company has certificate
            // pictures.
            string tagsone = string.Empty;
            string tagstwo = string.Empty;
            tagsone = TemplateBlocks.GetTempletelateBody("productclass_list", html);
            // tagsone is the block body used for each top category. tagstwo is the same body with
            // the top-category <dt> line removed, and it is used for each subcategory row.
            tagstwo = tagsone.Replace("<dt id=\"productclass_main\">{#productclass_main#}</dt>", "");
            List<M_ProductCategorys> lmclays = new List<M_ProductCategorys>();
            List<M_ProductCategorys> lclays = new B_ProductCategorys().GetModelCache(uid.ToString());
            // An error rewrite happens only when there are no categories and pkid is 0; every call
            // in this class passes pkid 1.
            if (lclays.Count <= 0 && pkid == 0) ErrorRedirect.Rewrite("product_Group_error");
            // lmclays is a second list with the same entries. The inner loop walks it to find the
            // children of the category the outer loop is on.
            lmclays.AddRange(lclays);
            DataTable tab = new DataTable();
            string tags = string.Empty;
            string tags1 = string.Empty;
            string tags2 = string.Empty;
            int j = 0;
            for (; j < lclays.Count; j++)
            {
                // If the incoming keyword equals the formatted cFormatedUrl of any category, it is
                // replaced by that category's display name. The check runs on every category, so a
                // later match overwrites an earlier one.
                if (keyword == Pfor.FormatUrl(lclays[j].cFormatedUrl)) keyword = lclays[j].cCategoryName;
                if (lclays[j].cCategoryRelation.Length == 9)
                {
                    // Top-category links follow "/product_group/u{uid}p{iCID}/{slug}.html"; uid 12
                    // and category 5 give "/product_group/u12p5/" followed by the formatted URL
                    // name.
                    tags = tagsone.Replace("{#productclass_main#}", "<a href=\"" + HttpWebSite + "/product_group/u" + uid.ToString() + "p" + lclays[j].iCID + "/" + Pfor.FormatUrl(lclays[j].cFormatedUrl) + ".html\">" + lclays[j].cCategoryName + "</a>");
                    tags1 = "";
                    for (int i = 0; i < lmclays.Count; i++)
                    {
                        if (lmclays[i].cCategoryRelation.Length == 18)
                        {
                            // A subcategory belongs under the current top category when its
                            // 18-character relation starts with the parent's 9 characters;
                            // ABCDEFGHI followed by JKLMNOPQR sits under ABCDEFGHI.
                            if (lmclays[i].cCategoryRelation.Substring(0, 9) == lclays[j].cCategoryRelation)
                            {
                                tab = null;
                                tab = Bp.GetDsListCache(0, "iCID=" + lmclays[i].iCID, "", uid.ToString());
                                // A subcategory link is added only if a product lookup filtered on
                                // its iCID returns at least one row, so empty subcategories are
                                // hidden.
                                if (tab.Rows.Count > 0)
                                {
                                    // Subcategory links use the same URL pattern as top
                                    // categories, with the subcategory's own iCID and slug.
                                    tags1 += tagstwo.Replace("{#productclass_pre#}", "<a href=\"" + HttpWebSite + "/product_group/u" + uid.ToString() + "p" + lmclays[i].iCID + "/" + Pfor.FormatUrl(lmclays[i].cFormatedUrl) + ".html\">" + lmclays[i].cCategoryName + "</a>");
                                }
                            }
                        }
                    }
                    // A top category with no visible subcategories is kept only if it has products
                    // of its own. A top category with visible subcategories is shown even without
                    // direct products.
                    if (!(tags1.Trim().Length > 0))//目录下没有三级目录的显示产品数量 
                    {
                        tab = null;
                        tab = Bp.GetDsListCache(0, "iCID=" + lclays[j].iCID, "", uid.ToString());
                        if (!(tab.Rows.Count > 0))//没有产品不显示分类
                        {
                            tags = "";
                        }
                    }
                    // The subcategory <dd> placeholder line is swapped for the joined subcategory
                    // rows, and the finished top-category block is appended to the menu.
                    tags2 += tags.Replace("<dd id=\"productclass_pre\">{#productclass_pre#}</dd>", tags1);
                }
            }
            // Only the last table the loop assigned is disposed here; when no lookup ran, this is
            // the empty table created before the loop.
            tab.Dispose();
            // With no categories, the block is replaced by an empty string so the menu area
            // disappears.
            if (lclays.Count > 0)
            {
                htm = TemplateBlocks.GetTempletelateTemp("productclass_list", tags2, html);
            }
            else
            {
                htm = TemplateBlocks.GetTempletelateTemp("productclass_list", "", html);
            }

            lclays.Clear();
            lmclays.Clear();

            // Honor certificate records are read from a cache keyed by the uid string.
            List<M_HonorCer> lch = new B_HonorCer().GetModelCache(uid.ToString());
            if (lch != null && lch.Count > 0)
            {
                // Only the first record is checked, and the Certificates link appears when its
                // cCerPictures value is not blank.
                if (!string.IsNullOrWhiteSpace(lch[0].cCerPictures))
                {
                    htm = htm.Replace("{#Certificates#}", "<div class=\"cattit\"><a href=\"" + HttpWebSite + "/companies/u" + uid + "/certificates.html\">Certificates</a></div>");
                }
                else
                {
                    htm = htm.Replace("{#Certificates#}", "");
                }
            }
            else
            {
                htm = htm.Replace("{#Certificates#}", "");
            }


            return htm;
        }
        /// <summary>
        /// Contact Us card
        /// </summary>
        private string ContactUs(int iuid, string html, string str_MainProducts, string pagecode, string pckey, string KeyWord, int categoryid)
        {
            //联系卡片
            string htm = string.Empty;
            // Builds the contact card from the "replace_block_null" block, then fills contact
            // tokens elsewhere in the page. pagecode decides how the main-sell SEO line is built:
            // keyword links for products.htm, product_detail.htm and product_view.htm, or a
            // sentence listing the company's main sell items for any other page.
            string card = string.Empty;
            card = TemplateBlocks.GetTempletelateBody("replace_block_null", html);
            card = card.Replace("{#country_abb#}", Mvu.cAbbreviations);
            card = card.Replace("{#style_address#}", EvmeTroStylePath);
            // City and province rows are written only when the country abbreviation is "CN" and
            // the value is non-empty; for any other country, both tokens are cleared.
            if (Mvu.cAbbreviations == "CN")
            {
                if (Mvu.cCity != "")
                    card = card.Replace("{#city#}", "<p id=\"TT_City\"><strong>City :</strong>" + Mvu.cCity + "&nbsp;</p>");
                else
                    card = card.Replace("{#city#}", "");
                if (Mvu.cProvince != "")
                    card = card.Replace("{#province#}", "<p id=\"TT_Province_State\"><strong>Province/State :</strong>" + Mvu.cProvince + "&nbsp;</p>");
                else
                    card = card.Replace("{#province#}", "");
            }
            else
            {
                card = card.Replace("{#city#}", "");
                card = card.Replace("{#province#}", "");
            }
            string strMainSeo = string.Empty;
            string kws = "";
            string pckeyUrl = "";
            string[] strKeyTemp = null;

            bool isTag = false;
            //产品详情
            if (pagecode == "products.htm" && !String.IsNullOrEmpty(pckey))
            {
                isTag = true;
                // pckeyUrl is taken from the raw keyword before HTML encoding, so the link path
                // and the visible text are prepared separately. The five links alternate between
                // -products and -manufacturers URLs for the same keyword.
                pckeyUrl = FormatUrls(Pfor.FormatUrl(pckey));
                // The visible keyword is HTML-encoded, so characters such as '<' or '&' in a
                // search key display as text inside the links.
                pckey = HttpUtility.HtmlEncode(pckey);
                strMainSeo = "<b><a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>China " + pckey + "</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-manufacturers/'>" + pckey + " Manufacturers</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>" + pckey + " Suppliers</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>" + pckey + " Products</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-manufacturers/'>India " + pckey + "</a></b>";
            }
            else if (pagecode == "product_detail.htm")//同时有service标签的问题
            {
                isTag = true;
                // KeyWord is the product's keyword list, with commas turned into semicolons before
                // splitting. With "pump;valve" the first entry "pump" is used, and "pump;" also
                // qualifies because it splits into two parts. A single keyword such as "pump"
                // splits into one part and falls back to the category name.
                strKeyTemp = KeyWord.Replace(",", ";").Split(';');
                if (!String.IsNullOrEmpty(KeyWord) && strKeyTemp.Length > 1)//是否有seo设置
                {
                    pckeyUrl = FormatUrls(Pfor.FormatUrl(strKeyTemp[0]));
                    pckey = strKeyTemp[0];
                }
                else///把分类产品塞进去
                {
                    // The category fallback applies only when the lookup returns exactly one row.
                    // Otherwise pckey keeps the value passed in and pckeyUrl stays empty, so the
                    // links start directly with "-products/".
                    DataTable dt = new B_ProductCategorys().GetDsListCache(0, " icid=" + categoryid, "", iuid.ToString());
                    if (dt != null && dt.Rows.Count == 1)
                    {
                        pckeyUrl = dt.Rows[0]["cCategoryName"].ToString();
                        pckey = pckeyUrl;
                        pckeyUrl = FormatUrls(Pfor.FormatUrl(pckeyUrl));
                        dt.Dispose();
                    }
                }
                // Encoding happens after whichever source was chosen, so both the keyword and the
                // category-name cases display escaped text.
                pckey = HttpUtility.HtmlEncode(pckey);
                strMainSeo = "<b><a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>China " + pckey + "</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-manufacturers/'>" + pckey + " Manufacturers</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>" + pckey + " Suppliers</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>" + pckey + " Products</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-manufacturers/'>India " + pckey + "</a></b>";
            }
            else if (pagecode == "product_view.htm")
            {
                isTag = true;
                strKeyTemp = KeyWord.Replace(",", ";").Split(';');
                if (!String.IsNullOrEmpty(KeyWord) && strKeyTemp.Length > 1)//是否有seo设置
                {
                    // The view page uses the second keyword instead of the first, so "pump;valve"
                    // gives "valve". When the second entry is empty, as with "pump;", the category
                    // name is looked up instead.
                    pckey = strKeyTemp[1];
                    if (String.IsNullOrEmpty(pckey))
                    {
                        DataTable dt = new B_ProductCategorys().GetDsListCache(0, " icid=" + categoryid, "", iuid.ToString());
                        if (dt != null && dt.Rows.Count == 1)
                        {
                            pckeyUrl = dt.Rows[0]["cCategoryName"].ToString();
                            pckey = pckeyUrl;
                            pckeyUrl = FormatUrls(Pfor.FormatUrl(pckeyUrl));
                            dt.Dispose();
                        }

                    }
                    else
                        pckeyUrl = FormatUrls(Pfor.FormatUrl(strKeyTemp[1]));
                }
                else///把分类产品塞进去
                {
                    DataTable dt = new B_ProductCategorys().GetDsListCache(0, " icid=" + categoryid, "", iuid.ToString());
                    if (dt != null && dt.Rows.Count == 1)
                    {
                        pckeyUrl = dt.Rows[0]["cCategoryName"].ToString();
                        pckey = pckeyUrl;
                        pckeyUrl = FormatUrls(Pfor.FormatUrl(pckeyUrl));
                        dt.Dispose();
                    }
                }
                // The view branch ends with the same five-link block as the detail branch, built
                // from whichever pckey and pckeyUrl were settled above.
                pckey = HttpUtility.HtmlEncode(pckey);
                strMainSeo = "<b><a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>China " + pckey + "</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-manufacturers/'>" + pckey + " Manufacturers</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>" + pckey + " Suppliers</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-products/'>" + pckey + " Products</a><br>";
                strMainSeo += "<a href='" + HttpWebSite + "/" + pckeyUrl + "-manufacturers/'>India " + pckey + "</a></b>";
            }
            else
            {
                string[] str;
                // The main sell list is split on both commas and semicolons. isTag is false in
                // this branch, so every non-blank entry becomes a link followed by ", ".
                str = Mvu.cMainSell.Replace(",", ";").Split(';');
                for (int i = 0; i < str.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(str[i].Trim()))
                    {
                        if (!String.IsNullOrEmpty(str[i].Trim()))
                        {
                            // kws collects the untrimmed entries at split positions 0 to 2, so
                            // empty entries still use up those positions; "A,,,B" contributes only
                            // "A,".
                            if (i < 3) kws += str[i] + ",";
                            if (!isTag)
                            {
                                strMainSeo += "<a title =\"" + str[i].Trim() + "\" href=\"" + HttpWebSite + "/" + Pfor.FormatUrl(str[i].Trim()) + "-products/\">" + str[i].Trim() + "</a>, ";
                            }
                        }
                    }
                }
                // Trimming removes the space after the last ", ", leaving a trailing comma for the
                // next step to drop.
                strMainSeo = strMainSeo.Trim();
                if (strMainSeo.Length > 0)
                {
                    // The final comma is dropped and the list is wrapped in a sentence; with no
                    // entries, the line stays empty.
                    strMainSeo = strMainSeo.Substring(0, strMainSeo.Length - 1);
                    strMainSeo = "We are a professional <b>" + strMainSeo + "</b> manufacturer and exporter in China.";
                }
            }

            if (strMainSeo != "") card = card.Replace("{#main_sell_seo#}", strMainSeo); else card = card.Replace("{#main_sell_seo#}", "");


            // The trailing comma is removed from kws. On the three keyword branches kws stays
            // empty, so {#MainProducts#} then depends on str_MainProducts.
            if (kws.Length > 0) kws = kws.Substring(0, kws.Length - 1);
            // The finished card is put back into the page, and the tokens below are replaced
            // across the whole page, not only inside the card.
            htm = TemplateBlocks.GetTempletelateTemp("replace_block_null", card, html);
            if (!(htm.IndexOf("{#cLinkMan#}") == -1)) htm = htm.Replace("{#cLinkMan#}", Mvu.cLinkMan);
            // The email form token gets an encrypted "uid|cFullName" string. The IndexOf checks
            // skip the work when the token is absent.
            if (!(htm.IndexOf("{#mvucemail#}") == -1)) htm = htm.Replace("{#mvucemail#}", PubEncryptionFunc.PublicEncrypts(iuid + "|" + Mvu.cFullName));
            if (!(htm.IndexOf("{#Loadimgcode#}") == -1)) htm = htm.Replace("{#Loadimgcode#}", "/sendnew/code.jpg?r=" + Math.Round(1.0).ToString());
            htm = htm.Replace("{#telephone#}", Mvu.cTel);
            htm = htm.Replace("{#CompanyName#}", Mvu.cName);
            // A main products string from the caller takes priority. ProductReplace passes the
            // first two listed product names; other callers pass "", so the first three main sell
            // entries are used.
            if (string.IsNullOrEmpty(str_MainProducts))
                htm = htm.Replace("{#MainProducts#}", kws);
            else
                htm = htm.Replace("{#MainProducts#}", str_MainProducts);
            htm = htm.Replace("{#country#}", Mvu.cFullName);
            return htm;
        }

        /// <summary>
        ///同类产品公司
        /// </summary>
        /// <param name="html">html</param>
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页数据量</param>
        /// <param name="key">关键词</param> 
        /// <returns></returns>
        private string RelatedItems(string html, int page, int pagesize, string key)
        {
            // FormatUrls turns single quote, exclamation, semicolon and bracket characters into
            // '-' before the key is used to query related terms.
            key = FormatUrls(key);
            //搜索相关词
            string htm = string.Empty;
            string xmlurl = string.Empty;
            string newitems = string.Empty;
            string relatedkeyworditems = string.Empty;
            xmlurl = PublicClass.Relevance + "/default.aspx?";
            if (string.IsNullOrWhiteSpace(key.Trim()))
            {
                xmlurl += "key=" + key;
            }
            if (page > 0)
            {
                xmlurl += "&page=" + page;
            }
            if (pagesize > 0)
            {
                xmlurl += "&pagesize=" + pagesize;
            }

            string[] strkeys;
            int i;
            // With no key, the company's main sell text is used instead: "Pumps;Valves" becomes
            // "Pumps Valves ", each part followed by a space. Only ';' triggers the split, and
            // text that begins with ';' is taken whole.
            if (string.IsNullOrWhiteSpace(key))
            {
                if (Mvu.cMainSell.Length > 0)
                {
                    if (Mvu.cMainSell.IndexOf(";") > 0)
                    {
                        strkeys = Mvu.cMainSell.Split(';');
                        for (i = 0; i < strkeys.Length; i++)
                        {
                            key = key + strkeys[i] + " ";
                        }
                    }
                    else
                    {
                        key = Mvu.cMainSell;
                    }
                }
            }

            // Related terms come from the relevance site's default.aspx, read as gb2312 with
            // count=16. The key is slug-formatted, then '-' and '~' are turned back into spaces.
            // The response is treated as a comma-separated list.
            htm = PubFileFunc.GetFileContent(PublicClass.Relevance + "/default.aspx?key=" + Pfor.FormatUrl(key).Replace("-", " ").Replace("~", " ") + "&count=16&xml=false", "gb2312");
            relatedkeyworditems = TemplateBlocks.GetTempletelateBody("RelatedItems", html);
            string[] arr_htm = htm.Split(',');
            for (i = 0; i < arr_htm.Length; i++)
            {

                // Each term becomes a -products link. An empty response still splits into one
                // empty element, giving one item with empty text.
                newitems += "<li><a href=\"" + HttpWebSite + "/" + Pfor.FormatUrl(arr_htm[i]) + "-products/\" title=\"" + arr_htm[i] + "\">" + arr_htm[i] + "</a></li>\r\n";

            }


            // The items fill the body of the "RelatedItems" block, which is then put back into the
            // page; the whole page is returned.
            relatedkeyworditems = relatedkeyworditems.Replace("{#relatedkeyworditems#}", newitems);
            relatedkeyworditems = TemplateBlocks.GetTempletelateTemp("RelatedItems", relatedkeyworditems, html);


            return relatedkeyworditems;
        }

        /// <summary>
        /// 相关产品
        /// </summary>
        /// <param name="html"></param>
        /// <param name="uid"></param> 
        /// <param name="categoryid"></param>
        /// <param name="pid"></param> 
        /// <param name="istate"></param>
        /// <returns></returns>
        private string Other_Related_Products(string html, int uid, int categoryid, int pid, int istate)
        {
            //相关产品
            string htm = string.Empty;
            // Renders up to 10 other products from the same category into the
            // "other_related_products" block, leaving out the product currently shown. When istate
            // is not 1, or nothing is found, the block is emptied.
            string proddetail = string.Empty;
            string products = string.Empty;
            htm = TemplateBlocks.GetTempletelateBody("other_related_products", html);
            // The lookup filters on both uid and category id, and the first argument caps the rows
            // at 10.
            DataTable dt = Bp.GetDsListCache(10, "iUid=" + uid + " and iCID=" + categoryid, "", uid.ToString());
            if (istate == 1 && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Ids are compared as strings, so the current product is skipped by exact text
                    // match of iPid.
                    if (dt.Rows[i]["iPid"].ToString() != pid.ToString())
                    {
                        proddetail = htm;
                        proddetail = proddetail.Replace("{#user_numbers#}", uid.ToString());
                        proddetail = proddetail.Replace("{#ProductID#}", dt.Rows[i]["iPid"].ToString());
                        proddetail = proddetail.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString())));
                        proddetail = proddetail.Replace("{#ProductName#}", FormatUrls(dt.Rows[i]["cProductName"].ToString()));
                        proddetail = proddetail.Replace("{#imagesite#}", ImageWebSite);


                        string url = "";
                        // Only the first photo path before any ';' is used. A path such as
                        // "/a/b/123.jpg" splits into four parts, and the fourth part up to its
                        // dot, "123", becomes the picture token. Other part counts give "1". A
                        // fourth part without a dot leaves the token in place.
                        if (!string.IsNullOrWhiteSpace(dt.Rows[i]["cPhotoUrls"].ToString()))
                        {
                            if (dt.Rows[i]["cPhotoUrls"].ToString().IndexOf(";") > 0)
                            {
                                url = dt.Rows[i]["cPhotoUrls"].ToString().Substring(0, dt.Rows[i]["cPhotoUrls"].ToString().IndexOf(";"));
                            }
                            else
                            {
                                url = dt.Rows[i]["cPhotoUrls"].ToString();
                            }
                            string[] imgName = url.Split('/');
                            if (imgName.Length == 4)
                            {
                                if (imgName[3].IndexOf(".") > 0)
                                    proddetail = proddetail.Replace("{#ProductPic#}", imgName[3].Substring(0, imgName[3].IndexOf(".")));
                            }
                            else
                                proddetail = proddetail.Replace("{#ProductPic#}", "1");
                        }
                        else
                        {
                            proddetail = proddetail.Replace("{#ProductPic#}", "1");
                        }
                        // UserName comes from PublicTop, so this block must be built after the
                        // header.
                        proddetail = proddetail.Replace("{#username#}", UserName);
                        proddetail = proddetail.Replace("{#ProductName_Model#}", dt.Rows[i]["cProductPattern"].ToString());
                        products += proddetail;

                    }
                }
                htm = TemplateBlocks.GetTempletelateTemp("other_related_products", products, html);
            }
            else
            {
                htm = TemplateBlocks.GetTempletelateTemp("other_related_products", "", html);
            }
            // The table is disposed after the block is written, on both the filled and the empty
            // path.
            dt.Dispose();
            return htm;
        }
        /// <summary>
        /// 公司简介
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string ComFounda(string html, int uid)
        {
            //公司简介
            string htm = string.Empty;
            // Fills the company profile block from Mvu: business types, main sell links, staff
            // count, markets, factory details, certifications and OEM services. It then sets the
            // plant image and {#MainProducts#} in the page.
            string com_fou = string.Empty;
            htm = html;
            com_fou = TemplateBlocks.GetTempletelateBody("company_profile", htm);
            com_fou = com_fou.Replace("{#company_name#}", Mvu.cName);
            // cBusinessModel is a comma list of indexes into BusinessType. Empty, non-numeric and
            // too-large entries are skipped, so "1,2" gives "Manufacturer,Trading Company," with
            // the trailing comma kept.
            string[] tempStri = Mvu.cBusinessModel.Split(',');
            string stri = string.Empty;
            for (int i = 0; i < tempStri.Length; i++)
            {
                if (tempStri[i].Length > 0)
                {
                    if (Validator.IsInt(tempStri[i]))
                    {
                        // The upper-bound check keeps codes inside the array; a code equal to the
                        // array length or above is silently dropped.
                        if (Convert.ToInt32(tempStri[i]) < BusinessType.Length)
                            stri += BusinessType[Convert.ToInt32(tempStri[i])] + ",";
                    }
                }
            }
            if (stri != "") com_fou = com_fou.Replace("{#business_type#}", "<th scope=\"row\">Business Type:</th><td scope=\"row\"><b>" + stri + "</b></td>"); else com_fou = com_fou.Replace("{#business_type#}", "");
            string[] str_main;
            str_main = Mvu.cMainSell.Replace(",", ";").Split(';');
            string s1 = string.Empty;
            string str_main_products = "";
            for (int i = 0; i < str_main.Length; i++)
            {
                if (!string.IsNullOrEmpty(str_main[i].Trim()))
                {
                    s1 += " <a title =\"" + str_main[i].Trim() + "\" href=\"" + HttpWebSite + "/" + Pfor.FormatUrl(str_main[i].Trim()) + "-products/\">" + str_main[i].Trim() + "</a>, ";
                    // Up to three main sell entries feed {#MainProducts#}. The check is on split
                    // position, so blank entries among the first three reduce the count.
                    if (i < 3) str_main_products = str_main_products + str_main[i] + ",";
                }
            }
            s1 = s1.Trim();
            if (s1.Length > 0) s1 = s1.Substring(0, s1.Length - 1);
            if (s1 != "") com_fou = com_fou.Replace("{#main_sell#}", "<th>Product/Service:</th><td><b>" + s1 + "</b></td>"); else com_fou = com_fou.Replace("{#main_sell#}", "");
            if (str_main_products.Length > 0) str_main_products = str_main_products.Substring(0, str_main_products.Length - 1);
            // The staff count must be between 1 and the array length minus one; 0 means not set
            // and drops the row.
            if (Mvu.iStaffCount < NumberOfEmployees.Length && Mvu.iStaffCount > 0) com_fou = com_fou.Replace("{#employees_number#}", "<th>Number of Employees:</th><td><b>" + NumberOfEmployees[Mvu.iStaffCount] + "</b></td>"); else com_fou = com_fou.Replace("{#employees_number#}", "");
            // Main markets use the same comma-index format, but MainMarkets starts with a real
            // label at index 0, so "0" shows North America.
            str_main = Mvu.iMainMarket.Split(',');
            s1 = "";
            for (int i = 0; i < str_main.Length; i++)
            {
                if (str_main[i].Length > 0)
                {
                    if (Validator.IsInt(str_main[i]))
                    {
                        // Only the upper bound is checked for markets, since 0 is a valid code
                        // here.
                        if (Convert.ToInt32(str_main[i]) < MainMarkets.Length)
                            s1 += MainMarkets[Convert.ToInt32(str_main[i])] + ",";
                    }
                }
            }
            // With no markets, an empty header and data cell pair is written instead of nothing,
            // unlike most other rows in this block.
            if (s1 != "") com_fou = com_fou.Replace("{#main_markets#}", "<th width=\"42%\">Main Markets:</th><td><b>" + s1 + "</b></td>"); else com_fou = com_fou.Replace("{#main_markets#}", "<th width=\"42%\"></th><td> </td>");
            //工厂信息
            M_ComFactory mvf = new B_ComFactory().GetModelCache(Mvu.iCfid, uid.ToString());
            // Each factory field is an index checked to be above 0 and below its array length. An
            // out-of-range value drops the row, or for area writes empty cells.
            if (Mvu.cFactories_Area < FactoryInformation.Length && Mvu.cFactories_Area > 0) com_fou = com_fou.Replace("{#factory_area#}", "<th width=\"42%\">Area:</th><td><b>" + FactoryInformation[Mvu.cFactories_Area] + "</b></td>"); else com_fou = com_fou.Replace("{#factory_area#}", "<th width=\"42%\"></th><td> </td>");
            if (Mvu.cFactories_Address != "") com_fou = com_fou.Replace("{#factory_address#}", "<th>Address:</th><td><b>" + Mvu.cFactories_Address + "</b></td>"); else com_fou = com_fou.Replace("{#factory_address#}", "");
            if (Mvu.cFactories_QA_QC < Qc.Length && Mvu.cFactories_QA_QC > 0) com_fou = com_fou.Replace("{#factory_qa_qc#}", "<th>QA/QC:</th><td><b>" + Qc[Mvu.cFactories_QA_QC] + "</b></td>"); else com_fou = com_fou.Replace("{#factory_qa_qc#}", "");
            if (Mvu.cFactories_production < productions.Length && Mvu.cFactories_production > 0) com_fou = com_fou.Replace("{#factory_production#}", "<th>production:</th><td><b>" + productions[Mvu.cFactories_production] + "</b></td>"); else com_fou = com_fou.Replace("{#factory_production#}", "");
            if (Mvu.cFactories_RD < NumberStaff.Length && Mvu.cFactories_RD > 0) com_fou = com_fou.Replace("{#factory_number_rd_staff#}", "<th>Number of R&amp;D Staff:</th><td><b>" + NumberStaff[Mvu.cFactories_RD] + "</b></td>"); else com_fou = com_fou.Replace("{#factory_number_rd_staff#}", "");
            // Qualitys holds the same labels as NumberStaff, so quality codes display as
            // people-count ranges.
            if (Mvu.cFactories_Quality < Qualitys.Length && Mvu.cFactories_Quality > 0) com_fou = com_fou.Replace("{#factory_quality#}", "<th>Quality:</th><td><b>" + Qualitys[Mvu.cFactories_Quality] + "</b></td>"); else com_fou = com_fou.Replace("{#factory_quality#}", "");
            str_main = null;
            s1 = "";
            // Certification and OEM codes are comma lists as well, and their labels are joined
            // with four spaces.
            str_main = Mvu.cFactories_Certification.Split(',');
            for (int i = 0; i < str_main.Length; i++)
            {
                if (str_main[i].Length > 0)
                {
                    if (Validator.IsInt(str_main[i]))
                    {
                        if (Convert.ToInt32(str_main[i]) < Certifications.Length)
                            s1 += Certifications[Convert.ToInt32(str_main[i])] + "    ";
                    }
                }
            }
            if (s1 != "") com_fou = com_fou.Replace("{#factory_certification#}", "<th>Certification:</th><td><b>" + s1 + "</b></td>"); else com_fou = com_fou.Replace("{#factory_certification#}", "");
            str_main = null;
            s1 = "";
            str_main = Mvu.cFactories_OEM.Split(',');
            for (int i = 0; i < str_main.Length; i++)
            {
                if (str_main[i].Length > 0)
                {
                    if (Validator.IsInt(str_main[i]))
                    {
                        if (Convert.ToInt32(str_main[i]) < OEMs.Length)
                            s1 += OEMs[Convert.ToInt32(str_main[i])] + "    ";
                    }
                }
            }
            if (s1 != "") com_fou = com_fou.Replace("{#factory_oem#}", "<th>OEM:</th><td><b>" + s1 + "</b></td>"); else com_fou = com_fou.Replace("{#factory_oem#}", "");
            // The filled profile is put back into the page before the plant and main products
            // tokens, which sit outside the block, are replaced.
            htm = TemplateBlocks.GetTempletelateTemp("company_profile", com_fou, htm);
            //工厂图片
            if (str_main.Length > 1 && str_main[1] != "")
            {
                // At this point str_main holds the split OEM codes, so the plant image folder is
                // their second entry: an OEM value of "1,2" gives "/images/Cplant/2/1.jpg", and
                // fewer entries use folder 1.
                htm = htm.Replace("{#ProductPlant#}", ImageWebSite + "/images/Cplant/" + str_main[1] + "/1.jpg");
            }
            else
                htm = htm.Replace("{#ProductPlant#}", ImageWebSite + "/images/Cplant/1/1.jpg");
            htm = htm.Replace("{#MainProducts#}", str_main_products);
            return htm;
        }
        /// <summary>
        /// 滚动产品列表
        /// </summary>
        /// <param name="html">模板</param>
        /// <param name="uid">uID</param> 
        /// <param name="istate">展示标志</param>
        /// <returns></returns>
        public string RollingProductsList(string html, int uid, int istate)
        {
            //滚动产品列表
            string htm = string.Empty;
            // Fills the "scroll_products" block with up to 10 recommended products
            // (iIsrecommend=1). When istate is not 1 or none are found, the block's display token
            // is set to hide it.
            string products = string.Empty;
            string proddetail = string.Empty;
            string product = string.Empty;
            string[] url = new string[] { "", "", "", "" };
            htm = html;
            DataTable dt = Bp.GetDsListCache(10, "iIsrecommend=1", "", uid.ToString());
            proddetail = TemplateBlocks.GetTempletelateBody("scroll_products", htm);
            if (istate == 1 && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    product = proddetail;
                    product = product.Replace("{#user_numbers#}", uid.ToString());
                    product = product.Replace("{#ProductID#}", dt.Rows[i]["iPid"].ToString());
                    // Both the URL slug and the visible name pass through FormatUrls, so the
                    // displayed name also has its punctuation turned into '-'.
                    product = product.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString())));
                    product = product.Replace("{#ProductName#}", FormatUrls(dt.Rows[i]["cProductName"].ToString()));
                    product = product.Replace("{#imagesite#}", ImageWebSite);
                    if (dt.Rows[i]["cPhotoUrls"].ToString().Length > 0)
                    {
                        // Here the whole cPhotoUrls value is split on '/', without first cutting
                        // at ';'. Only an exact four-part split supplies the picture name.
                        url = dt.Rows[i]["cPhotoUrls"].ToString().Split('/');
                        if (url.Length == 4)
                        {
                            if (url[3].IndexOf(".") > 0)
                                product = product.Replace("{#ProductPic#}", url[3].Substring(0, url[3].IndexOf(".")));
                        }
                        else
                            product = product.Replace("{#ProductPic#}", "1");
                    }
                    else
                    {
                        product = product.Replace("{#ProductPic#}", "1");
                    }
                    // The username token comes from the second part of the photo path. url is not
                    // reset between rows, so a row without photos reuses the previous row's split
                    // and username part.
                    if (url.Length == 4 && url[1] != "")
                        product = product.Replace("{#username#}", url[1]);
                    else
                        product = product.Replace("{#username#}", "1");

                    product = product.Replace("{#ProductName_Model#}", dt.Rows[i]["cProductPattern"].ToString());
                    products = products + product;

                }
            }
            else
            {
                // Hiding uses an inline display:none style on the block's container token; other
                // tokens in the block are still processed below.
                htm = htm.Replace("{#scroll_products_display#}", "style=\"display:none;\"");

            }
            dt.Dispose();
            // The block is replaced in both cases, with empty content when hidden, so its item
            // template never reaches the output.
            htm = TemplateBlocks.GetTempletelateTemp("scroll_products", products, htm);
            return htm;
        }

        /// <summary>
        /// 导航
        /// </summary>
        /// <param name="html">模版</param>
        /// <param name="iIndustry">行业ID</param>
        /// <param name="categoryid">产品分类ID</param> 
        /// <returns></returns>
        public string Navigations(string html, int uid, int iIndustry, int categoryid)
        {
            //导航
            string htm = string.Empty;
            // Builds the breadcrumb: Home, products, the industry chain for iIndustry and, when a
            // category is given, the company's Product Group with the category path.
            string superior = string.Empty;
            string strCatalog = string.Empty;
            htm = html;
            B_DirectoryIndustry bdi = new B_DirectoryIndustry();
            M_DirectoryIndustry mdi = bdi.GetModelCache(iIndustry);
            superior = mdi.cSuperior;
            DataTable dttemp = new DataTable();
            DataTable dt = new DataTable();
            if (!string.IsNullOrWhiteSpace(superior))
            {
                // cSuperior is a code built in 4-character steps. All industries that share the
                // first step are loaded once and then filtered in memory.
                dttemp = bdi.GetDsListCache(0, "cSuperior like '" + superior.Substring(0, 4).Replace("'", "''") + "%'", "");
                dt = dttemp.Clone();
                string[] cSuperior = new string[superior.Length / 4];
                int k = 0;
                int j = 0;
                // Prefixes are taken in 4-character steps, so "AAAABBBBCCCC" gives "AAAA",
                // "AAAABBBB" and "AAAABBBBCCCC". Integer division drops trailing characters that
                // do not make a full step.
                for (j = 0; j < superior.Length / 4; j++)
                {
                    k = k + 1;
                    cSuperior[j] = superior.Substring(0, k * 4);
                }
                for (j = 0; j < cSuperior.Length; j++)
                {
                    // Rows are copied in prefix order, so the breadcrumb runs from the root
                    // industry down to the current one.
                    DataRow[] drs = dttemp.Select("cSuperior='" + cSuperior[j] + "'");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow row = drs[i];
                        dt.Rows.Add(row.ItemArray);
                    }
                }
            }
            strCatalog = "<a href=\"" + HttpWebSite + "\"> Home </a> &raquo; ";//本站连接          
            strCatalog = strCatalog + "<a href=\"" + HttpWebSite + "/product_dir.html\"> products </a>";
            // The separator after "products" is added only when at least one industry row was
            // found. Columns 0 and 1 are read by position as id and name.
            if (dt.Rows.Count > 0)
            {
                strCatalog += " &raquo; ";
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    strCatalog = strCatalog + "<a href=\"" + HttpWebSite + "/product_dir/" + dt.Rows[j][0].ToString() + "/" + Pfor.FormatUrl(dt.Rows[j][1].ToString()) + ".html\">" + dt.Rows[j][1].ToString() + "</a> &raquo; ";
                }
            }
            dttemp.Dispose();
            dt.Dispose();
            // The product group part is added only for a positive category id; 0 leaves the trail
            // ending at the industries.
            if (categoryid > 0)
            {
                strCatalog = strCatalog + "<a href=\"" + HttpWebSite + "/product_list/u" + uid + "/all-products.html\">Product Group</a>";
                string str = string.Empty;
                DataTable dt1 = new B_ProductCategorys().GetDsListCache(0, "", "", uid.ToString());
                if (dt1.Rows.Count > 0)
                {
                    string str1 = "";
                    string str2 = "";
                    for (int k = 0; k < dt1.Rows.Count; k++)
                    {
                        // iCID is parsed with Convert.ToInt32 and compared to categoryid; the loop
                        // stops at the first match.
                        if (categoryid == Convert.ToInt32(dt1.Rows[k]["iCID"].ToString()))
                        {
                            str = dt1.Rows[k]["cCategoryRelation"].ToString();
                            str1 = " &raquo; <a href=\"" + HttpWebSite + "/product_group/u" + uid + "p" + categoryid + "/" + Pfor.FormatUrl(dt1.Rows[k]["cCategoryName"].ToString()) + ".html\">" + dt1.Rows[k]["cCategoryName"].ToString() + "</a>";
                            break;
                        }
                    }
                    if (str.Length == 18)
                    {
                        for (int k = 0; k < dt1.Rows.Count; k++)
                        {
                            if (str.Substring(0, 9) == dt1.Rows[k]["cCategoryRelation"].ToString())
                            {
                                str2 = " &raquo; <a href=\"" + HttpWebSite + "/product_group/u" + uid + "p" + categoryid + "/" + Pfor.FormatUrl(dt1.Rows[k]["cCategoryName"].ToString()) + ".html\">" + dt1.Rows[k]["cCategoryName"].ToString() + "</a> ";
                                break;
                            }
                        }
                        // For a subcategory, the parent link, found by the first 9 relation
                        // characters, goes before the category link.
                        strCatalog = strCatalog + str2 + str1;
                    }
                    else
                    {
                        strCatalog = strCatalog + str1;
                    }
                }
                dt1.Dispose();
            }
            htm = htm.Replace("{#catalogstr#}", strCatalog);
            return htm;
        }

        /// <summary>
        /// 产品详细分页
        /// </summary>
        /// <param name="htms"></param>
        /// <param name="uid"></param>
        /// <param name="categoryid"></param>
        /// <param name="Pid"></param>
        /// <returns></returns>
        public string PageNavigation(string htms, int uid, int categoryid, int Pid, string fullName)
        {
            // A non-empty fullName gets a trailing '/' so it becomes an extra path segment. It is
            // used in the previous and next links only, not in the numbered links.
            if (!string.IsNullOrEmpty(fullName)) fullName += "/";
            string str_page_next = string.Empty;
            string str_page_pre = string.Empty;
            string str_atag = string.Empty;
            string str_product_count = string.Empty;
            string str_notag = string.Empty;
            // One batch of four queries returns, in order: the next product by display order, the
            // previous one, the company's total count of state-2 products, and all state-2
            // products in the category. The result tables are read by index 0 to 3 in that order.
            string strsql = "select top 1 iPid,cProductName from Products where iUid=" + uid + " and iCID=" + categoryid + " and iState=2 and iPid>" + Pid + " order by iShowIndex,iPid;"
                + "select top 1 iPid,cProductName from Products where iUid=" + uid + " and iCID=" + categoryid + " and iState=2 and iPid<" + Pid + " order by iShowIndex desc,iPid desc;"
                + "select COUNT(iPid) from Products where iUid=" + uid + " and iState=2;"
                + "select iPid,cProductName,iShowIndex from Products where iUid=" + uid + " and iCID=" + categoryid + " and iState=2 order by iShowIndex,iPid";

            DbHelperServer db = new DbHelperServer();
            db.SetConfig(DbHelperServer.eConfig.evmetro);
            DataSet ds = db.ExecuteDataSet(CommandType.Text, strsql, null);

            string url_next = "";
            string url_back = "";
            string str_number = "";
            int i = 0;
            int num = 0;
            int num1 = 0;
            int next = 0;

            // Next and previous links take the id from column 0 and the slugged name from column 1
            // of the single returned row.
            if (ds.Tables[0].Rows.Count > 0)
            {
                str_page_next = HttpWebSite + "/products/u" + uid.ToString() + "p" + ds.Tables[0].Rows[0][0].ToString() + "/" + fullName + Pfor.FormatUrl(ds.Tables[0].Rows[0][1].ToString()) + ".html";
            }
            else
            {
                // Without a next or previous product, the link becomes a no-op "javascript:;".
                str_page_next = "javascript:;";
            }
            if (ds.Tables[1].Rows.Count > 0)
            {
                str_page_pre = HttpWebSite + "/products/u" + uid.ToString() + "p" + ds.Tables[1].Rows[0][0].ToString() + "/" + fullName + Pfor.FormatUrl(ds.Tables[1].Rows[0][1].ToString()) + ".html";
            }
            else
            {
                str_page_pre = "javascript:;";
            }
            if (ds.Tables[2].Rows.Count > 0)
            {
                // The count covers all of the company's state-2 products, not just this category.
                str_product_count = ds.Tables[2].Rows[0][0].ToString();
            }
            else
            {
                str_product_count = "0";
            }
            if (ds.Tables[3].Rows.Count > 0)
            {
                for (i = 0; i < ds.Tables[3].Rows.Count; i++)
                {
                    if (Convert.ToInt32(ds.Tables[3].Rows[i][0].ToString()) == Pid)
                    {
                        num1 = i + 1;
                        str_notag = "<span class=\"cur\">" + num1.ToString() + "</span>";
                        break;
                    }
                }
                // The number strip shows up to five links before the current position, the current
                // one as a span, and up to five after. With 20 products and the current one at
                // position 10, num is 4, giving links 5 to 9, the span 10, and links 11 to 15. If
                // Pid is not in the list, num1 stays 0 and only links 1 to 5 appear.
                if (num1 > 5) num = num1 - 6; else num = 0;
                for (i = num; i < ds.Tables[3].Rows.Count; i++)
                {
                    if (i + 1 < num1)
                    {
                        str_atag += "<a href=\"" + HttpWebSite + "/products/u" + uid.ToString() + "p" + ds.Tables[3].Rows[i][0].ToString() + "/" + Pfor.FormatUrl(ds.Tables[3].Rows[i][1].ToString()) + ".html\">" + (i + 1).ToString() + "</a>";
                    }
                    if (i + 1 > num1)
                    {
                        next++;
                        if (next < 6)
                        {
                            str_number += "<a href=\"" + HttpWebSite + "/products/u" + uid.ToString() + "p" + ds.Tables[3].Rows[i][0].ToString() + "/" + Pfor.FormatUrl(ds.Tables[3].Rows[i][1].ToString()) + ".html\">" + (num1 + next).ToString() + "</a>";
                        }
                    }
                }
            }
            // Earlier links, the current span and later links are joined in that order into the
            // number strip.
            string strPage = str_atag + str_notag + str_number;
            ds.Dispose();
            htms = htms.Replace("{#txt_pre#}", str_page_pre);
            htms = htms.Replace("{#product_list_number_string#}", strPage);
            htms = htms.Replace("{#txt_next#}", str_page_next);
            htms = htms.Replace("{#product_count#}", str_product_count);
            return htms;
        }

        /// <summary>
        /// Lookup arrays map stored integer codes to labels. Index 0 is "" in most of them, meaning
        /// not set, and callers check a code against the array length before reading.
        /// </summary>
        public string[] BusinessType = new string[] { "", "Manufacturer", "Trading Company", "Buying Office", "Agent", "Distributor/Wholesaler", "Government ministry/Bureau/Commission", "Association", "Business Service (Transportation, finance, travel, Ads, etc)", "Other" };
        public string[] NumberOfEmployees = new string[] { "", "Less than 5 People", "5 - 10 People", "11 - 50 People", "51 - 100 People", "101 - 500 People", "501 - 1000 People", "Above 1000 People", "", "", "" };
        /// <summary>
        /// MainMarkets is the only array whose index 0 is a real label.
        /// </summary>
        public string[] MainMarkets = new string[] { "North America", "South America", "Eastern Europe", "Southeast Asia", "Africa", "Oceania", "Mid East", "Eastern Asia", "Western Europe", "Worldwide" };
        public string[] FactoryInformation = new string[] { "", "Below 1000 square meters", "1000-3000 square meters", "3000-5000 square meters", "5000-10000 square meters", "10000-30000 square meters", "30000-50000 square meters", "50000-100000 square meters", "Above 100000 square meters" };
        public string[] Qc = new string[] { "", "In house", "Third Parties", "NO" };
        /// <summary>
        /// Several arrays have empty entries between real labels, so a code that lands on one of
        /// them yields an empty label instead of being skipped.
        /// </summary>
        public string[] productions = new string[] { "", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "", "", "", "", "", "", "", "", "", "Above 10" };
        public string[] NumberStaff = new string[] { "", "Less than 5 People", "5-10 People", "11-20 People", "21-30 People", "31-40 People", "41-50 People", "50-61 People", "60-71 People", "71-80 People", "81-90 People", "91-100 People", "", "", "", "", "", "", "", "", "Above 100 People" };
        public string[] Qualitys = new string[] { "", "Less than 5 People", "5-10 People", "11-20 People", "21-30 People", "31-40 People", "41-50 People", "50-61 People", "60-71 People", "71-80 People", "81-90 People", "91-100 People", "", "", "", "", "", "", "", "", "Above 100 People" };
        public string[] Certifications = new string[] { "", "HACCP", "ISO 9000/9001/9004/19011: 2000", "QS-9000", "ISO 14000/14001", "ISO/TS 16949", "SA8000", "ISO 17799", "OHASA 18001", "TL9000", "Others" };
        public string[] OEMs = new string[] { "", "OEM Service Offered", "Design Service Offered", "Buyer Label Offered" };
        /// <summary>
        /// PriceTerms is indexed by the first '|' field of a product's price.
        /// </summary>
        public string[] PriceTerms = new string[] { "", "USD", "RMB", "EUR", "Other", "GBP", "JPY", "AUD", "CAD", "CHF", "", "", "HKD", "NZD", "SGD" };
        /// <summary>
        /// MinimumOrder and SupplyAbility share the same unit list, indexed by the unit field of
        /// the matching product value.
        /// </summary>
        public string[] MinimumOrder = new string[] { "", "Bag/Bags", "Short Ton", "Pound", "Piece/Pieces", "Pair", "Ounce", "Metric Ton", "Meter", "Long Ton", "Kilometer", "Ton", "Square Meter", "Cubic Meter", "Dozen", "Gallon", "Kilogram", "Gram", "Bushel/Bushels", "Barrel/Barrels", "Set/Sets", "Pack/Packs" };
        public string[] SupplyAbility = new string[] { "", "Bag/Bags", "Short Ton", "Pound", "Piece/Pieces", "Pair", "Ounce", "Metric Ton", "Meter", "Long Ton", "Kilometer", "Ton", "Square Meter", "Cubic Meter", "Dozen", "Gallon", "Kilogram", "Gram", "Bushel/Bushels", "Barrel/Barrels", "Set/Sets", "Pack/Packs" };

        /// <summary>
        /// Every public method replaces Mvu before any helper runs.
        /// </summary>
        M_view_userdetails Mvu = new M_view_userdetails();
        TT2011.BLL.B_view_userdetails Bvu = new B_view_userdetails();
        PubFormatter Pfor = new PubFormatter();
        M_Products mp = new M_Products();
        B_Products Bp = new B_Products();
        string UserName = "";
        /// <summary>
        /// -1 means PublicTop has not run yet.
        /// </summary>
        int UserType = -1;

        /// <summary>
        /// Sends an error rewrite with the given message when the loaded model is a null reference.
        /// </summary>
        private void RewriteIfNull(object model, string message)
        {
            if (object.Equals(model, null))
            {
                ErrorRedirect.Rewrite(message);
            }
        }

        /// <summary>
        /// 首页替换
        /// </summary>
        /// <param name="html">模板</param>
        /// <param name="uid">信息ID</param>
        /// <returns></returns>
        public string HomeReplace(string html, int uid, string pagecode)
        {
            // Home page: loads the company, applies SEO, header and ads, and fills the description
            // and the recommended product list. It then sets the plant image and adds the profile,
            // category menu, contact card and spotlight.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "user_id_error");
            string htm = string.Empty;
            string home_temp = string.Empty;
            htm = html;

            //标签页面优化数据库中取
            string[] uName = new string[] { "", "", "" };
            int page = 1;
            htm = PublicSeo(htm, uName, uid, page, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            htm = htm.Replace("{#company_profile#}", Mvu.cDesc);
            //首页产品列表
            home_temp = TemplateBlocks.GetTempletelateBody("productlist", htm);
            // Recommended products are filtered on both iUid and iIsrecommend=1.
            DataTable dt = Bp.GetDsListCache(0, "iUid=" + uid + " and iIsrecommend=1", "", uid.ToString());

            string strlist = string.Empty;
            string imgpath = string.Empty;
            string homeprod = string.Empty;
            string[] url = new string[] { "", "", "", "" };
            // Products are listed only when the company state is 1; otherwise the list block gets
            // empty content.
            if (Mvu.iState == 1)
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        homeprod = home_temp;
                        homeprod = homeprod.Replace("{#user_numbers#}", uid.ToString());
                        homeprod = homeprod.Replace("{#ProductID#}", dt.Rows[i]["iPid"].ToString());
                        homeprod = homeprod.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString())));
                        // The brief description and update time are copied as stored; the time
                        // uses the default string form of the column value.
                        homeprod = homeprod.Replace("{#productbriefdesc#}", dt.Rows[i]["cDes"].ToString());
                        homeprod = homeprod.Replace("{#productupdatedate#}", dt.Rows[i]["dUpdateTime"].ToString());


                        if (!string.IsNullOrWhiteSpace(dt.Rows[i]["cPhotoUrls"].ToString()))
                        {
                            if (dt.Rows[i]["cPhotoUrls"].ToString().IndexOf(";") > 0)
                            {
                                imgpath = dt.Rows[i]["cPhotoUrls"].ToString().Substring(0, dt.Rows[i]["cPhotoUrls"].ToString().IndexOf(";"));
                            }
                            else
                            {
                                imgpath = dt.Rows[i]["cPhotoUrls"].ToString();
                            }
                            url = imgpath.Split('/');
                            // The picture URL is built from the four parts of the first photo
                            // path: "a/b/c/d.jpg" gives ImageWebSite + "/images/products/EAd" +
                            // "u" + "b" + "/" + the formatted product name + ".jpg". Other paths
                            // get the fixed default image.
                            if (url.Length == 4)
                            {
                                if (url[3].IndexOf(".") > 0)
                                    homeprod = homeprod.Replace("{#ProductPic#}", ImageWebSite + "/images/products/EA" + url[3].Substring(0, url[3].IndexOf(".")) + "u" + url[1] + "/" + Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString()) + ".jpg");
                            }
                            else
                                homeprod = homeprod.Replace("{#ProductPic#}", ImageWebSite + "/images/products/EA1u1/1.jpg");
                        }
                        else
                        {
                            //图片默认值
                            homeprod = homeprod.Replace("{#ProductPic#}", ImageWebSite + "/images/products/EA1u1/1.jpg");
                        }

                        // The visible name passes through FormatUrls, like the slug.
                        homeprod = homeprod.Replace("{#ProductName#}", FormatUrls(dt.Rows[i]["cProductName"].ToString()));
                        strlist += homeprod;
                    }
                }
                dt.Dispose();
            }
            htm = TemplateBlocks.GetTempletelateTemp("productlist", strlist, htm);
            // url still holds the split of the last product that had photos, so the plant image
            // folder comes from its second part. With no products it is empty and folder 1 is
            // used. ComFounda later finds this token already replaced.
            if (url[1] == "")
                htm = htm.Replace("{#ProductPlant#}", ImageWebSite + "/images/Cplant/1/1.jpg");
            else
                htm = htm.Replace("{#ProductPlant#}", ImageWebSite + "/images/Cplant/" + url[1] + "/1.jpg");
            // Profile, category menu, contact card and spotlight run last, in this order, on the
            // page returned so far.
            htm = ComFounda(htm, uid);
            string key = "";
            htm = product_Group(htm, uid, 1, ref key);
            htm = ContactUs(uid, htm, "", pagecode, "", "", 0);
            htm = Spotlight_Products(htm);
            return htm;
        }

        /// <summary>
        /// 产品页替换
        /// </summary>
        /// <param name="html">模板</param>
        /// <param name="uid">UID</param> 
        /// <param name="categoryid">产品分类Id</param>
        /// <param name="PageSum">页码</param>
        /// <param name="PageSize">每页数据量</param> 
        /// <param name="key">关键字</param> 
        /// <param name="url">url</param>
        /// <returns></returns>
        public string ProductReplace(string html, int uid, int categoryid, int PageSum, int PageSize, string key, string url, string pagecode)
        {
            // Product list page for a category or search key, with paging, breadcrumb, related
            // terms and a contact card.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "userid_error");
            string htm = string.Empty;
            string pagesp = string.Empty;
            string prodlists = "";
            string proin_url = "";
            string prolist_url1 = "";
            string prolist_url2 = "";
            int Count = 0;
            int CountPage = 0;
            string[] Imgname = new string[] { "", "", "", "" };
            string[] tempState = new string[] { "", "", "", "" };
            htm = html;
            string[] name = new string[] { "", "", "", "" };
            string[] basename = new string[] { "", "", "", "" };
            string[] name1 = new string[] { "", "", "" };
            // A non-empty search key switches the SEO lookup to the "product_class" page entry;
            // otherwise pagecode decides.
            tempState = name1;
            if (!String.IsNullOrEmpty(key))
                htm = PublicSeo(htm, tempState, uid, PageSum, "product_class.html");
            else
                htm = PublicSeo(htm, tempState, uid, PageSum, pagecode);
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            // key1 is a copy passed by ref to product_Group, so key stays as the caller gave it
            // while key1 may become a category display name.
            string key1 = key;
            htm = product_Group(htm, uid, 1, ref key1);
            // {#ProductClassName#} shows the resolved name and {#keycatalog#} the original key,
            // both HTML-encoded.
            htm = htm.Replace("{#ProductClassName#}", HttpUtility.HtmlEncode(key1));
            htm = htm.Replace("{#keycatalog#}", "<h1>" + HttpUtility.HtmlEncode(key) + "</h1>"); ;
            DataTable dt = new DataTable();
            //是否查出产品
            bool boolis = true;
            if (Mvu.iState == 1)
            {
                DataTable dt2 = new B_ProductCategorys().GetDsListCache(0, " icid=" + categoryid, "", uid.ToString());
                // For a top-level category with subcategories, the query covers every category
                // whose relation starts with its 9 characters, itself included; category 5 with
                // children 7 and 9 gives the id list "5,7,9". Otherwise only the given category is
                // paged.
                if (dt2 != null && dt2.Rows.Count == 1 && dt2.Rows[0]["cCategoryRelation"].ToString().Length == 9)
                {
                    DataTable dt1 = new B_ProductCategorys().GetDsListCache(0, " cCategoryRelation like '" + dt2.Rows[0]["cCategoryRelation"].ToString().Replace("'", "''") + "%'", "", uid.ToString());
                    if (dt1 != null && dt1.Rows.Count > 1)
                    {
                        string classid = "";
                        foreach (DataRow row in dt1.Rows)
                            classid += row["ICID"] + ",";
                        if (classid.Length > 0) classid = classid.Substring(0, classid.Length - 1);
                        // GetPagedTable returns the current page of rows and reports the total row
                        // count and page count through its out parameters.
                        dt = Bp.GetPagedTable(classid, PageSum, PageSize, uid.ToString(), "iPid desc", out Count, out CountPage);
                    }
                    else
                        dt = Bp.GetPagedTable(categoryid, PageSum, PageSize, uid.ToString(), "iPid desc", out Count, out CountPage);
                }
                else
                    dt = Bp.GetPagedTable(categoryid, PageSum, PageSize, uid.ToString(), "iPid desc", out Count, out CountPage);
            }


            if (categoryid > 0 && Mvu.iState == 1)
            {
                if (dt.Rows.Count == 0) boolis = false;
            }
            // A page number beyond the last page falls back to page 1 of all products and resets
            // PageSum and categoryid. When a category was given but returned no rows, the empty
            // table is kept and the reset still happens.
            if (PageSum > CountPage && Mvu.iState == 1)
            {
                if (boolis) dt = Bp.GetPagedTable(0, 1, PageSize, uid.ToString(), "iPid desc", out Count, out CountPage);
                PageSum = 1; categoryid = 0;
            }
            pagesp = TemplateBlocks.GetTempletelateBody("prodructalllist", htm);
            string pagelist = string.Empty;
            string sr_key_pro = "";
            // When the company state is not 1, dt is still the empty table created above, so no
            // rows are listed.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The first two product names, each prefixed "China ", are collected for the
                    // contact card's main products text.
                    if (i < 2) sr_key_pro = sr_key_pro + "China " + FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString())) + ",";
                    pagelist = pagesp;
                    pagelist = pagelist.Replace("{#ProductID#}", dt.Rows[i]["iPid"].ToString());
                    pagelist = pagelist.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(dt.Rows[i]["cProductName"].ToString())));
                    pagelist = pagelist.Replace("{#imagesite#}", ImageWebSite);
                    pagelist = pagelist.Replace("{#user_numbers#}", uid.ToString());

                    if (dt.Rows[i]["cPhotoUrls"].ToString().Length > 0)
                    {
                        Imgname = dt.Rows[i]["cPhotoUrls"].ToString().Split('/');
                        // Unlike the other list builders, any split with more than three parts is
                        // accepted here, and the fourth part up to its dot names the picture.
                        if (Imgname.Length > 3 && Imgname[3].IndexOf(".") > 0)
                        {
                            pagelist = pagelist.Replace("{#ProductPic#}", Imgname[3].Substring(0, Imgname[3].IndexOf(".")));
                        }
                        else
                        {
                            pagelist = pagelist.Replace("{#ProductPic#}", "1");
                        }
                    }
                    else
                    {
                        //图片默认值
                        pagelist = pagelist.Replace("{#ProductPic#}", "1");
                    }

                    pagelist = pagelist.Replace("{#username#}", UserName);
                    pagelist = pagelist.Replace("{#ProductName#}", FormatUrls(dt.Rows[i]["cProductName"].ToString()));
                    pagelist = pagelist.Replace("{#productbriefdesc#}", dt.Rows[i]["cDes"].ToString());
                    pagelist = pagelist.Replace("{#productupdatedate#}", dt.Rows[i]["dUpdateTime"].ToString());
                    prodlists += pagelist;
                }
            }
            dt.Dispose();
            // The count shown is the total reported by the paging query, not the number of rows on
            // this page.
            htm = htm.Replace("{#ProductCount#}", "" + Count + "");
            htm = TemplateBlocks.GetTempletelateTemp("prodructalllist", prodlists, htm);
            if (sr_key_pro.Length > 0) sr_key_pro = sr_key_pro.Substring(0, sr_key_pro.Length - 1);
            // The category breadcrumb follows the same steps as Navigations. key becomes the
            // category name, so the paging URLs below use its slug.
            if (categoryid > 0)
            {
                string str = string.Empty;
                DataTable dt1 = new B_ProductCategorys().GetDsListCache(0, "", "", uid.ToString());
                if (dt1.Rows.Count > 0)
                {
                    string str1 = "";
                    string str2 = "";
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        if (categoryid == Convert.ToInt32(dt1.Rows[i]["iCID"].ToString()))
                        {
                            str = dt1.Rows[i]["cCategoryRelation"].ToString();
                            htm = htm.Replace("{#keycatalog#}", dt1.Rows[i]["cCategoryName"].ToString());
                            key = dt1.Rows[i]["cCategoryName"].ToString();
                            str1 = "&raquo; <a href=\"" + HttpWebSite + "/product_group/u" + uid + "p" + categoryid + "/" + Pfor.FormatUrl(dt1.Rows[i]["cCategoryName"].ToString()) + ".html\">" + dt1.Rows[i]["cCategoryName"].ToString() + "</a>";
                            break;
                        }
                    }
                    if (str.Length == 18)
                    {
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            if (str.Substring(0, 9) == dt1.Rows[i]["cCategoryRelation"].ToString())
                            {
                                str2 = "&raquo; <a href=\"" + HttpWebSite + "/product_group/u" + uid + "p" + categoryid + "/" + Pfor.FormatUrl(dt1.Rows[i]["cCategoryName"].ToString()) + ".html\">" + dt1.Rows[i]["cCategoryName"].ToString() + "</a> &raquo; ";
                                break;
                            }
                        }
                        htm = htm.Replace("{#classname_position#}", str2 + str1);
                    }
                    else
                    {
                        htm = htm.Replace("{#classname_position#}", str1);
                    }
                }
                dt1.Dispose();
            }
            else
            {
                htm = htm.Replace("{#keycatalog#}", "");
                htm = htm.Replace("{#classname_position#}", "");
            }

            // With a key, paging uses product_group URLs for the category: for uid 12 and category
            // 5 the pattern is ".../product_group/u12p5/page_no_$page$.html". Without a key, the
            // all-products list URLs are used.
            if (key.Length > 0)
            {
                prolist_url1 = HttpWebSite + "/product_group/u" + uid.ToString() + "p" + categoryid + "/" + Pfor.FormatUrl(key) + ".html";
                prolist_url2 = HttpWebSite + "/product_group/u" + uid.ToString() + "p" + categoryid + "/page_no_$page$.html";
            }
            else
            {
                prolist_url1 = HttpWebSite + "/product_list/u" + uid.ToString() + "/all-products.html";
                prolist_url2 = HttpWebSite + "/product_list/u" + uid.ToString() + "/page_no_$page$.html";
            }
            htm = htm.Replace("{#page_navigator#}", Pfor.TagsCurrentPage(CountPage, PageSize, PageSum, prolist_url2, prolist_url1));
            // Related terms are fetched for key, which by now may be the category name instead of
            // the original search text.
            htm = RelatedItems(htm, PageSum, PageSize, key);
            // The first two product names become the contact card's main products, and key1 drives
            // the keyword links when pagecode is products.htm.
            htm = ContactUs(uid, htm, sr_key_pro, pagecode, key1, "", 0);
            htm = Spotlight_Products(htm);
            return htm;
        }

        /// <summary>
        /// 公司简介替换
        /// </summary>
        /// <param name="html"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public string AboutusReplace(string html, int uid, string pagecode)
        {
            // About page. {#aboutus_img#} uses UserName, which PublicTop has just set.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "userid_error");
            string htm = string.Empty;
            htm = html;

            //标签页面优化数据库中取
            string[] uName = new string[] { "", "", "" };
            int page = 1;
            htm = PublicSeo(htm, uName, uid, page, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            // The plant image path is built from the username and the formatted company name, not
            // from any stored image field.
            htm = htm.Replace("{#aboutus_img#}", "<div id=\"plantbox\" class=\"plant\"><img src=\"" + ImageWebSite + "/images/Eplant/" + UserName + "/" + Pfor.FormatUrl(Mvu.cName) + ".jpg\" /></div>");
            htm = htm.Replace("{#company_profile#}", Mvu.cDesc);
            // ComFounda runs after the description is inserted, so tokens inside the description
            // text are filled too.
            htm = ComFounda(htm, uid);
            string key = "";
            htm = product_Group(htm, uid, 1, ref key);
            htm = ContactUs(uid, htm, "", pagecode, "", "", 0);
            htm = Spotlight_Products(htm);
            return htm;
        }

        /// <summary>
        /// 联系方式页处理
        /// </summary>
        /// <param name="html">处理页</param>
        /// <param name="uid">公司uid</param> 
        /// <returns>标签替换后</returns>
        public string ContactsReplace(string html, int uid, string pagecode)
        {
            // Contact page. Each optional row is written only when its field is non-empty, with
            // the label in a table cell.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "userid_error");
            string htm = string.Empty;
            string h = string.Empty;
            htm = html;

            //标签页面优化数据库中取
            string[] uName = new string[] { "", "", "" };
            int page = 1;
            htm = PublicSeo(htm, uName, uid, page, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            //联系页
            h = TemplateBlocks.GetTempletelateBody("company_contact", htm);
            // The contact block is filled as a separate string and put back into the page once all
            // its rows are set.
            h = h.Replace("{#company_name#}", Mvu.cName);
            if (Mvu.cLinkMan != "") h = h.Replace("{#contact_person#}", "<th>Contact Person:</th><td><b>" + Mvu.cLinkMan + "</b></td>"); else h = h.Replace("{#contact_person#}", "");
            if (Mvu.cAddress != "") h = h.Replace("{#street_address#}", "<th>Street Address:</th><td><b>" + Mvu.cAddress + "</b></td>"); else h = h.Replace("{#street_address#}", "");
            if (Mvu.cAbbreviations == "CN")
            {
                if (Mvu.cCity != "") h = h.Replace("{#city1#}", "<tr id=\"TT_city\"><th>City:</th><td><b>" + Mvu.cCity + "</b></td></tr>"); else h = h.Replace("{#city1#}", "");
                if (Mvu.cProvince != "") h = h.Replace("{#province1#}", "<tr id=\"TT_Province_State\"><th>Province/State:</th><td><b>" + Mvu.cProvince + "&nbsp;</b></td></tr>"); else h = h.Replace("{#province1#}", "");
            }
            else
            {
                h = h.Replace("{#city1#}", "");
                h = h.Replace("{#province1#}", "");
            }
            // Whether the country row appears depends on the abbreviation being non-empty, but the
            // row shows cFullName.
            if (Mvu.cAbbreviations != "") h = h.Replace("{#country#}", Mvu.cFullName); else h = h.Replace("{#country#}", "");
            if (Mvu.cPost != "") h = h.Replace("{#zip#}", "<th>Zip:</th><td><b>" + Mvu.cPost + "</b></td>"); else h = h.Replace("{#zip#}", "");
            h = h.Replace("{#telephone#}", Mvu.cTel);
            if (Mvu.cMobile != "") h = h.Replace("{#mobile_phone#}", "<th>Mobile Phone:</th><td><b>" + Mvu.cMobile + "</b></td>"); else h = h.Replace("{#mobile_phone#}", "");
            if (Mvu.cFax != "") h = h.Replace("{#fax#}", "<th>Fax:</th><td><b>" + Mvu.cFax + "</b></td>"); else h = h.Replace("{#fax#}", "");
            string[] tmpName = Mvu.cWebSite.Split(';');
            string tmpStr = string.Empty;
            string curName = string.Empty;
            for (int j = 0; j < tmpName.Length; j++)
            {
                if (!string.IsNullOrWhiteSpace(tmpName[j]))
                {
                    curName = "http://" + tmpName[j].Replace("http://", "");
                    tmpStr += string.Format("<a href=\"javascript:;\" onclick=\"goUrl('{1}/membersite/{2}.html');\">{0}</a>     ", curName, HttpWebSite, PubEncryptionFunc.PublicEncrypt(curName + "|" + Mvu.iCfid));
                }
            }
            if (tmpStr != "") h = h.Replace("{#company_website#}", "<th>Website:</th><td><b>" + tmpStr + "</b></td>"); else h = h.Replace("{#company_website#}", "");
            // The company_contact block goes back into the page before the shared menu, card and
            // spotlight steps.
            htm = TemplateBlocks.GetTempletelateTemp("company_contact", h, htm);
            string key = "";
            htm = product_Group(htm, uid, 1, ref key);
            htm = ContactUs(uid, htm, "", pagecode, "", "", 0);
            htm = Spotlight_Products(htm);
            return htm;
        }
        /// <summary>
        /// 网站地图
        /// </summary>
        /// <param name="html"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public string SiteMapReplace(string html, int uid, string pagecode)
        {
            // Site map page: lists the company's state-2 products, then the unique product keyword
            // tags, then the unique sell-offer tags.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "userid_error");
            string htm = string.Empty;
            string maptemp = string.Empty;
            string tagstemp = string.Empty;
            string htm2 = string.Empty;
            string items = string.Empty;
            System.Collections.ArrayList arrlist1 = new System.Collections.ArrayList();  //产品标签
            System.Collections.ArrayList arrlist2 = new System.Collections.ArrayList(); //买卖信息标签
            htm = html;
            //标签页面优化数据库中取
            string[] uName = new string[] { "", "", "" };
            int page = 1;
            htm = PublicSeo(htm, uName, uid, page, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);

            //产品列表和关键词
            DataSet ds = Bp.GetDrList("iPid,cProductName,cProductPattern,cKeywords", "iUid=" + uid + " and iState=2", "iPid desc");
            maptemp = TemplateBlocks.GetTempletelateBody("product_index", htm);
            if (ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    htm2 = maptemp;
                    htm2 = htm2.Replace("{#user_numbers#}", uid.ToString());
                    // Columns are read by position: 0 is the id, 1 the name and 3 the keywords.
                    // The model token also gets the name column.
                    htm2 = htm2.Replace("{#ProductID#}", ds.Tables[0].Rows[i][0].ToString());
                    htm2 = htm2.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(ds.Tables[0].Rows[i][1].ToString())));
                    htm2 = htm2.Replace("{#ProductName_Model#}", ds.Tables[0].Rows[i][1].ToString());
                    arrlist1.Add(ds.Tables[0].Rows[i][3].ToString());
                    items += htm2;
                }
            }
            ds.Dispose();
            // The product index is written before the tag lists, which are built from the keywords
            // collected in this loop.
            htm = TemplateBlocks.GetTempletelateTemp("product_index", items, htm);
            items = "";
            tagstemp = TemplateBlocks.GetTempletelateBody("product_tag", htm);
            for (int i = 0; i < arrlist1.Count; i++)
            {
                string[] ss = arrlist1[i].ToString().Replace(",", ";").Split(';');
                for (int j = 0; j < ss.Length; j++)
                {
                    if (ss[j].Length > 0)
                    {
                        // Tags are deduplicated by exact, case-sensitive string match; product
                        // keywords are split on commas and semicolons.
                        if (!arrlist2.Contains(ss[j]))
                        {
                            arrlist2.Add(ss[j]);
                            htm2 = tagstemp;
                            htm2 = htm2.Replace("{#producttagurl#}", Pfor.FormatUrl(ss[j]));
                            htm2 = htm2.Replace("{#producttag#}", ss[j]);
                            items += htm2;
                        }
                    }
                }
            }
            // Both lists are cleared here, so sell-offer tags are deduplicated only among
            // themselves and may repeat product tags.
            arrlist2.Clear();
            arrlist1.Clear();

            htm = TemplateBlocks.GetTempletelateTemp("product_tag", items, htm);
            items = "";
            tagstemp = TemplateBlocks.GetTempletelateBody("sell_offer_tag", htm);
            // Sell-offer labels are read through a DataTableReader filtered on uid; each row's
            // first column is collected before the reader is closed.
            DataTableReader sdr_tag = new B_SupplyInformation().GetDrList("iUid=" + uid, "cSilabel");
            if (sdr_tag.HasRows)
            {
                while (sdr_tag.Read())
                {
                    arrlist1.Add(sdr_tag[0].ToString());
                }
            }
            sdr_tag.Close();
            sdr_tag.Dispose();
            for (int i = 0; i < arrlist1.Count; i++)
            {
                // Sell-offer labels are split on ';' only.
                string[] ss = arrlist1[i].ToString().Split(';');
                for (int j = 0; j < ss.Length; j++)
                {
                    if (ss[j].Length > 0)
                    {
                        if (!arrlist2.Contains(ss[j]))
                        {
                            htm2 = tagstemp;
                            arrlist2.Add(ss[j]);
                            htm2 = htm2.Replace("{#selloffertagurl#}", Pfor.FormatUrl(ss[j]));
                            htm2 = htm2.Replace("{#selloffertag#}", ss[j]);
                            items += htm2;
                        }
                    }
                }
            }
            // Empty tag lists still replace their blocks, so the template markers are removed.
            htm = TemplateBlocks.GetTempletelateTemp("sell_offer_tag", items, htm);
            string key = "";
            htm = product_Group(htm, uid, 1, ref key);
            htm = ContactUs(uid, htm, "", pagecode, "", "", 0);
            htm = Spotlight_Products(htm);
            return htm;
        }
        /// <summary>
        /// 企业认证
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public string CertificatesReplace(string html, int uid, string pagecode)
        {
            // Certificates page: one item per honor record, with the picture name taken from the
            // fourth '/' part of cCerPictures up to its dot.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "user_id_error");
            string htm = string.Empty;
            string prodhtml = string.Empty;
            string newshtml = string.Empty;
            htm = html;

            //标签页面优化数据库中取
            string[] uName = new string[] { "", "", "" };
            int page = 1;
            htm = PublicSeo(htm, uName, uid, page, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            prodhtml = TemplateBlocks.GetTempletelateBody("certificates_list", htm);
            // All honor records for the uid are read directly here, not from the cached list that
            // product_Group checks.
            DataTable dt = new B_HonorCer().GetAllList(uid.ToString());
            string strlist = string.Empty;
            string[] tempnames = new string[] { "", "", "", "" };
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    newshtml = prodhtml;
                    if (dt.Rows[i]["cCerPictures"].ToString().Length > 0)
                    {
                        tempnames = dt.Rows[i]["cCerPictures"].ToString().Split('/');
                        if (tempnames[3].IndexOf(".") > 0)
                        {
                            newshtml = newshtml.Replace("{#ProductPic#}", tempnames[3].Substring(0, tempnames[3].IndexOf(".")));
                        }
                        else
                        {
                            newshtml = newshtml.Replace("{#ProductPic#}", "1");
                        }
                    }
                    else
                    {
                        newshtml = newshtml.Replace("{#ProductPic#}", "1");
                    }

                    // Certificate items use Mvu.cUsername directly, not the UserName field.
                    newshtml = newshtml.Replace("{#username#}", Mvu.cUsername);
                    newshtml = newshtml.Replace("{#certificate_name_url#}", Pfor.FormatUrl(dt.Rows[i]["cCerName"].ToString()));
                    newshtml = newshtml.Replace("{#certificate_name#}", dt.Rows[i]["cCerName"].ToString());
                    newshtml = newshtml.Replace("{#imagesite#}", ImageWebSite);
                    strlist += newshtml;
                }
            }
            dt.Dispose();
            htm = TemplateBlocks.GetTempletelateTemp("certificates_list", strlist, htm);
            string key = "";
            htm = product_Group(htm, uid, 1, ref key);
            // key is empty here, so the contact card uses the main-sell sentence.
            htm = ContactUs(uid, htm, "", pagecode, key, "", 0);
            htm = Spotlight_Products(htm);
            return htm;
        }

        /// <summary>
        /// 产品详情
        /// </summary>
        /// <param name="html">模板</param> 
        /// <param name="uid">uid</param>
        /// <param name="PageSum">pagenum</param>
        /// <param name="PageSize">pagesie</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Product_DetailReplace(string html, int uid, int PageSum, int PageSize, int Pid, string key, string pagecode, HttpContext context2)
        {
            // Product detail page. It loads the company and the product, fills the gallery,
            // attributes, trade terms, description and neighbour links, then adds the shared
            // blocks. A company state other than 1 triggers a "product_error" rewrite.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "userid_error");
            if (!(Mvu.iState == 1)) ErrorRedirect.Rewrite("product_error");//已经检查过产品禁用的问题了，这儿应该不用再判断了,可有可无，
            string htm = string.Empty;
            string detailed = string.Empty;
            string industryId = string.Empty;
            string industry = string.Empty;
            string newpro = string.Empty;
            string relatedpro = string.Empty;
            string bulletin = string.Empty;
            string strstart = string.Empty;
            string strend = string.Empty;
            string price = string.Empty;
            string maxorder = string.Empty;
            string supply = string.Empty;

            string[] imgurl = new string[] { "", "", "", "" };
            int cid = 0;
            string[] tempnames = new string[] { "", "", "", "" };
            htm = html;
            string[] name = new string[] { "", "", "" };

            //标签页面优化数据库中取
            htm = PublicSeo(htm, name, uid, PageSum, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            //滚动产品列表
            htm = RollingProductsList(htm, uid, Mvu.iState);
            // The product model is loaded by id after the scrolling list is built, and a null
            // result triggers a rewrite with an empty message.
            mp = Bp.GetModel(Pid);
            RewriteIfNull(mp, "");

            htm = htm.Replace("{#style_address#}", EvmeTroStylePath);
            detailed = TemplateBlocks.GetTempletelateBody("company_detail", htm);
            industryId = mp.iIndustry.ToString();
            string keywords = mp.cKeywords.ToString();
            cid = mp.iCID;
            detailed = detailed.Replace("{#ProductName#}", FormatUrls(mp.cProductName));
            detailed = detailed.Replace("{#ProductID#}", mp.iPid.ToString());
            detailed = detailed.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(mp.cProductName)));
            detailed = detailed.Replace("{#imagesite#}", ImageWebSite);
            // The page-level name goes through FormatUrls twice, which shortens longer runs of
            // '-': "a---b" becomes "a--b" after one pass and "a-b" after the second.
            htm = htm.Replace("{#ProductName#}", FormatUrls(FormatUrls(mp.cProductName)));

            // allimgs starts as the thumbnail item template. The first photo fills it with the
            // active markers, and each further valid photo appends a copy of imglist with the
            // markers blanked. "p/q/r/1.jpg;p/q/r/2.jpg" gives active item "1", then item "2".
            string allimgs = TemplateBlocks.GetTemplateremoveBody("product_imglist", detailed);
            string imglist = allimgs;
            if (mp.cPhotoUrls.Length > 0)
            {
                string[] Imgname = mp.cPhotoUrls.Split(';');
                for (int k = 0; k < Imgname.Length; k++)
                {
                    if (k == 0)
                    {
                        if (Imgname[0].Length > 0)
                        {
                            imgurl = Imgname[0].Split('/');
                        }
                        // imgurl starts as four empty strings, so an empty first path fails the
                        // dot check and takes the default branch. The thumbnail picture token left
                        // there is cleared by the final replacement at the end of the method.
                        if (imgurl.Length > 3 && imgurl[3].IndexOf(".") > 0)
                        {
                            detailed = detailed.Replace("{#ProductPic#}", imgurl[3].Substring(0, imgurl[3].IndexOf(".")));

                            // Only the first valid photo gets the "cur_item" and "zoomThumbActive"
                            // class values, marking it as the selected thumbnail.
                            allimgs = allimgs.Replace("{#class_cur_item#}", "cur_item");
                            allimgs = allimgs.Replace("{#zoomThumbActive#}", "zoomThumbActive");
                            allimgs = allimgs.Replace("{#ProductPic#}", imgurl[3].Substring(0, imgurl[3].IndexOf(".")));
                        }
                        else
                        {
                            detailed = detailed.Replace("{#ProductPic#}", "1");

                            allimgs = allimgs.Replace("{#class_cur_item#}", "");
                            allimgs = allimgs.Replace("{#zoomThumbActive#}", "");
                        }
                    }
                    else
                    {
                        imgurl = null;
                        if (Imgname[k].Length > 0)
                        {
                            imgurl = Imgname[k].Split('/');
                        }
                        // Later photos that are empty or lack a four-part path with a dot are
                        // skipped and add no thumbnail.
                        if (imgurl != null && imgurl.Length > 3 && imgurl[3].IndexOf(".") > 0)
                        {
                            imglist = imglist.Replace("{#zoomThumbActive#}", "");
                            imglist = imglist.Replace("{#class_cur_item#}", "");
                            allimgs += imglist.Replace("{#ProductPic#}", imgurl[3].Substring(0, imgurl[3].IndexOf(".")));
                        }
                    }
                }
            }
            else
            {
                detailed = detailed.Replace("{#ProductPic#}", "1");
                allimgs = allimgs.Replace("{#ProductPic#}", "1");

                allimgs = allimgs.Replace("{#class_cur_item#}", "");
                allimgs = allimgs.Replace("{#zoomThumbActive#}", "");
            }
            // The gallery part is put back only when it is non-empty.
            if (allimgs.Length > 0)
                detailed = TemplateBlocks.GetTemplateremoveTemp("product_imglist", allimgs, detailed);

            detailed = detailed.Replace("{#username#}", Mvu.cUsername);
            detailed = detailed.Replace("{#user_numbers#}", uid.ToString());
            //ProductAttribute
            if (mp.cProAttribute.Length > 0)
            {
                // cProAttribute has the form "origin|brand". The brand row appears only when there
                // are exactly two parts, so "X|Y|Z" shows the origin but no brand.
                string[] temp = mp.cProAttribute.Split('|');
                //Place of Origin
                if (temp.Length > 0 && temp[0] != "")
                    detailed = detailed.Replace("{#place_of_origin#}", "<th scope=\"row\">Place of Origin:</th><td>" + temp[0] + "</td>");
                else
                    detailed = detailed.Replace("{#place_of_origin#}", "");
                //Brand Name
                if (temp.Length == 2 && temp[1] != "")
                {
                    detailed = detailed.Replace("{#brand_name#}", "<th scope=\"row\">Brand Name:</th><td>" + temp[1] + "</td>");

                }
                else
                {
                    detailed = detailed.Replace("{#brand_name#}", "");
                }
            }
            else
            {
                detailed = detailed.Replace("{#place_of_origin#}", "");
                detailed = detailed.Replace("{#brand_name#}", "");
            }
            //Product Model
            if (mp.cProductPattern != "") detailed = detailed.Replace("{#product_model#}", "<th scope=\"row\">Model Number:</th><td>" + mp.cProductPattern + "</td>"); else detailed = detailed.Replace("{#product_model#}", "");
            //Date Joined
            if (mp.dCreateTime.ToString() != "") detailed = detailed.Replace("{#date_joined#}", "<th scope=\"row\">Date Joined:</th><td scope=\"row\">" + mp.dCreateTime.ToString() + "</td>"); else detailed = detailed.Replace("{#date_joined#}", "");

            // Trade terms are filled in a separate copy of the "replace_block_null" part of the
            // detail block and put back afterwards.
            string br = TemplateBlocks.GetTemplateremoveBody("replace_block_null", detailed);
            //Price
            if (mp.cPrice.Trim().Length > 0)
            {
                // Price has the form "currency|low|high": "1|10|20" gives "USD | 10|20|", and
                // dropping the last character gives "USD | 10|20".
                string[] temp = mp.cPrice.Split('|');
                price = string.Empty;
                if (temp.Length > 0)
                {
                    if (Validator.IsInt(temp[0]))
                    {
                        if (Convert.ToInt32(temp[0]) < PriceTerms.Length)
                            price += PriceTerms[Convert.ToInt32(temp[0])] + " | ";
                    }
                }
                if (temp.Length > 1 && !string.IsNullOrWhiteSpace(temp[1]))
                {
                    price += temp[1] + "|";
                }
                if (temp.Length > 2 && !string.IsNullOrWhiteSpace(temp[2]))
                {
                    price += temp[2] + "|";
                }
                if (price.Trim().Length > 0) price = price.Substring(0, price.Length - 1);
                // A currency code alone, such as "1", becomes "USD | " and then "USD |" after the
                // last character is dropped.
                if (price != "") br = br.Replace("{#price_terms#}", "<th scope=\"row\">Price Terms:</th><td scope=\"row\">" + price + "</td>"); else br = br.Replace("{#price_terms#}", "");
            }
            else
                br = br.Replace("{#price_terms#}", "");
            //Payment Tems
            if (mp.cPayType != "") br = br.Replace("{#payment_terms#}", "<th scope=\"row\">Terms of Payment:</th><td scope=\"row\">" + mp.cPayType + "</td>"); else br = br.Replace("{#payment_terms#}", "");
            //Port
            if (mp.cHarbor != "") br = br.Replace("{#port#}", "<th scope=\"row\">Port:</th><td scope=\"row\">" + mp.cHarbor + "</td>"); else br = br.Replace("{#port#}", "");
            //Minimum Order
            if (mp.cMinOrder.Trim().Length > 0)
            {
                // Minimum order has the form "quantity|unit code|extra": "100|4" gives
                // "100|Piece/Pieces". A unit code of 0 or out of range is skipped.
                string[] temp = mp.cMinOrder.Split('|');
                maxorder = string.Empty;
                if (temp.Length > 0)
                {
                    if (!string.IsNullOrWhiteSpace(temp[0]))
                    {
                        maxorder += temp[0] + "|";
                    }
                }
                if (temp.Length > 1 && Validator.IsInt(temp[1]))
                {
                    if (temp.Length > 1 && temp[1] != "" && Convert.ToInt32(temp[1]) > 0)
                    {
                        if (Convert.ToInt32(temp[1]) < MinimumOrder.Length)
                            maxorder += MinimumOrder[Convert.ToInt32(temp[1])] + "|";
                    }
                }
                if (temp.Length > 2 && temp[2] != "" && !string.IsNullOrWhiteSpace(temp[2]))
                {
                    maxorder += temp[2] + "|";
                }
                if (maxorder.Trim().Length > 0) maxorder = maxorder.Substring(0, maxorder.Length - 1);
                if (maxorder != "") br = br.Replace("{#minimum_order#}", "<th scope=\"row\">Minimum Order:</th><td scope=\"row\">" + maxorder + "</td>"); else br = br.Replace("{#minimum_order#}", "");
            }
            else
                br = br.Replace("{#minimum_order#}", "");

            //Supply
            if (mp.cSupplierAbility.Trim().Length > 0)
            {
                // Supply ability has up to four '|' fields. The second is a SupplyAbility index,
                // and a third field of "0" is skipped, so "500|4|0" gives "500|Piece/Pieces".
                string[] temp = mp.cSupplierAbility.Split('|');
                supply = string.Empty;
                if (temp.Length > 0 && temp[0].Trim().Length > 0) supply += temp[0] + "|";
                if (temp.Length > 1 && temp[1] != "" && Convert.ToInt32(temp[1]) > 0) supply += SupplyAbility[Convert.ToInt32(temp[1])] + "|";
                if (temp.Length > 2 && temp[2] != "0") supply += temp[2] + "|";
                if (temp.Length > 3 && temp[3].Trim().Length > 0) supply += temp[3] + "|";
                if (supply.Trim().Length > 0) supply = supply.Substring(0, supply.Length - 1);
                if (supply != "") br = br.Replace("{#supply_ability#}", "<th scope=\"row\">Supply Ability:</th><td scope=\"row\">" + supply + "</td>"); else br = br.Replace("{#supply_ability#}", "");
            }
            else
                br = br.Replace("{#supply_ability#}", "");
            //Common Packing Instruction
            if (mp.cCommonPackInstruction != "") br = br.Replace("{#packaging#}", "<th scope=\"row\">Packaging:</th><td scope=\"row\">" + mp.cCommonPackInstruction + "</td>"); else br = br.Replace("{#packaging#}", "");
            //Limitted SendTime
            if (mp.cLimittedSendTime != "") br = br.Replace("{#delivery_lead_time#}", "<th scope=\"row\">Delivery Lead Time:</th><td scope=\"row\">" + mp.cLimittedSendTime + "</td>"); else br = br.Replace("{#delivery_lead_time#}", "");

            // The filled trade-terms part replaces its block inside the detail string before the
            // description goes in.
            detailed = TemplateBlocks.GetTemplateremoveTemp("replace_block_null", br, detailed);
            // The stored description is HTML-decoded through the request context, so it is
            // rendered as markup.
            detailed = detailed.Replace("{#detailed_product_description#}", context2.Server.HtmlDecode(mp.cDetails));


            //Prew Next question
            detailed = PageNavigation(detailed, uid, cid, Pid, "");


            //Trade Leads
            int tradeleads = 0;
            // The selling leads link appears only when the count of the company's supply records
            // with iSistate below 2 is non-zero. The previous and next links set just above carry
            // no extra path segment.
            if (Mvu.iState == 1) tradeleads = new TT2011.BLL.B_SupplyInformation().SupplyCount("iUid=" + uid + " and iSistate<2");
            // A zero count removes the token, so no ", Selling Leads (0)" text is shown.
            if (tradeleads == 0) detailed = detailed.Replace("{#selling_leads_count#}", "");
            else
                detailed = detailed.Replace("{#selling_leads_count#}", ", <a href=\"" + HttpWebSite + "/tradeleads_list/u" + uid + "/all-tradeleads.html\">Selling Leads</a> (" + tradeleads + ")");

            //Country
            if (Mvu.cFullName != "")
                detailed = detailed.Replace("{#country#}", Mvu.cFullName);
            else
                detailed = detailed.Replace("{#country#}", "");
            // {#forcountry#} gets the slug form of the country name for use in URLs.
            detailed = detailed.Replace("{#forcountry#}", Pfor.FormatUrl(Mvu.cFullName));
            //Business Type
            string stri = string.Empty;
            if (Mvu.cBusinessModel.Length > 0)
            {
                string[] strb = Mvu.cBusinessModel.Split(',');
                for (int j = 0; j < strb.Length; j++)
                {
                    if (Validator.IsInt(strb[j]))
                    {
                        if (Convert.ToInt32(strb[j]) < BusinessType.Length)
                            stri += BusinessType[Convert.ToInt32(strb[j])] + "    ";
                    }
                }
            }
            // Business types here are joined with four spaces, unlike the commas used in
            // ComFounda.
            if (stri != "") detailed = detailed.Replace("{#business_type#}", "<th scope=\"row\">Business Type:</th><td scope=\"row\"><b>" + stri + "</b></td>"); else detailed = detailed.Replace("{#business_type#}", "");
            //Number of Employees
            if (Mvu.iStaffCount < NumberOfEmployees.Length && Mvu.iStaffCount > 0) detailed = detailed.Replace("{#employees_number#}", "<th>Number of Employees:</th><td><b>" + NumberOfEmployees[Mvu.iStaffCount] + "</b></td>"); else detailed = detailed.Replace("{#employees_number#}", "");
            //关键词循环
            string[] strh = null;
            strh = keywords.Replace(",", ";").Split(';');
            string a1 = string.Empty;
            for (int j = 0; j < strh.Length; j++)
            {
                if (strh[j].Trim() != "")
                {
                    // Keywords are trimmed and blank entries skipped; each becomes a -products
                    // link, and the final comma is removed below.
                    a1 += "<a href=\"" + HttpWebSite + "/" + Pfor.FormatUrl(strh[j].Trim()) + "-products/\" title=\"" + strh[j].Trim() + "\">" + strh[j].Trim() + "</a>,";
                }
            }
            if (a1.Length > 0) a1 = a1.Substring(0, a1.Length - 1);
            detailed = detailed.Replace("{#related_tags_Search#}", a1);
            // The detail block goes back into the page before the shared blocks run.
            htm = TemplateBlocks.GetTempletelateTemp("company_detail", detailed, htm);
            // The breadcrumb uses the product's industry and category, and any {#user_numbers#}
            // tokens still in the page are filled next.
            htm = Navigations(htm, uid, Convert.ToInt32(industryId), cid);
            htm = htm.Replace("{#user_numbers#}", uid.ToString());
            htm = Other_Related_Products(htm, uid, cid, Pid, Mvu.iState);
            // Related terms use the caller's key, not the product keywords.
            htm = RelatedItems(htm, PageSum, PageSize, key);
            string key1 = key;
            // ContactUs receives the product keywords and category id for its product_detail.htm
            // branch.
            htm = product_Group(htm, uid, 1, ref key1);
            htm = ContactUs(uid, htm, "", pagecode, key1, keywords, cid);
            htm = Spotlight_Products(htm);

            // Any picture token still left in the page, such as one from a thumbnail whose path
            // failed the checks, becomes "1".
            htm = htm.Replace("{#ProductPic#}", "1");
            return htm;
        }

        /// <summary>
        /// 产品详情
        /// </summary>
        /// <param name="html">模板</param> 
        /// <param name="uid">uid</param>
        /// <param name="PageSum">pagenum</param>
        /// <param name="PageSize">pagesie</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Product_ViewReplace(string html, int uid, int PageSum, int PageSize, int Pid, string key, string pagecode)
        {
            // Lighter product view page: only the first photo, no attributes or trade terms, no
            // related terms block, and neighbour links that include the country slug.
            Mvu = Bvu.GetModelCache(uid.ToString());
            RewriteIfNull(Mvu, "userid_error");
            if (!(Mvu.iState == 1)) ErrorRedirect.Rewrite("product_error");//已经检查过产品禁用的问题了，这儿应该不用再判断了,可有可无，
            string htm = string.Empty;
            string detailed = string.Empty;
            string industryId = string.Empty;
            string industry = string.Empty;
            string newpro = string.Empty;
            string relatedpro = string.Empty;
            string bulletin = string.Empty;
            string strstart = string.Empty;
            string strend = string.Empty;
            string price = string.Empty;
            string maxorder = string.Empty;
            string supply = string.Empty;
            int cid = 0;
            string[] tempnames = new string[] { "", "", "", "" };
            htm = html;
            string[] name = new string[] { "", "", "" };

            //标签页面优化数据库中取
            htm = PublicSeo(htm, name, uid, PageSum, pagecode);
            //获取公用标签
            htm = PublicTop(htm, uid);
            htm = GoogleAD(htm);
            //滚动产品列表
            htm = RollingProductsList(htm, uid, Mvu.iState);
            // A null product triggers a rewrite with "Product_id_error".
            mp = Bp.GetModel(Pid);
            RewriteIfNull(mp, "Product_id_error");
            detailed = TemplateBlocks.GetTempletelateBody("company_detail", htm);
            industryId = mp.iIndustry.ToString();
            string keywords = mp.cKeywords.ToString();
            cid = mp.iCID;
            detailed = detailed.Replace("{#ProductName#}", FormatUrls(mp.cProductName));
            detailed = detailed.Replace("{#ProductID#}", mp.iPid.ToString());
            detailed = detailed.Replace("{#ProductNameUrl#}", FormatUrls(Pfor.FormatUrl(mp.cProductName)));
            detailed = detailed.Replace("{#imagesite#}", ImageWebSite);
            // Unlike the detail page, the page-level name passes through FormatUrls once.
            htm = htm.Replace("{#ProductName#}", FormatUrls(mp.cProductName));

            if (mp.cPhotoUrls.Length > 0)
            {
                string[] tempurls = tempnames;
                string[] Imgname = mp.cPhotoUrls.Split(';');
                // Only the first ';'-separated photo is used; an empty first entry keeps the four
                // empty strings and falls to the default "1".
                if (Imgname[0].Length > 0)
                {
                    tempurls = Imgname[0].Split('/');
                }
                if (tempurls.Length > 3 && tempurls[3].IndexOf(".") > 0)
                {
                    detailed = detailed.Replace("{#ProductPic#}", tempurls[3].Substring(0, tempurls[3].IndexOf(".")));
                }
                else
                {
                    detailed = detailed.Replace("{#ProductPic#}", "1");
                }
            }
            else
            {
                detailed = detailed.Replace("{#ProductPic#}", "1");
            }
            detailed = detailed.Replace("{#username#}", UserName);
            detailed = detailed.Replace("{#user_numbers#}", uid.ToString());
            //Date Joined
            if (mp.dCreateTime.ToString() != "") detailed = detailed.Replace("{#date_joined#}", "<th scope=\"row\"> Date Joined:</th><td scope=\"row\">" + mp.dCreateTime.ToString() + "</td>"); else detailed = detailed.Replace("{#date_joined#}", "");

            //Prew Next question
            detailed = PageNavigation(detailed, uid, cid, Pid, Pfor.FormatUrl(Mvu.cFullName));
            //Trade Leads
            int tradeleads = 0;
            // Trade leads are counted the same way as on the detail page and shown only when
            // non-zero.
            if (Mvu.iState == 1) tradeleads = new TT2011.BLL.B_SupplyInformation().SupplyCount("iUid=" + uid + " and iSistate<2");
            if (tradeleads == 0) detailed = detailed.Replace("{#selling_leads_count#}", "");
            else
                detailed = detailed.Replace("{#selling_leads_count#}", ", <a href=\"" + HttpWebSite + "/tradeleads_list/u" + uid + "/all-tradeleads.html\">Selling Leads</a> (" + tradeleads + ")");
            //Country
            if (Mvu.cFullName != "") detailed = detailed.Replace("{#country#}", Mvu.cFullName); else detailed = detailed.Replace("{#country#}", "");
            //Business Type
            string stri = string.Empty;
            if (Mvu.cBusinessModel.Length > 0)
            {
                string[] strb = Mvu.cBusinessModel.Split(',');
                for (int j = 0; j < strb.Length; j++)
                {
                    if (Validator.IsInt(strb[j]))
                    {
                        if (Convert.ToInt32(strb[j]) < BusinessType.Length)
                            stri += BusinessType[Convert.ToInt32(strb[j])] + "    ";
                    }
                }
            }
            // Business types are joined with four spaces, as on the detail page.
            if (stri != "") detailed = detailed.Replace("{#business_type#}", "<th scope=\"row\">Business Type:</th><td scope=\"row\"><b>" + stri + "</b></td>"); else detailed = detailed.Replace("{#business_type#}", "");
            //Number of Employees
            if (Mvu.iStaffCount < NumberOfEmployees.Length && Mvu.iStaffCount > 0) detailed = detailed.Replace("{#employees_number#}", "<th>Number of Employees:</th><td><b>" + NumberOfEmployees[Mvu.iStaffCount] + "</b></td>"); else detailed = detailed.Replace("{#employees_number#}", "");
            //关键词循环
            string[] strh = null;
            strh = keywords.Replace(",", ";").Split(';');
            string a1 = string.Empty;
            for (int j = 0; j < strh.Length; j++)
            {
                if (!string.IsNullOrEmpty(strh[j]))
                {
                    // Keywords are used untrimmed here, and only truly empty entries are skipped,
                    // unlike the detail page, which trims.
                    a1 += "<a href=\"" + HttpWebSite + "/" + Pfor.FormatUrl(strh[j]) + "-products/\" title=\"" + strh[j] + "\">" + strh[j] + "</a>,";
                }
            }
            if (a1.Length > 0) a1 = a1.Substring(0, a1.Length - 1);
            detailed = detailed.Replace("{#related_tags_Search#}", a1);
            // The view block goes back into the page, then the breadcrumb, related products,
            // category menu, contact card and spotlight follow.
            htm = TemplateBlocks.GetTempletelateTemp("company_detail", detailed, htm);
            htm = Navigations(htm, uid, Convert.ToInt32(industryId), cid);
            htm = htm.Replace("{#user_numbers#}", uid.ToString());
            htm = Other_Related_Products(htm, uid, cid, Pid, Mvu.iState);
            string key1 = key;
            htm = product_Group(htm, uid, 1, ref key1);
            htm = ContactUs(uid, htm, "", pagecode, key1, keywords, cid);
            htm = Spotlight_Products(htm);
            return htm;
        }
        /// <summary>
        /// Replaces single quote, '!', ';', '[' and ']' with '-', then collapses "--" once: "a;!b"
        /// becomes "a--b" and then "a-b".
        /// </summary>
        private string FormatUrls(string val)
        {
            return val.Replace("'", "-").Replace("!", "-").Replace(";", "-").Replace("[", "-").Replace("]", "-").Replace("--", "-");
        }
    }
}
