/*
 * Serves a shop showroom page by turning query parameters into a rendered HTML template.
 * ProcessRequest runs three steps in order: RequestInfo fills the instance fields (shop id, page
 * file, product, category, keyword, paging), HtmlHttpRequest fetches the template named by
 * pagecode through the cache, and GetTemplateInfo hands that HTML and the fields to the matching
 * Templates replacer. The response is then written and ended. RequestInfo must run first, because
 * pagecode is empty until it maps the pagecode query value to a file name. Bad or missing required
 * values are sent to the error page through ErrorRedirect.
 */
using System;
using System.Web;
using TT2011.Error;
using TT2011.BLL;
using TT2011.Model;
using System.Data.SqlClient;
using System.Data;
using TT2011.WebBaseLib;





namespace EvmeTro.showroomfolder
{
    public class Default1 : IHttpHandler
    {
        /// <summary>
        /// One Templates instance per handler holds all the page replacers that GetTemplateInfo
        /// chooses between.
        /// </summary>
        private Templates templates = new Templates();
        PubFormatter Pfor = new PubFormatter();
        private string HttpWebSite = AppConfig.HttpWebSite;
       
        private int _uid = 0;//普通商铺ID
        public int uid
        {
            set { _uid = value; }
            get { return _uid; }
        }

        private String _pagecode = "";
        public string pagecode
        {
            get { return _pagecode; }
            set { _pagecode = value; }
        }

        private int _pid = 0;//商品ID
        public int pid
        {
            set { _pid = value; }
            get { return _pid; }
        }

        private String _keyword = "";//搜索关键字
        public string keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        private int _categoryid = 0;
        public int categoryid
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }

        private string _companyname = "";
        public string companyname
        {
            get { return _companyname; }
            set { _companyname = value; }
        }

        private int _page = 1;
        public int page
        {
            set { _page = value; }
            get { return _page; }
        }

        /// <summary>
        /// Starts at 20, but RequestInfo always overwrites it from the query string and then
        /// applies its own floor.
        /// </summary>
        private int _pagesize = 20;
        public int pagesize
        {
            set { _pagesize = value; }
            get { return _pagesize; }
        }

        /// <summary>
        /// These are the template file names for each page code accepted in RequestInfo. They are
        /// also compared against pagecode in GetTemplateInfo to pick the replacer.
        /// </summary>
        public struct TemplateFiles
        {

            public static string srdefault = "default.htm";
            public static string srallproducts = "products.htm";
            public static string aboutus = "aboutus.htm";
            public static string contact = "contactus.htm";
            public static string shsitemap = "sitemap.htm";
            public static string certificate = "certificates.htm";
            public static string productdetail = "product_detail.htm";
            public static string productview = "product_view.htm";


        }


        //=============ProcessRequest================
        public void ProcessRequest(HttpContext context)
        {
            // Set before anything is written, so it applies to the HTML output and to the error
            // path alike.
            context.Response.ContentType = "text/html";
            //接受参数处理
            RequestInfo(context);
            //读取模版页
            string html = HtmlHttpRequest(pagecode, PublicClass.httpHallTemplateUrl);
            //处理页面
            GetTemplateInfo(html, context);
        }

        //======================HtmlHttpRequest===============
        public string HtmlHttpRequest(string PageName, string Urls)
        {
            // The template is read from "<Urls>/skin/<TemplateName>/<PageName>". PageName has to
            // be one of the TemplateFiles names set in RequestInfo.
            string tpUrl = Urls + "/skin/" + PublicClass.TemplateName + "/" + PageName;

            // The cache key is the template name plus the page file name without ".htm". For
            // example, "product_detail.htm" gives "EvmeTro_Cache_skin_<template>_product_detail".
            // Two templates with the same name share an entry.
            return CacheClass.GetCacheVal(tpUrl, "EvmeTro_Cache_skin_" + PublicClass.TemplateName + "_" + PageName.Replace(".htm", ""), "utf-8");
        }

        //=================RequestInfo============
        public void RequestInfo(HttpContext context1)
        {
            // The uid parameter is required. A missing, empty or non-positive value goes to the
            // error page with the code "user_id_error".
            if (!string.IsNullOrEmpty(PubWebDP.getQueryValue("uid")))
            {
                uid = Pfor.SafeRequestStringToInt(PubWebDP.getQueryValue("uid"));
               

                if (!(uid > 0))
                    ErrorRedirect.Rewrite("user_id_error");
            }
            else
            {
                ErrorRedirect.Rewrite("user_id_error");
            }

                string Newdomain = string.Empty;
                // The filter text is built from uid, which is already an int at this point. Only
                // the first row's cWdDomain is used when several rows match.
                DataSet dsDomain = new B_WBSDomain().GetDrList("iUid=" + uid);
                if (dsDomain.Tables.Count > 0)
                {
                    if (dsDomain.Tables[0].Rows.Count > 0)
                    {
                        Newdomain = dsDomain.Tables[0].Rows[0]["cWdDomain"].ToString();
                    }
                }
                dsDomain.Dispose();

                if (!string.IsNullOrWhiteSpace(Newdomain))
                {
                    // Redirect with endResponse true stops this request here. A shop with its own
                    // domain is never rendered by this handler, and its pagecode and other
                    // parameters are not read.
                    context1.Response.Redirect("http://" + Newdomain, true); //替换成此参数Response.End会报错，结束此进程
                }
            

            // The short pagecode value from the query string is turned into a TemplateFiles file
            // name. That file name is what HtmlHttpRequest and GetTemplateInfo use from here on.
            string code = PubWebDP.getQueryValue("pagecode");
            if (string.IsNullOrWhiteSpace(code))
                ErrorRedirect.Rewrite("parameter_error");
            else
            {
                // A pagecode outside these eight cases is sent to the error page.
                switch (code)
                {
                    case "srdefault": pagecode = TemplateFiles.srdefault;
                        break;
                    case "srallproducts": pagecode = TemplateFiles.srallproducts;
                        break;
                    case "aboutus": pagecode = TemplateFiles.aboutus;
                        break;
                    case "contact": pagecode = TemplateFiles.contact;
                        break;
                    case "shsitemap": pagecode = TemplateFiles.shsitemap;
                        break;
                    case "certificate": pagecode = TemplateFiles.certificate;
                        break;
                    case "productdetail": pagecode = TemplateFiles.productdetail;
                        break;
                    case "productview": pagecode = TemplateFiles.productview;
                        break;
                    default: ErrorRedirect.Rewrite("parameter_error");
                        break;
                }
            }





            // The pid parameter is optional. When present, it must convert to a positive number,
            // or the request goes to the error page with "product_id_error".
            if (!string.IsNullOrEmpty(PubWebDP.getQueryValue("pid")))
            {
                pid = Pfor.SafeRequestStringToInt(PubWebDP.getQueryValue("pid"));
                if (!(pid > 0))
                    ErrorRedirect.Rewrite("product_id_error");
            }

            keyword = Pfor.FormatUrl(PubWebDP.getQueryValue("keyword"));

            // The categoryid parameter follows the same rule as pid: it may be absent, but a value
            // that is present must be positive.
            if (!string.IsNullOrEmpty(PubWebDP.getQueryValue("categoryid")))
            {
                categoryid = Pfor.SafeRequestStringToInt(PubWebDP.getQueryValue("categoryid"));
                if (!(categoryid > 0))
                    ErrorRedirect.Rewrite("category_id_error");
            }

            companyname = PubWebDP.getQueryValue("cname");

            // A result of 0 becomes page 1. For example, page=0 gives 1 and page=3 stays 3. Only 0
            // is replaced, so other values pass through as converted.
            page = Pfor.SafeRequestStringToInt(PubWebDP.getQueryValue("page"));
            page = page == 0 ? 1 : page;

            pagesize = Pfor.SafeRequestStringToInt(PubWebDP.getQueryValue("pagesize"));
            // Any size below 10 falls back to 20. For example, pagesize=5 gives 20 and pagesize=10
            // stays 10. No upper limit is applied.
            pagesize = pagesize < 10 ? 20 : pagesize;



        }

        //============================GetTemplateInfo=======================
        public void GetTemplateInfo(string html, HttpContext context1)
        {
            string gethtml = string.Empty;

            // The TemplateFiles names are all distinct, so at most one of these independent checks
            // matches. If none matches, gethtml stays empty and an empty body is written.
            if (pagecode == TemplateFiles.aboutus)//公司简介
            {
                gethtml = templates.AboutusReplace(html, uid, pagecode);
            }
            if (pagecode == TemplateFiles.certificate)//公司资质
            {
                gethtml = templates.CertificatesReplace(html, uid, pagecode);
            }
            if (pagecode == TemplateFiles.contact)//联系我们
            {
                gethtml = templates.ContactsReplace(html, uid, pagecode);
            }
            if (pagecode == TemplateFiles.productdetail)//商品详细
            {
                // The detail replacer is the only one that receives the HttpContext together with
                // pid and the paging values.
                gethtml = templates.Product_DetailReplace(html, uid, page, pagesize, pid, keyword, pagecode, context1);
            }
            if (pagecode == TemplateFiles.productview)//商品图展
            {
                gethtml = templates.Product_ViewReplace(html, uid, page, pagesize, pid, keyword, pagecode);
            }
            if (pagecode == TemplateFiles.shsitemap)//网站地图
            {
                gethtml = templates.SiteMapReplace(html, uid, pagecode);
            }
            if (pagecode == TemplateFiles.srdefault)//首页
            {
                gethtml = templates.HomeReplace(html, uid, pagecode);
            }
            if (pagecode == TemplateFiles.srallproducts)//商品列表
            {
                // The product list is the only replacer given categoryid. It also receives the
                // full current request URL as a string.
                gethtml = templates.ProductReplace(html, uid, categoryid, page, pagesize, keyword, context1.Request.Url.ToString(), pagecode);
            }
            context1.Response.Write(gethtml);
            // Ending the response right after the write keeps anything else in the pipeline from
            // adding output after the page.
            context1.Response.End();
        }


        public bool IsReusable
        {
            get
            {
                // Returning false gives each request a new handler, which matters because uid,
                // pagecode and the other per-request values live in instance fields.
                return false;
            }
        }


        
    }

    public static class ErrorRedirect
    {
        /// <summary>
        /// Builds "/error.aspx?msg=" followed by the given code, such as "parameter_error", and
        /// passes it to go301Url on a fresh PubFormatter.
        /// </summary>
        public static void Rewrite(string message)
        {
            PubFormatter pf = new PubFormatter();
            pf.go301Url("/error.aspx?msg=" + message);
        }

    }
}
