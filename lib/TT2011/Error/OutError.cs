using System;
using System.IO;
using System.Web;

namespace TT2011.Error
{
    public static class OutError
    {
        /// <summary>Appends the error to App_Data/error.log of the site (or of the current folder outside one).</summary>
        public static void WriteErrorLog(Exception ex, string a, string b, string c)
        {
            try
            {
                string dir = HttpRuntime.AppDomainAppPath != null ? Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data") : "App_Data";
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "error.log"),
                    DateTime.Now.ToString("s") + " " + a + " " + b + " " + c + Environment.NewLine + ex + Environment.NewLine);
            }
            catch (Exception) { }
        }
    }
}
