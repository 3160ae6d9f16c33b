/*
 * Shows the outcome of a registration step chosen by encrypted query values. Page_Load decrypts
 * the user id, the email and the action code `ac` on first load. It then builds a success message,
 * runs activation, or builds a resend link, and stores the markup in `html`. On successful
 * activation it also creates a default exhibition-member record. Any other combination of values
 * redirects to the site root.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using TT2011.BLL;
using TT2011.Model;
using TT2011.WebBaseLib;

namespace EvmeTro
{
    public class activation : System.Web.UI.Page
    {
        protected EvmeTro.controlfolder.ct_top_line ct_top_line1;
        protected EvmeTro.controlfolder.ct_root ct_root1;

        /// <summary>
        /// TryParse leaves 0 when the decrypted text is not a number, so a bad or missing id fails
        /// every `iUid &gt; 0` test and ends in the redirect.
        /// </summary>
        private int iUid
        {
            get { int i; int.TryParse(PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue(this, "id")), out i); return i; }
        }
        /// <summary>
        /// Decrypted action code. Page_Load accepts only "register", "failure" or
        /// "activation|{iUid}|{email}".
        /// </summary>
        private string ac
        {
            get { return PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue(this, "ac")); }
        }
        private string email
        {
            get { return PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue(this, "email")); }
        }
        private string h
        {
            get { return PubWebDP.getQueryValue(this, "h"); }
        }
        /// <summary>
        /// Stays empty unless Page_Load picks one of its three message cases.
        /// </summary>
        protected string html = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (iUid > 0 && !string.IsNullOrEmpty(email) && ac == "register")
                {
                    html = "<div class=\"sucmsg\"><h3>Registration success!<br />Activate the account from your mailbox,please.<br />Your Email: <a href=\"http://mail."
                        + email.Substring(email.IndexOf('@') + 1) + "\" target=\"_blank\">"
                        + email
                        + "</a></h3></h3></div>";
                }
                else if (iUid > 0 && !string.IsNullOrEmpty(email) && ac == "activation|" + iUid + "|" + email)
                {
                    B_Users user_bll = new B_Users();
                    // The member record is added only when the role update reports at least one
                    // changed row, so a failed activation creates no exhibition-member row.
                    if (user_bll.UpdateRole_ra(iUid, email) > 0)
                    {
                        html = "<div class=\"sucmsg\"><h3>Successful activation!<br />Click <a href=\"" + PublicClass.EvmeTroLogin + "\">here</a> to login.</h3></div>";
                        AddTTMember();
                    }
                    else
                        html = "<div class=\"failmsg\"><h3>Activation fails, click <a href='#'>here</a> to re-obtain the activation code.</h3></div>";
                }
                else if (iUid > 0 && !string.IsNullOrEmpty(email) && ac == "failure")
                {
                    // The link passes setregisters two values: a site URL built from the encrypted
                    // "activation-email" marker, email and id, and the login URL.
                    html = "<div class=\"sucmsg\"><h3>Mail delivery failed!<br /><a href=\"javascript:setregisters('"
                        + AppConfig.HttpWebSite + "/register/"
                        + PubEncryptionFunc.PublicEncrypt("activation-email") + "-"
                        + PubEncryptionFunc.PublicEncrypt(email) + "-"
                        + PubEncryptionFunc.PublicEncrypt(iUid.ToString())
                        + ".htm','" + PublicClass.EvmeTroLogin + "')\">Click to activate mail.</a></h3></div>";
                }
                else
                    Response.Redirect(AppConfig.HttpWebSite, true);
            }
        }

        /// <summary>
        /// Adds the exhibition-member row only when none exists for this iuid, so opening the
        /// activation link again does not add a duplicate. The begin and end dates are both set to
        /// the current time.
        /// </summary>
        private void AddTTMember()
        {
            M_ExhibitionMembers model = new M_ExhibitionMembers();//插入TT会员参展
            B_ExhibitionMembers bll = new B_ExhibitionMembers();

            if (!bll.Exists("iuid", iUid.ToString()))
            {
                model.iUid = iUid;
                model.iEmfileSpace = 10;
                model.cMainEmail = "";
                model.cCopyToEmail = "";
                model.iLastlid = 2;
                model.dEmbegin = DateTime.Now;
                model.dEmend = DateTime.Now;
                model.iElevel = 0;
                model.iSid = 0;
                model.iTid = 2;
                bll.Add_RA(model);
            }
        }
    }
}
