/*
 * Picks one of three sell-offer user controls and adds it to Main_Box, based on the cataid,
 * cataname and page query values. With no category id, the top catalog control is shown. Otherwise
 * the category row is looked up, and the request name must equal its cFormat, or be empty with a
 * positive id and page. A matching row then chooses the control by the length of cSuperior and by
 * isNext, and it also sets the breadcrumb and the SEO text through the base class. An unknown id
 * or a name mismatch goes to pf.go301Url with the error page address.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;


using TT2011.BLL;
using TT2011.WebBaseLib;
namespace EvmeTro.selloffersfolder
{
    public partial class sells : OtherPageSeo
    {
        public string _cataname;
        public string _catarulname;
        public string _logState;
        public int _cataid;
        public int _page;
        PubFormatter pf = new PubFormatter();
        B_DirectoryIndustry bd = new B_DirectoryIndustry();
        /// <summary>
        /// Serves only as the loader for the .ascx files, while ctrl holds whichever control was
        /// loaded until it is added at the end.
        /// </summary>
        UserControl uc = new UserControl();
        Control ctrl = new Control();
        public string levelNav = string.Empty;
        /// <summary>
        /// SEO text slots; only the first is filled, with the category name.
        /// </summary>
        string[] msg = new string[] { "", "", "", "" };
        protected void Page_Load(object sender, EventArgs e)
        {
            Requests();
        }
        /// <summary>
        /// 请求参数
        /// </summary>
        public void Requests()
        {
            

            _catarulname = pf.SafeRequestStringToString(Request.QueryString["cataname"]);


            _catarulname = _catarulname.Trim();

            _cataid = pf.SafeRequestStringToInt(Request.QueryString["cataid"]);

            _page = pf.SafeRequestStringToInt(Request.QueryString["page"]);
            _page = _page == 0 ? 1 : _page;

            // Names over 50 characters are cut at their last hyphen if they contain one, otherwise
            // to exactly 50 characters.
            if (_catarulname.Length > 50)
            {
                if (_catarulname.IndexOf("-") != -1)
                    _catarulname = _catarulname.Substring(0, _catarulname.LastIndexOf("-"));
                else
                    _catarulname = _catarulname.Substring(0, 50);
            }

            if(_cataid == 0)
            {
                ctrl = uc.LoadControl("/controlfolder/selloffers/catalog.ascx");
                _logState = string.Empty;
                base.SEO("SellOfferDir", msg);
            }
            else
            {
                _logState = "<div id=\"logState_seo_top_line\"></div>";
                //取得当前类目信息
                DataSet ds = bd.ReturnDrIsExists(_cataid);
                bool is301 = false;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Accepts the request when the name equals the stored cFormat, or when the
                    // name is empty but the id and page are both positive.
                    if (ds.Tables[0].Rows[0]["cFormat"].ToString() == _catarulname || (_cataid > 0 && _page >0 && string.IsNullOrEmpty(_catarulname)))
                    {
                        // From here on, the stored values replace the ones taken from the request.
                        _catarulname = ds.Tables[0].Rows[0]["cFormat"].ToString();
                        _cataname = ds.Tables[0].Rows[0]["cName"].ToString();
                        _cataid = Convert.ToInt32(ds.Tables[0].Rows[0]["iDioid"]);
                        levelNav = GetNav(ds.Tables[0].Rows[0]["cSuperior"].ToString());
                        // The same cSuperior length of 4 is the filter that show_right uses to
                        // list industries, and such rows get the catalog control.
                        if (ds.Tables[0].Rows[0]["cSuperior"].ToString().Length == 4)
                        {
                            ctrl = uc.LoadControl("/controlfolder/selloffers/catalog.ascx");
                            msg[0] = _cataname;
                            base.SEO("SellOffercatalog", msg);
                        }
                        else
                        {
                            // A non-empty isNext selects list.ascx, otherwise list_view.ascx,
                            // which also passes the page number to SEO.
                            if (ds.Tables[0].Rows[0]["isNext"].ToString().Length > 0)
                            {
                                // A literal page value of "0" or "1" is redirected to the address
                                // without a page number. Passing true ends the response.
                                if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
                                    Response.Redirect(AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/" + _catarulname + ".html", true);

                                ctrl = uc.LoadControl("/controlfolder/selloffers/list.ascx");
                                msg[0] = _cataname;
                                base.SEO("SellOffercatalog", msg);
                            }
                            else
                            {
                                if (Request.QueryString["page"] == "0" || Request.QueryString["page"] == "1")
                                    Response.Redirect(AppConfig.HttpWebSite + "/selloffer_dir/" + _cataid + "/" + _catarulname + ".html", true);

                                ctrl = uc.LoadControl("/controlfolder/selloffers/list_view.ascx");
                                msg[0] = _cataname;
                                base.SEO("SellOfferlist", msg,_page);
                            }
                        }
                    }
                    else
                    {
                        is301 = true;
                    }
                }
                else
                {
                    is301 = true;
                }

                if (is301)
                    pf.go301Url("/error.aspx?meg=" + Request.Url);
            }

            // These two header and side controls are set the same way for every branch.
            ct_right1.ListType = "products";
            ct_head_selloffer1.ListType = "Exporters & Wholesalers";

            Main_Box.Controls.Add(ctrl);
        }
        /// <summary>
        /// 导航链接
        /// </summary>
        /// <param name="lev">父类编码</param>
        /// <returns></returns>
        public string GetNav(string lev)
        {
            string result = string.Empty;
            // Appends a » link for each ancestor row with a non-empty name, in the order returned,
            // and gives an empty string when there are no rows.
            DataSet ds = bd.GetNavPath(lev);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[i]["cName"].ToString()))
                    {
                        result = result + " &raquo; <a href=\"" + AppConfig.HttpWebSite + "/selloffer_dir/" + ds.Tables[0].Rows[i]["iDioid"] + "/" + ds.Tables[0].Rows[i]["cFormat"] + ".html\" title=\"" + ds.Tables[0].Rows[i]["cName"] + "\">" + ds.Tables[0].Rows[i]["cName"] + "</a>";
                    }
                }
            }
            ds.Dispose();
            return result;
        }
    }
}
