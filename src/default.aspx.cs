/*
 * Fills the home page. SEO data is set on every request, while the initial GET binds five
 * sections: upcoming trade shows, newest products, newest buy requests, featured keyword links and
 * recent news. Each bind method fills its repeater from a DataSet only if the set has a table,
 * then disposes it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.Model;
using TT2011.BLL;
using TT2011.WebBaseLib;


namespace EvmeTro
{
    public partial class _default : PageSeo
    {
        PubFormatter pf = new PubFormatter();
        /// <summary>
        /// Month abbreviations, read by Date at the month number minus 1.
        /// </summary>
        public string[] txtMonth = "Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec".Split(new char[] { ',' });
        /// <summary>
        /// Accumulated list-item HTML for the featured keywords; it stays null when there are none.
        /// </summary>
        public string featprotext;

        protected void Page_Load(object sender, EventArgs e)
        {
            string[] ss = new string[] { "",
        "",
        "",
        "" };
            SEO("default.aspx", ss);


            // Binding happens only on the first GET, not on postbacks.
            if (!IsPostBack)
            {
                BindTrade();
                BindNewProduct();
                BindNewBuy();
                BindfeatProText();
                BindNews();
            }
        }
        /// <summary>
        /// 最新展会
        /// </summary>
        public void BindTrade()
        {
            // Keeps trade shows whose start is after today, ordered by start time, with the first
            // argument 4; the date text follows the server's current culture.
            DataSet ds = new B_TradeShow().GetDrList1(4, "dTsBegintime >'" + DateTime.Now.ToShortDateString() + "'", "dTsBegintime");
            if (ds.Tables.Count > 0)
            {
                re_trade.DataSource = ds.Tables[0];
                re_trade.DataBind();
            }
            ds.Dispose();
        }
        /// <summary>
        /// 最新产品
        /// </summary>
        public void BindNewProduct()
        {
            DataSet ds = new B_Products().GetDrList2();

            if (ds.Tables.Count > 0)
            {
                re_pro.DataSource = ds.Tables[0];
                re_pro.DataBind();
            }
            ds.Dispose();

        }
        /// <summary>
        /// 热度产品
        /// </summary>
        public void BindfeatProText()
        {
            B_PublicLabel bpl = new B_PublicLabel();
            // Keywords come from a label record looked up by the key "featuredproductbyindex".
            M_PublicLabel mPL = bpl.GetModelCache("featuredproductbyindex");
            if (!string.IsNullOrEmpty(mPL.cKeyWordss))
            {
                // Commas and semicolons both separate keywords. Each keyword becomes a list item
                // linking to its lowercased products page in a new tab.
                string[] keywords = mPL.cKeyWordss.Replace(",", ";").Split(new char[] { ';' });

                if (keywords.Length > 0 && !string.IsNullOrEmpty(keywords[0]))
                {
                    for (int i = 0; i < keywords.Length; i++)
                    {
                        featprotext = featprotext + "<li><a title=\"" + keywords[i] + "\" href=\""+AppConfig.HttpWebSite+"/" + Forma(keywords[i]) + "-products/\" target=\"_blank\">" + keywords[i] + "</a></li>";
                    }
                }
            }

        }

        /// <summary>
        /// 最新求购
        /// </summary>
        public void BindNewBuy()
        {
            DataSet ds = new B_BuyInformation().GetDrList2();
            if (ds.Tables.Count > 0)
            {
                // The whole DataSet is bound; with no DataMember set, the repeater uses its first
                // table.
                re_buy.DataSource = ds;
                re_buy.DataBind();
            }
            ds.Dispose();

        }
        /// <summary>
        /// 贸易快讯
        /// </summary>
        public void BindNews()
        {
            // Keeps news items created before now with iSstate equal to 1, newest first, with the
            // first argument 4.
            DataSet ds = new B_SystemNews().GetDrList1(4, "dScreate < '" + DateTime.Now + "' and iSstate=1", "dScreate desc");
            if (ds.Tables.Count > 0)
            {
                re_news.DataSource = ds.Tables[0];
                re_news.DataBind();
            }
            ds.Dispose();
        }


        public string Forma(string str)
        {
            // Lowercases before formatting so featured links match the lowercase canonical URLs.
            return pf.FormatUrl(str.ToLower());
        }

        /// <summary>
        /// 日期
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string Date(string str)
        {
            // Empty input gives ""; otherwise it returns a two-digit day and a month abbreviation,
            // so day 5 of month 3 gives "05-Mar". Text that cannot be parsed as a date throws.
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            else
            {
                DateTime dt = Convert.ToDateTime(str);
                return dt.Day.ToString("d2") + "-" + txtMonth[dt.Month - 1];
            }

        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string Format(string str, int length)
        {
            // Text longer than length is cut and gets "...": with length 10, a 14-character string
            // yields its first 10 characters plus "...". Both branches pass through ShowData.
            return str.Length > length ? PubWebDP.ShowData(str.Substring(0, length)) + "..." : PubWebDP.ShowData(str);
        }

        public string GetFormatURL(string str)
        {
            // Null or empty input returns "" before the formatter is called.
            if (!string.IsNullOrEmpty(str))
                return pf.FormatUrl(str);
            else
                return "";
        }

        /// <summary>
        /// 返回TT或WBS产品URL
        /// </summary>
        /// <param name="iId">产品ID</param>
        /// <param name="iUid">用户ID</param>
        /// <param name="cProName">产品名称</param>
        /// <returns></returns>
        public string ReturnTTorWbsProUrl(string iId, string iUid, string cProName)
        {
            // Always builds the on-site product URL; for example, user 7 with product 9 gives
            // "/products/u7p9/<name slug>.html".
            return AppConfig.HttpWebSite+"/products/u" + iUid+ "p" + iId + "/" + GetFormatURL(cProName) + ".html";
        }

    }
}
