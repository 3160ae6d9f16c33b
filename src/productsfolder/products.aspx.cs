/*
 * Product directory page that picks a user control from the "cataid" and "cataname" query values
 * and adds it to Main_Box. With no category id it shows the catalog control. Otherwise it looks up
 * the category through B_DirectoryIndustry and accepts it only if the URL name matches the stored
 * cFormat, or if no name was given. It then picks the catalog, list or list_view control from the
 * category's cSuperior and isNext values, builds the breadcrumb with GetNav and passes the
 * category name to base.SEO. An unknown category or a mismatched name goes to the error page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
using TT2011.BLL;

namespace EvmeTro.productsfolder
{
   public class products : TT2011.BLL.OtherPageSeo
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_head_products ct_head_products1;
        protected System.Web.UI.WebControls.Panel Main_Box;
        protected EvmeTro.controlfolder.ct_right ct_right1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        /// <summary>
        /// Breadcrumb HTML produced by GetNav for the current category.
        /// </summary>
        public string levelNav = string.Empty;
        PubFormatter pf = new PubFormatter();
        /// <summary>
        /// uc is a new UserControl used only to call LoadControl. ctrl starts as an empty Control
        /// and is replaced by whichever control Requests loads before adding it to Main_Box.
        /// </summary>
        System.Web.UI.UserControl uc = new UserControl();
        System.Web.UI.Control ctrl = new Control();

        //分类名称
        public string _cataname;
        //填的分类名
        public string _catarulname;
        //登陆状态
        public string _logState;
        //分类ID
        public int _cataid;
        //分页
        public int _page;
        B_DirectoryIndustry bd = new B_DirectoryIndustry();
        //SEO 参数
        private string[] msg = new string[4] { "", "", "", "" };
        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
        }
       #region 产品列表
        public void Requests()
        {
            this._catarulname = pf.SafeRequestStringToString(Request.QueryString["cataname"]);
            this._catarulname = this._catarulname.Trim();
            this._cataid = pf.SafeRequestStringToInt(Request.QueryString["cataid"]);
            this._page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            this._page = _page == 0 ? 1 : _page;
            // Names over 50 characters are cut at their last hyphen, or to 50 characters when they
            // contain no hyphen. For example, "steel-pipe-...-fittings" keeps everything before
            // the final "-fittings".
            if (this._catarulname.Length > 50)
            {
                if (this._catarulname.IndexOf("-") == -1)
                    this._catarulname = this._catarulname.Substring(0, 50);
                else
                    this._catarulname = this._catarulname.Substring(0, this._catarulname.LastIndexOf("-"));
            }


            // A category id of 0 means the top-level directory, which uses the catalog control and
            // "ProductDir" SEO.
            if (this._cataid == 0)//分类目录
            {
                ctrl = uc.LoadControl("/controlfolder/products/catalog.ascx");
                _logState = string.Empty;
                base.SEO("ProductDir", msg);
            }
            else
            {
                //登陆状态
                _logState = "<div id=\"logState_seo_top_line\"></div>";
                #region 执行查询
                DataSet ds = bd.ReturnDrIsExists(this._cataid);
                bool notfind = false;
                //有所属分类查询--------------
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The second alternative admits a request that carries an id but no name.
                        // The stored cFormat then becomes the name used in later URLs.
                        if (ds.Tables[0].Rows[0]["cFormat"].ToString() == this._catarulname || (this._cataid > 0 && this._page > 0 && string.IsNullOrEmpty(this._catarulname)))
                        {
                            // The stored values overwrite the request values, so redirects and SEO
                            // use the database's name and id.
                            this._catarulname = ds.Tables[0].Rows[0]["cFormat"].ToString();
                            this._cataname = ds.Tables[0].Rows[0]["cName"].ToString();
                            this._cataid = Convert.ToInt32(ds.Tables[0].Rows[0]["iDioid"]);//传参
                            levelNav = GetNav(ds.Tables[0].Rows[0]["cSuperior"].ToString());//导航

                            // A cSuperior value exactly four characters long selects the catalog
                            // control instead of a product list.
                            if (ds.Tables[0].Rows[0]["cSuperior"].ToString().Length == 4)//再分类
                            {
                                ctrl = uc.LoadControl("/controlfolder/products/catalog.ascx");
                                this.msg[0] = this._cataname;
                                base.SEO("ProductCalalog", msg);
                            }
                            else
                            {
                                //有下级
                                if (ds.Tables[0].Rows[0]["isNext"].ToString().Length > 0)
                                {
                                    // This compares the raw query text, not _page. An explicit
                                    // page 0 or 1 is redirected to the page-less URL so the first
                                    // page has one address, while a missing page parameter is not
                                    // redirected. Passing true ends the response, so the lines
                                    // below do not run after a redirect.
                                    if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
                                    {
                                        Response.Redirect(AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _catarulname + ".html",true);
                                    }
                                    ctrl = uc.LoadControl("/controlfolder/products/list.ascx");
                                    this.msg[0] = this._cataname;
                                    base.SEO("ProductCalalog", msg, this._page);
                                }
                                else//无下级
                                {
                                    if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
                                    {
                                        Response.Redirect(AppConfig.HttpWebSite + "/product_dir/" + _cataid + "/" + _catarulname + ".html",true);
                                    }
                                    ctrl = uc.LoadControl("/controlfolder/products/list_view.ascx");
                                    this.msg[0] = this._cataname;
                                    base.SEO("ProductList", msg);
                                }
                            }
                        }
                        else
                        {
                            notfind = true;
                        }
                    }
                    else
                    {
                        notfind = true;
                    }
                }
                else
                {
                    notfind = true;
                }
                ds.Dispose();
                #endregion


                // Set when the lookup returns no table or no row, or when the URL name does not
                // match the stored cFormat.
                if (notfind)
                    pf.go301Url("/error.aspx?meg=" + Request.Url);
            }
                // Runs on every path, including the top-level directory case.
                ct_right1.ListType = "products";
                ct_head_products1.ListType = "Exporters & Wholesalers";
                this.Main_Box.Controls.Add(ctrl);
        }

        #region 获得导航

        /// <summary>
        /// Builds one " » " link per row returned by GetNavPath, in row order, each pointing to
        /// /product_dir/{iDioid}/{cFormat}.html. Rows with an empty cName are skipped, and no rows
        /// gives an empty string.
        /// </summary>
        public string GetNav(string lev)
        {
            string result = string.Empty;
            DataSet ds = bd.GetNavPath(lev);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if(!string.IsNullOrEmpty(ds.Tables[0].Rows[i]["cName"].ToString()))
                            result += " &raquo; <a href=\"" + AppConfig.HttpWebSite + "/product_dir/" + ds.Tables[0].Rows[i]["iDioid"] + "/" + ds.Tables[0].Rows[i]["cFormat"] + ".html\" title=\"" + ds.Tables[0].Rows[i]["cName"] + "\">" + ds.Tables[0].Rows[i]["cName"] +"</a>";
                    }
                }
            }
            ds.Dispose();
            return result;
        }
        #endregion

       
        #region SEO统一传参
        /// <summary>
        /// Calls base.SEO for "ProductList" with four empty parameters.
        /// </summary>
        private void Seo()
        {
            string[] s = new string[4];
            s[0] = "";
            s[1] = "";
            s[2] = "";
            s[3] = "";
            base.SEO("ProductList", s);
        }
        #endregion


        #endregion
    }
}
