/*
 * Serves a four-digit numeric check-code image. ProcessRequest reads the code query value and
 * passes it to GenerateCheckCode, which draws the digits from a cryptographic generator and stores
 * them in a cookie named by that value. CreateCheckCodeImage then renders the digits as a noisy
 * GIF and writes it straight to the response, so the cookie and the image leave in the same
 * response.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Security.Cryptography;
using TT2011.WebBaseLib;
using EvmeTro.Session;

namespace EvmeTro.ashxfolder
{
    /// <summary>
    /// vcode 的摘要说明
    /// </summary>
    public class vcode : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The content type is set to JPEG first, but CreateCheckCodeImage later clears the
            // content and replaces it with image/Gif.
            context.Response.ContentType = "image/jpeg";
            CreateCheckCodeImage(GenerateCheckCode(PubWebDP.getQueryValue("code")), context);                    
        }
        /// <summary>
        /// 生成4位数字验证码
        /// </summary>
        /// <returns></returns>
        private string GenerateCheckCode(string scode)
        {
            int number;
            char code;
            string checkCode = String.Empty;
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < 4; i++)
                {
                    random.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit, so the modulo below is never
                    // negative; for example, a value of 123456789 yields the digit 9.
                    number = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                    code = (char)('0' + (char)(number % 10));
                    checkCode += code.ToString();
                }
            }
            // The cookie name comes from the caller's code query value, so one client can hold
            // separate codes under different names.
            PubCookieFunc.WriteCookie(scode, checkCode);
            return checkCode;
        }
        /// <summary>
        /// 创建GIF图片
        /// </summary>
        /// <param name="checkCode">图片中显示的文字</param>
        /// <param name="context"></param>
        private void CreateCheckCodeImage(string checkCode,HttpContext context)
        {
            // A blank code returns with no image bytes; with the four digits produced above, this
            // path is not taken.
            if (checkCode == null || checkCode.Trim() == String.Empty)
                return;
            // Width is 12.5 pixels per character, rounded up, so four digits give a 50 by 22
            // bitmap.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)System.Math.Ceiling((checkCode.Length * 12.5)), 22);
            Graphics g = Graphics.FromImage(image);
            try
            {
                Random random = new Random();
                g.Clear(Color.White);

                // Twenty-five random silver lines are drawn under the text and a hundred random
                // pixels over it, to clutter the digits.
                for (int i = 0; i < 25; i++)
                {

                    int x1 = random.Next(image.Width);

                    int x2 = random.Next(image.Width);

                    int y1 = random.Next(image.Height);

                    int y2 = random.Next(image.Height);

                    using (Pen pen = new Pen(Color.Silver)) g.DrawLine(pen, x1, y1, x2, y2);

                }

                using (Font font = new System.Drawing.Font("Arial", 12, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))

                using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, image.Width, image.Height),

                Color.Blue, Color.DarkRed, 1.2f, true))

                g.DrawString(checkCode, font, brush, 2, 2);

                for (int i = 0; i < 100; i++)
                {
                    int x = random.Next(image.Width);

                    int y = random.Next(image.Height);

                    // Random.Next() gives a non-negative int used as a packed ARGB value, so
                    // colour varies while alpha stays below 128 because the sign bit is never set.
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));

                }



                using (Pen pen = new Pen(Color.Silver)) g.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {

                //将位图以Gif格式保存在内存中

                image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);


                // ClearContent drops anything already buffered, so the body holds only the GIF
                // bytes.
                context.Response.ClearContent();

                context.Response.ContentType = "image/Gif";

                context.Response.BinaryWrite(ms.ToArray());
                }
            }            
            finally
            {
                g.Dispose();
                image.Dispose();
            }
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
