/*
 * Header control that fills login_state with sign-in HTML on first load. It decrypts the "ticket"
 * cookie in two steps and splits it on '|'. Exactly eight fields count as signed in, and field 1
 * is shown as the user name beside My Account and Sign Out links. Any other case shows Sign In and
 * Join Free links. It also stores the decrypted "id" query value in id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;
namespace EvmeTro.showroomfolder
{
  public class headofcomapny : System.Web.UI.UserControl
  {

      public string login_state = "";

      /// <summary>
      /// Stays "0" until the first load replaces it with the decrypted "id" query value.
      /// </summary>
      public string id = "0";
      protected void Page_Load(object sender, EventArgs e)
      {
          if (!IsPostBack)
          {
              string ticket = PubCookieFunc.GetCookie("ticket");
              string[] user = null;
              bool state = false;

              id = PubEncryptionFunc.PublicDecrypt(PubWebDP.getQueryValue("id"));

              if (!string.IsNullOrEmpty(ticket))
              {
                  // The cookie is decoded with PublicDecrypts first and then with PublicDecrypt,
                  // in that order.
                  ticket = PubEncryptionFunc.PublicDecrypts(ticket);//解密
                  string tempctr = PubEncryptionFunc.PublicDecrypt(ticket);//解密
                  user = tempctr.Split('|');
                  //验证前台用户是否有效.
                  if (user.Length == 8)
                      state = true;
              }
              // A missing cookie, or a ticket that does not split into exactly eight fields,
              // leaves state false.
              if (state)
              {
                  login_state = "&nbsp;&nbsp;<b>" + user[1] + "</b>&nbsp;&nbsp;| <a href=\"javascript:;\" onclick=\"goUrl('" +
                      PublicClass.EvmeTroLogin + "');\"> MyAccount</a> | <a href=\"javascript:;\" onclick=\"goUrl('" + PublicClass.EvmeTroLogin
                      + "logout.aspx');\">Sign Out</a>";
              }
              else
              {
                  login_state = "<a href=\"javascript:;\" onclick=\"goUrl('" +
                      PublicClass.EvmeTroLogin + "');\">Sign In</a> | <a href=\"javascript:;\" onclick=\"goUrl('" + AppConfig.HttpWebSite + "/register.html');\">Join Free</a>";
              }

          }



      }
      
  }
}
