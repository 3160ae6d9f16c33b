/*
 * Serves a four-character verification code drawn in black on a background picture as a PNG. For
 * three known action values it also stores an encrypted token of the code in a matching cookie.
 * Page_Load gets the code from GenerateRandom, encrypts it together with the current ticks and
 * chooses the cookie. Validate_code then replaces the response body with the image and ends the
 * request. Nothing is done on a postback.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;

public class cercode : System.Web.UI.Page
{
    TT2011.WebBaseLib.PubFormatter f = new TT2011.WebBaseLib.PubFormatter();
    /// <summary>
    /// The digits 1 to 9 plus the letters a to z without o, 34 entries in all, matching the modulo
    /// in GenerateRandom.
    /// </summary>
    private char[] constant ={
                                '1','2','3','4','5','6','7','8','9',
                                'a','b','c','d','e','f','g','h','i','j','k','l','m','n','p','q','r','s','t','u','v','w','x','y','z'
                            };
    private string _action;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            _action = f.SafeRequestStringToString(Request["action"]);
            string CreateRandom = GenerateRandom(4);
            Response.Write(CreateRandom);
            // The cookie holds the code encrypted with the time it was made: register.aspx takes it once, for 20 minutes.
            string token = TT2011.WebBaseLib.PubEncryptionFunc.PublicEncrypts(DateTime.Now.Ticks + "|" + CreateRandom);
            // Any other action value, including none, adds no cookie; the image is served either
            // way.
            switch (_action)
            {
                case "register":
                    Response.Cookies.Add(new HttpCookie("RegCookies", token));
                    break;
                case "menagess":
                    Response.Cookies.Add(new HttpCookie("MemageCookies", token));
                    break;
                case "forgetpwd":
                    Response.Cookies.Add(new HttpCookie("forgetpwds", token));
                    break;
            }
            Validate_code(CreateRandom);
        }
    }
    #region 生成验证码
    ///<summary> 
    ///随机生成一个字符串
    ///</summary> 
    ///<param name="length">目标字符串的长度</param> 
    ///<returns>目标字符串</returns> 
    private string GenerateRandom(int length)
    {
        StringBuilder newRandom = new StringBuilder(62);
        byte[] buffer = new byte[4];
        using (System.Security.Cryptography.RandomNumberGenerator rd = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            for (int i = 0; i < length; i++)
            {
                rd.GetBytes(buffer);
                // Each pass draws four fresh bytes and reduces them modulo 34. A value of 70 gives
                // index 2, the character '3'.
                newRandom.Append(constant[BitConverter.ToUInt32(buffer, 0) % 34]);
            }
        }
        Response.Write(newRandom.ToString());
        return newRandom.ToString();
    }
    #endregion
    #region 生成图片
    private void Validate_code(string sValue)
    {
        int iWidth = sValue.Length * 20;
        // The bitmap takes its size and content from the file at /media/images/code.jpg under the
        // site root, so the code is drawn onto that picture at (2,2).
        using (System.Drawing.Bitmap img = new System.Drawing.Bitmap(Server.MapPath("/media/images/code.jpg")))
        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img))
        using (System.Drawing.Font font = new System.Drawing.Font("Arial", 18))
        using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            g.DrawString(sValue.ToUpper(), font, brush, 2, 2);
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Clearing the buffered content removes the plain-text copies of the code written
            // earlier, leaving only the PNG in the body.
            Response.ClearContent();
            Response.ContentType = "image/png";
            Response.BinaryWrite(ms.ToArray());
        }
        Response.End();
    }
    #endregion
}
