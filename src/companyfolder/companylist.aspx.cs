/*
 * Renders one page of the company list. Page_Load reads the page number from the query string,
 * then LoadCompany pages a joined company query through PageCut into the CompanyList repeater.
 * PageCut also hands back the total row count in _count, which GetCurrentPage later turns into a
 * page count and pager links. The other public methods turn row values into HTML fragments: tag
 * links and supplier badges.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using TT2011.WebBaseLib;
using TT2011.BLL;

namespace EvmeTro.companyfolder
{
    public partial class companylist : TT2011.BLL.PageSeo
    {
        public PubFormatter pf = new PubFormatter();
        #region 
        private int _page = 1;
        /// <summary>
        /// Ten rows per page, used both for fetching the rows and for the page count.
        /// </summary>
        private int _pagesize = 10;
        /// <summary>
        /// Total matching rows, set through the out parameter of PageCut in LoadCompany; it stays 0
        /// until LoadCompany has run.
        /// </summary>
        private int _count = 0;
        /// <summary>
        /// Filled only inside GetCurrentPage, not while loading.
        /// </summary>
        private int _pagecount = 0;

        #endregion

        /// <summary>
        /// 公司超市页面调用函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // RequestInfo has to run first because LoadCompany pages by _page.
            RequestInfo();
            LoadCompany();
        }

        /// <summary>
        /// 请求参数
        /// </summary>
        private void RequestInfo()
        {
            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            // A parsed value of 0 becomes page 1; any other value, negative ones included, is kept
            // as read.
            _page = _page == 0 ? 1 : _page;
        }

        /// <summary>
        /// 读取公司库中的公司列表(公司超市)
        /// </summary>
        private void LoadCompany()
        {
            /*链接数据库*/
            string _tab = "ComFounda cf left join MemberServiceData..WBSDomain wbs on cf.iUid=wbs.iUid LEFT join MemberServiceData..ExhibitionMembers tt on cf.iUid=tt.iUid";
            //获取的数据字段 
            string _fldName = "iCfid,cName,cMainSell,cMainBuy,cFullName,cProvince,cCity,cLogoUrl,cDesc,iElevel,dWdend";
            //主键 
            string _fldSort = "iCfid";
            //条件
            string _strWhere = " where 1=1 ";
            //排序
            string _fldOrder = " order by iCfid desc";
            //执行存储过程
            DataTable dt = PubWebControlsFunc.PageCut(DbHelperServer.eConfig.evmetro, _tab, _fldName, _fldSort, _strWhere, _fldOrder, _page, _pagesize, out _count);
            //绑定数据
            CompanyList.DataSource = dt;
            // The join pulls in rows from two tables in the MemberServiceData database, matched on
            // iUid. The ' where 1=1 ' condition filters nothing, so every company row is counted,
            // and the highest iCfid comes first.
            CompanyList.DataBind();
            //清理空间
            dt.Clear();
            // The repeater builds its items during DataBind, so the table can be cleared and
            // released right after.
            dt.Dispose();
        }

        /// <summary>
        /// 计算总共有多少页数
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPage()
        {
            // Rounds up with integer division: 25 rows at 10 per page give 24/10+1 = 3 pages, and
            // 20 rows give 2. Zero rows give -1/10+1 = 1, because C# division truncates toward
            // zero.
            _pagecount = (_count - 1) / _pagesize + 1;
            return pf.TagsCurrentPage(_pagecount, _pagesize, _page, AppConfig.HttpWebSite + "/profile_dir/$page$.html", AppConfig.HttpWebSite + "/profile_dir/");
        }
        /// <summary>
        /// 格式化TAGS变为连接
        /// </summary>
        /// <param name="tagstr"></param>
        /// <returns></returns>
        public string FormatTagsLinks(string tagstr)
        {
            string tags = "";
            string[] str = tagstr.Split(';');
            for (int i = 0; i < str.Length; i++)
            {
                // Each ';'-separated piece becomes its own anchor, with nothing placed between
                // anchors; 'a;b;' yields three anchors, the last built from an empty piece.
                tags += string.Format("<a href=\"{2}/{1}-products/\">{0}</a>", str[i], pf.FormatUrl(str[i]), AppConfig.HttpWebSite);
            }
            return tags;
        }

        /// <summary>
        /// 获取TT或者泛维平台的类型
        /// </summary>
        /// <param name="itype"></param>
        /// <returns></returns>
        public string Type(string itype)
        {
            string Result = "";
            // Only an empty string gets the two badge blocks; null or any other text returns an
            // empty string.
            if (itype == "")
            {
                Result = "<div class=\"wbs\"><a href=\"http://about.markethub.example\" target=\"_blank\" rel=\"nofollow\">Market Hub</a></div>";
                Result += "<div class=\"au\"><a href=\"http://about.markethub.example/auditeden/\" target=\"_blank\" rel=\"nofollow\">Audited Supplier</a></div>";
            }
            else
            {
                Result = "";
            }
            return Result;
        }
        /// <summary>
        /// 获取供应的等级
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public string TypeLevel(string level)
        {
            string Result = "";
            // Only '2' produces the gold badge; '0', '1' and any unmatched value leave the result
            // empty.
            switch (level)
            {
                case "0":
                    Result = "";
                    break;
                case "1":
                    Result = "";
                    break;
                case "2":
                    Result = "<div class=\"gm\"><a href=\"http://about.markethub.example/goldsupplieren/\" target=\"_blank\" rel=\"nofollow\">Gold Supplier</a></div>";
                    break;
            }
            return Result;
        }

    }
}
