/*
 * Shows one trade show chosen by the ID query value. Page_Load rejects a non-positive id with a
 * redirect and, on first load, BindData copies the show's columns into public string fields for
 * the markup. When the hot-product column is filled, BindInd turns that id list into
 * comma-separated industry category links in focus1.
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

namespace EvmeTro.tradeshowfolder
{
    //展会名
    //组织方
    //开展时间
    //举办时间
    //展会地点
    //展会品类
    //参展规模
    //参加对象
    //展会面积
    //组织方联系电话
    //客服传真
    //展会简介
    //展会细节
    //认购细节
    //参展细节
    public partial class detail : System.Web.UI.Page
    {
        public string title = string.Empty;
        public string org = string.Empty;
        public string eventdate = string.Empty;
        public string hours = string.Empty;
        public string field = string.Empty;
        public string address = string.Empty;
        public string noe = string.Empty;
        public string noa = string.Empty;
        public string size = string.Empty;
        public string tel = string.Empty;
        public string fax = string.Empty;
        public string focus1 = string.Empty;
        public string focus2 = string.Empty;
        public string summary = string.Empty;
        public string info = string.Empty;
        public string ainfo = string.Empty;
        public string einfo = string.Empty;

        public PubFormatter pf = new PubFormatter();

        /// <summary>
        /// 重组传过来ID
        /// </summary>
        private int id
        {
            get
            {
                return pf.SafeRequestStringToInt(Request.QueryString["ID"]);
            }
        }
        /// <summary>
        /// 自带加载类型
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip BindData, so the fields stay empty on them.
            if (id > 0)
            {
                if (!IsPostBack)
                    BindData();
            }
            else
            {
                pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
        }
        /// <summary>
        /// 数据重组
        /// </summary>
        public void BindData()
        {
            DataSet ds = new TT2011.BLL.B_TradeShow().GetDrList("iTsid=" + id);
            if (ds.Tables.Count > 0)
            {
                // Each row overwrites the fields, so the last row wins if several come back.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.title = ds.Tables[0].Rows[i]["cTstitle"].ToString();
                    this.org = ds.Tables[0].Rows[i]["cOrginze"].ToString();
                    this.eventdate = ds.Tables[0].Rows[i]["cTstime"].ToString();
                    this.hours = ds.Tables[0].Rows[i]["cTshours"].ToString();
                    this.field = ds.Tables[0].Rows[i]["cTsfield"].ToString();
                    this.address = ds.Tables[0].Rows[i]["cTsaddress"].ToString();
                    this.noe = ds.Tables[0].Rows[i]["cTsbussiness"].ToString();
                    this.noa = ds.Tables[0].Rows[i]["cTsparticipants"].ToString();
                    this.size = ds.Tables[0].Rows[i]["cTsarea"].ToString();
                    this.tel = ds.Tables[0].Rows[i]["cTstel"].ToString();
                    this.fax = ds.Tables[0].Rows[i]["cTsfax"].ToString();
                    // cTspHot goes into ids rather than focus1; BindInd later builds focus1 from
                    // it.
                    this.ids = ds.Tables[0].Rows[i]["cTspHot"].ToString();
                    this.focus2 = ds.Tables[0].Rows[i]["cTscHot"].ToString();
                    this.summary = ds.Tables[0].Rows[i]["cTssummary"].ToString();
                    this.info = ds.Tables[0].Rows[i]["cTsinformation"].ToString();
                    this.ainfo = ds.Tables[0].Rows[i]["cTscInformation"].ToString();
                    this.einfo = ds.Tables[0].Rows[i]["cTsExhibitor"].ToString();
                }
            }
            // An empty id list leaves focus1 empty and avoids an empty IN clause.
            if (ids != "")
                BindInd();
            ds.Dispose();
        }
        /// <summary>
        /// 行业参数
        /// </summary>
        private string ids = string.Empty;
        public void BindInd()
        {
            DataTable dt = new TT2011.BLL.B_DirectoryIndustry().GetDsListCache(0, " iDioid in (" + ids + ")", "");
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each industry adds a link followed by a comma; for example, cFormat led
                    // gives a link to /tradeshow/category/led.html labelled with that row's cName.
                    this.focus1 += "<a href=\"/tradeshow/category/" + dr["cFormat"].ToString() + ".html\">" + dr["cName"].ToString() + "</a>,";
                }
                // Drops the trailing comma left by the loop, so two industries A and B give the
                // links A,B.
                if (focus1.Length > 0)
                    focus1 = focus1.Substring(0, focus1.Length - 1);
            }
            dt.Clear();
            dt.Dispose();
        }
    }
}
