/*
 * Handles sign-up form posts. It validates the fields and the image code, saves a user together
 * with company and factory records, emails an activation link, and redirects to the activation
 * page. checkForm returns the first problem found, or a duplicate warning from the user business
 * layer. RegInfo saves only when that result is empty. The id, email and action segments of the
 * redirect URLs carry the values activation.aspx decrypts and tests. Seo runs on every load that
 * is not ended by a redirect.
 */
using System;
using System.Web;
using TT2011.BLL;
using TT2011.Model;
using TT2011.WebBaseLib;
using TT2011.Error;

namespace EvmeTro
{
    public class register : PageSeo
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only posts run registration. A successful registration ends the response with
            // Response.Redirect(..., true), so Seo is not reached on that path.
            if (Page.IsPostBack)
            {
                RegInfo();
            }
            Seo();
        }

        /// <summary>
        /// Checks in a fixed order and returns at the first failure. The duplicate lookup runs only
        /// after the image code passes, and an empty string means the form is valid.
        /// </summary>
        private string checkForm()
        {
            string strResult = "";
            if (string.IsNullOrEmpty(Request.Form["countrySelect"]))
            {
                return "Please select your location！";
            }
            // The province is required only when the selected country value contains "86"
            // anywhere.
            if (!string.IsNullOrEmpty(Request.Form["countrySelect"])
                && Request.Form["countrySelect"].IndexOf("86") > -1
                && string.IsNullOrEmpty(Request.Form["txtProvince"]))
            {
                return "Please select which province is your company located in！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtCatalogoList"]))
            {
                return "Please select which industry is your company belong!";
            }
            if (string.IsNullOrEmpty(Request.Form["txtType"]))
            {
                return "Please select your acount type！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtName"]))
            {
                return "Please enter your acount name！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtCompany"]))
            {
                return "Please enter your company name！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtPhonCode"])
                || string.IsNullOrEmpty(Request.Form["txtPhonNumber"])
                || string.IsNullOrEmpty(Request.Form["txtUserID"]))
            {
                return "Please enter one correct phone number！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtUserID"]))
            {
                return "Please enter your userid！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtEmail"]))
            {
                return "Please enter an email address！";
            }
            if (string.IsNullOrEmpty(Request.Form["txtPassword"]))
            {
                return "please enter password with 6~12 characters!";
            }
            if (string.IsNullOrEmpty(Request.Form["txtConfirmPassword"]))
            {
                return "Please enter your password!";
            }
            if (Request.Form["txtPassword"] != Request.Form["txtConfirmPassword"])
            {
                return "Please enter your password again!";
            }
            if (string.IsNullOrEmpty(Request.Form["txtReCode"]))
            {
                return "Please enter the code bellow！";
            }
            HttpCookie cookie = Request.Cookies["RegCookies"];
            if (Object.Equals(cookie, null))
            {
                return "the code you see on the image is invalid,click this image and retry!";
            }
            // The cookie holds "ticks|code" encrypted (Cercode.aspx): a code is good for 20 minutes and one request.
            string[] code = PubEncryptionFunc.PublicDecrypts(cookie.Value).Split('|');
            long made;
            // Cache.Add returns null when it stores a new key and the existing item when the key
            // is already present. The `?? Context.Timestamp` makes the first use compare equal. A
            // second post with the same cookie value gets the earlier request's timestamp back and
            // is rejected. A code whose ticks are more than 20 minutes old is rejected before the
            // cache is touched.
            if (code.Length != 2 || !long.TryParse(code[0], out made) || DateTime.Now.Ticks - made > TimeSpan.TicksPerMinute * 20
                || !Context.Timestamp.Equals(HttpRuntime.Cache.Add("RegCookies" + cookie.Value, Context.Timestamp, null, DateTime.Now.AddMinutes(20),
                    System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null) ?? Context.Timestamp))
            {
                return "the code you see on the image is invalid,click this image and retry!";
            }
            // The image code is compared without regard to case.
            if (code[1].ToLower() != Request.Form["txtReCode"].ToLower())
            {
                return "please enter the correct code you see on the image!";
            }
            string strWarning = new B_Users().ExistsWarning(Request.Form["txtCompany"],
                Request.Form["txtUserID"],
                Request.Form["txtEmail"]);
            if (!string.IsNullOrEmpty(strWarning))
            {
                strResult += strWarning;
            }
            return strResult;
        }

        private void RegInfo()
        {
            // When validation fails an alert is raised and nothing is saved.
            if (!string.IsNullOrEmpty(checkForm()))
            {
                PubMessageBoxFunc.Alert(this, checkForm());
            }
            else
            {
                PubFormatter pf = new PubFormatter();
                M_Users user = new M_Users();
                user.cEmail = PubWebDP.FilterData(Request.Form["txtEmail"].Trim());
                user.cBakEmail = "";
                // Stored value is md5(md5(password) + "08evmetro").
                user.cPassword = pf.md5(pf.md5(PubWebDP.FilterData(Request.Form["txtPassword"]))
                    + "08evmetro");
                user.cUsername = PubWebDP.FilterData(Request.Form["txtUserID"]);
                user.dCreateTime = DateTime.Now;
                user.iEnableIp = 0;
                user.iRoleid = 1;
                user.iState = -1;
                user.iType = 1;
                user.iLoginNum = 0;
                user.dLoginTime = DateTime.Now;
                user.dUpdateTime = DateTime.Now;
                M_ComFounda com = new M_ComFounda();
                // CountryInfo is split on '|': part 0 is the full name, part 1 the abbreviation,
                // and part 2 the country id with '-' removed. For example, "Name|AB|1-2" gives
                // iCountryId 12. Fewer than three parts throws.
                com.cAbbreviations = Request.Form["CountryInfo"].Split('|')[1];
                com.cFullName = Request.Form["CountryInfo"].Split('|')[0];
                com.cAddress = "";
                com.cBusinessModel = ",,,,,";
                com.cCity = "";
                com.cDesc = "";
                com.cEmail = PubWebDP.FilterData(Request.Form["txtEmail"]);
                com.cFax = "";
                com.cLinkMan = PubWebDP.FilterData(Request.Form["txtName"]);
                com.cLogoUrl = "";
                com.cMainBuy = ",,,,";
                com.cMainSell = ",,,,";
                com.cMobile = "";
                com.cName = PubWebDP.FilterData(Request.Form["txtCompany"]);
                com.cPost = "";
                // cProvince always comes from part 0 of ProvinceInfo. iProvince reads part 1 only
                // when the country value contains "86", and is 0 otherwise.
                com.cProvince = Request.Form["ProvinceInfo"].Split('|')[0];
                // Stored as "country-code-number".
                com.cTel = Request.Form["txtPhonCountry"].ToString()
                    + "-" + Request.Form["txtPhonCode"].ToString()
                    + "-" + Request.Form["txtPhonNumber"].ToString();
                com.cVocational = "";
                com.cWebSite = "";
                com.iCityId = 0;
                com.iCountryId = Convert.ToInt32(Request.Form["CountryInfo"].Split('|')[2].Replace("-", ""));
                com.iLocked = 1;
                com.iProvince = Request.Form["countrySelect"].IndexOf("86") > -1 ? Convert.ToInt32(Request.Form["ProvinceInfo"].Split('|')[1]) : 0;
                com.iStaffCount = 0;
                com.iUserType = Convert.ToInt32(Request.Form["txtType"]);
                com.iUid = 0;
                M_ComFactory factory = new M_ComFactory();
                factory.iMainClass = Convert.ToInt32(Request.Form["txtCatalogoList"]);
                factory.cFactories_Address = "";
                factory.cFactories_Area = 0;
                factory.cFactories_Certification = "";
                factory.cFactories_OEM = "";
                factory.cFactories_OEM_Experience = 0;
                factory.cFactories_production = 0;
                factory.cFactories_QA_QC = 0;
                factory.cFactories_Quality = 0;
                factory.cFactories_RD = 0;
                factory.iLocked = 1;
                factory.iCfid = 0;

                B_Users user_bll = new B_Users();
                // A positive return is the new user id. Anything else shows the retry alert.
                int id = user_bll.RegInfo(user, com, factory);
                if (id > 0)
                {
                    // The encrypted id and email segments are followed by an encrypted action
                    // segment. "register", "failure" and "activation|id|email" are exactly the ac
                    // values activation.aspx checks.
                    string strURL = "/register/" + PubEncryptionFunc.PublicEncrypt(id.ToString())
                        + "-" + PubEncryptionFunc.PublicEncrypt(user.cEmail);
                    bool mailFailed = false;
                    try
                    {
                        ////发送激活邮件
                        string strBody = CacheClass.GetCacheVal(PublicClass.EvmeTroStylePath + "/mediafolder/template/register.html", "EvmeTro_Cache_register", "utf-8");
                        strBody = strBody.Replace("{$FullName$}", Request.Form["txtName"].Trim());
                        strBody = strBody.Replace("{$UserNo$}", Request.Form["txtUserID"].Trim());
                        strBody = strBody.Replace("{$Email$}", Request.Form["txtEmail"].Trim());
                        strBody = strBody.Replace("{$Password$}", "(the one you chose at sign-up)");
                        strBody = strBody.Replace("{$activeurl$}", AppConfig.HttpWebSite + strURL + "-" + PubEncryptionFunc.PublicEncrypt("activation|" + id + "|" + user.cEmail) + ".html");

                        // Mail is sent only when the email is not empty. The body is the cached
                        // register template with name, user id, email, a fixed password note and
                        // the activation link filled in.
                        if (!string.IsNullOrEmpty(user.cEmail))
                        {
                            PubEMail email = PubEMail.CreateInstance();
                            email.Body = strBody;
                            email.Subject = "noreply";
                            email.To = user.cEmail;
                            email.SendAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        OutError.WriteErrorLog(ex, user.cUsername, user.cEmail, "100");
                        mailFailed = true;

                    }
                    if (mailFailed)
                    {
                        Response.Redirect(AppConfig.HttpWebSite + strURL + "-" + PubEncryptionFunc.PublicEncrypt("failure") + ".html", true);
                    }
                    else
                    {
                        Response.Redirect(strURL + "-" + PubEncryptionFunc.PublicEncrypt("register") + ".html", true);
                    }
                }
                else
                {
                    PubMessageBoxFunc.Alert(this, "Registration failure，please retry！");
                }
            }
        }

        protected void Seo()
        {
            // Passes four empty strings to the base SEO setup under the "register" key.
            string[] SeoInfo = { "", "", "", "" };
            base.SEO("register", SeoInfo);
        }


    }
}
