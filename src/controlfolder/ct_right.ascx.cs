/*
 * Builds the HTML for a side panel around a search term that it reads from whichever page hosts
 * it. On load, Requests takes the term from public fields of the hosting page by reflection.
 * BindHotList (or BindDefault when there is no term) then fills keystr with a "Hot Products" link
 * list, and BindMarket fills Market with a "Global B2B Market" box. BindCompanies binds the
 * recommended-company repeater. Requests must run first because the two builders read key, and
 * both hot-list builders share the keysb buffer and leave it cleared.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TT2011.BLL;
using TT2011.Model;
using TT2011.WebBaseLib;
using System.Text;

namespace EvmeTro.controlfolder
{
    public class ct_right : System.Web.UI.UserControl
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public string keystr = string.Empty;

        /// <summary>
        /// The search term from the hosting page; it stays empty when the page exposes none of the
        /// fields Requests looks for.
        /// </summary>
        public string key = string.Empty;

        public string Market = string.Empty;//B2B市场

        /// <summary>
        /// Scratch buffer shared by BindHotList and BindDefault; each copies it into keystr and
        /// then clears it, so it is empty between calls.
        /// </summary>
        public StringBuilder keysb = new StringBuilder();

        PubFormatter pf = new PubFormatter();

        /// <summary>
        /// Number of leading related terms the loops walk, capped at 10.
        /// </summary>
        public int keyslength = 0;
        /// <summary>
        /// Backing field for ListType, which is appended to the market link path; it is empty
        /// unless something sets ListType.
        /// </summary>
        private string _listtype = string.Empty;

        /// <summary>
        /// Repeater for recommended companies; BindCompanies hides it when no rows come back.
        /// </summary>
        protected Repeater MemberList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Must run before BindHotList and BindMarket, which both depend on key.
            Requests();
            BindHotList();
            BindMarket();
            BindCompanies();//绑定推荐公司列表
        }

        #region 获取父页面请求值
        public void Requests()
        {
            // GetField returns null when the page's runtime type has no public field of that name.
            // Each later match overwrites key, so the precedence is cName, then qs, then
            // _cataname, then q. For q only, hyphens and underscores become spaces, e.g.
            // "led-lamp_bulb" becomes "led lamp bulb".
            if (!Equals(Page.GetType().GetField("q"), null))
                key = GetParentStr(Page.GetType().GetField("q").GetValue(Page)).Replace("-", " ").Replace("_", " ");
            if (!Equals(Page.GetType().GetField("_cataname"), null))
                key = GetParentStr(Page.GetType().GetField("_cataname").GetValue(Page));
            if (!Equals(Page.GetType().GetField("qs"), null))
                key = GetParentStr(Page.GetType().GetField("qs").GetValue(Page));
            if (!Equals(Page.GetType().GetField("cName"), null))
                key = GetParentStr(Page.GetType().GetField("cName").GetValue(Page));
            // The term is passed through pf.FormatUrl, and apostrophes in the result are turned
            // into spaces.
            if (!string.IsNullOrEmpty(key))
                key = pf.FormatUrl(key).Replace("'", " ");
        }
        #endregion

        /// <summary>
        /// 获取关键词相关词汇
        /// </summary>
        public void BindHotList()
        {
            // With no term, the panel shows the site-wide default keyword list instead.
            if (string.IsNullOrEmpty(key))
            {
                BindDefault();
            }
            else
            {
                B_RelatedWords RelatedWordsBll = new B_RelatedWords();
                // The cached related words may use commas or semicolons as separators, so commas
                // are turned into semicolons before the split.
                string rst = RelatedWordsBll.GetStrCache(key.Replace("-", " "));
                string[] strlist = rst.Replace(",", ";").Split(';');

                // Needs at least two pieces with a non-empty first one. A single term with no
                // separator falls through to the remote lookup below.
                if (strlist.Length > 1 && !string.IsNullOrEmpty(strlist[0]))
                {
                    keysb.Append("<ul class=\"titlec\"><li class=\"c_l\"></li><li class=\"c_t\">Hot Products</li><li class=\"c_r\"></li></ul><div class=\"box mar\"><ul class=\"hotProducts\">");
                    // At most the first 10 pieces are rendered, e.g. 14 pieces give 10 links and 3
                    // pieces give 3.
                    keyslength = strlist.Length > 10 ? 10 : strlist.Length;

                    for (int i = 0; i < keyslength; i++)
                    {
                        // Empty pieces, such as one left by a trailing separator, are skipped.
                        // Link text and title are HTML-encoded, and the link path uses the
                        // URL-formatted term.
                        if (!string.IsNullOrEmpty(strlist[i]))
                            keysb.Append(string.Format(@"<li><a title=""{0}"" href=""" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(strlist[i]), HttpUtility.HtmlEncode(pf.FormatUrl(strlist[i]))));
                    }

                    keysb.Append("</ul></div>");
                }
                else
                {
                    // Fallback fetch from the relevance service under PublicClass.Relevance,
                    // asking for up to 36 terms as plain text decoded as gb2312.
                    rst = PubFileFunc.GetFileContent(PublicClass.Relevance + "/default.aspx?key=" + pf.FormatUrl(key).Replace("-", " ") + "&count=36&xml=false", "gb2312");
                    strlist = rst.Replace(",", ";").Split(';');

                    // The reply is used only if it splits into at most 36 pieces and the first
                    // piece is non-empty.
                    if (strlist.Length <= 36 && !string.IsNullOrEmpty(strlist[0]))
                    {
                        keysb.Append("<ul class=\"titlec\"><li class=\"c_l\"></li><li class=\"c_t\">Hot Products</li><li class=\"c_r\"></li></ul><div class=\"box mar\"><ul class=\"hotProducts\">");

                        if (strlist.Length > 10)
                        {
                            // With more than 10 pieces, the last 10 are shown; e.g. 25 pieces
                            // render indexes 15 to 24.
                            for (int i = strlist.Length - 10; i < strlist.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(strlist[i]))
                                    keysb.Append(string.Format(@"<li><a title=""{0}"" href=""" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(strlist[i]), HttpUtility.HtmlEncode(pf.FormatUrl(strlist[i]))));
                            }
                        }
                        else
                        {
                            for (int i = 0; i < strlist.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(strlist[i]))
                                    keysb.Append(string.Format(@"<li><a title=""{0}"" href=""" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", HttpUtility.HtmlEncode(strlist[i]), HttpUtility.HtmlEncode(pf.FormatUrl(strlist[i]))));
                            }
                        }

                        keysb.Append("</ul></div>");
                    }
                    else
                        keystr = "";
                }

                // If neither branch appended anything, the buffer is empty and keystr ends up
                // empty.
                keystr = keysb.ToString();
                keysb.Clear();
            }
        }

        /// <summary>
        /// 绑定默认关键词
        /// </summary>
        public void BindDefault()
        {
            B_PublicLabel PublicLabelBll = new B_PublicLabel();
            // Default keywords come from the cached public label "defaulthotproducts", separated
            // by commas or semicolons.
            M_PublicLabel PublicLabelModel = PublicLabelBll.GetModelCache("defaulthotproducts");
            if (!string.IsNullOrEmpty(PublicLabelModel.cKeyWordss))
            {

                string[] strlist = PublicLabelModel.cKeyWordss.Replace(",", ";").Split(';');

                // Same acceptance rule and 10-item cap as the related-words path.
                if (strlist.Length > 1 && !string.IsNullOrEmpty(strlist[0]))
                {
                    keysb.Append("<ul class=\"titlec\"><li class=\"c_l\"></li><li class=\"c_t\">Hot Products</li><li class=\"c_r\"></li></ul><div class=\"box mar\"><ul class=\"hotProducts\">");
                    keyslength = strlist.Length > 10 ? 10 : strlist.Length;
                    for (int i = 0; i < keyslength; i++)
                    {
                        // Pieces that are empty or only whitespace produce no link.
                        if (!string.IsNullOrEmpty(strlist[i].Trim()))
                            keysb.Append(string.Format(@"<li><a title=""{0}"" href=""" + AppConfig.HttpWebSite + "/{1}-products/\">{0}</a></li>", strlist[i], pf.FormatUrl(strlist[i])));
                    }
                    keysb.Append("</ul></div>");
                }

                // keystr stays empty when the label yields fewer than two pieces or an empty first
                // piece.
                if (!string.IsNullOrEmpty(keysb.ToString()))
                    keystr = keysb.ToString();
                else
                    keystr = string.Empty;

                keysb.Clear();
            }
        }

        #region "绑定推荐公司列表"
        /// <summary>
        /// 绑定推荐公司列表
        /// </summary>
        public void BindCompanies()
        {
            // Loads a cached table of recommended companies.
            B_ComFounda ComfoundaBll = new B_ComFounda();
            //----添加推荐公司缓存
            DataTable dt = ComfoundaBll.GetDtTop6Cache();
            // The repeater is bound only when there are rows; a null or empty table hides it.
            if (dt != null && dt.Rows.Count > 0)
            {
                MemberList.DataSource = dt;
                MemberList.DataBind();
            }
            else
                MemberList.Visible = false;
            // Repeater.DataBind has already built its items from the rows, so the table can be
            // cleared and disposed here.
            if (dt != null)
            {
                dt.Clear();
                dt.Dispose();
            }
        }
        #endregion
        public void BindMarket()
        {
            // The market box appears only on pages that declare neither _cataname nor qs, so its
            // term comes from q or cName.
            if (Equals(Page.GetType().GetField("_cataname"), null) && Equals(Page.GetType().GetField("qs"), null))
            {
                // The link is "/" + formatted key + "-" + ListType + "/". With ListType empty this
                // gives a trailing hyphen, e.g. "/led-lamp-/".
                if (!string.IsNullOrEmpty(key))
                    Market = "<ul class=\"titlec\"><li class=\"c_l\"></li><li class=\"c_t\">Global B2B Market</li><li class=\"c_r\"></li></ul><div class=\"box b2b mar\"><strong>Looking For " + HttpUtility.HtmlEncode(key.Replace("-", " ")) + " ?</strong><p class=\"blink\"><a href=\"" + AppConfig.HttpWebSite + "/" + HttpUtility.HtmlEncode(pf.FormatUrl(key)) + "-" + ListType + "/\" target=\"_blank\">" + HttpUtility.HtmlEncode(key.Replace("-", " ")) + "</a> Very large towel to dry yourself after swimming</p><strong><a href=\"" + PublicClass.EvmeTroLogin + "\">My Evmetro.com</a></strong></div>";
            }
        }

        /// <summary>
        /// Turns a reflected field value into a string, mapping null to "".
        /// </summary>
        public string GetParentStr(object str)
        {
            if (Equals(str, null))
                return "";
            else
                return str.ToString();
        }
        /// <summary>
        /// 获取首页相关公司关键词
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetMemberKey(string str)
        {
            // Splits on semicolons or commas, drops empty pieces and rejoins them with commas;
            // e.g. "a;;b," gives "a,b", and input with only separators gives "".
            StringBuilder sb = new StringBuilder();
            string result = string.Empty;
            string[] strlist = str.Replace(";", ",").Split(',');
            for (int i = 0; i < strlist.Length; i++)
            {
                if (!string.IsNullOrEmpty(strlist[i]))
                    sb.Append(strlist[i] + ",");
            }
            // Removes the trailing comma left by the loop.
            if (!string.IsNullOrEmpty(sb.ToString()))
                result = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else
                result = string.Empty;

            sb.Clear();
            return result;
        }

        public string ListType
        {
            get { return _listtype; }
            set { _listtype = value; }
        }
    }
}
