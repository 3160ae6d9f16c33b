/*
 * Static helpers that check form input by length or regular expression, make random codes, and
 * show a browser alert. Every check treats null as an empty string.
 */
using System.Text.RegularExpressions;

namespace TT2011.WebBaseLib
{
    public static class PubCheckFunc
    {
        /// <summary>True when the text is between min and max characters long.</summary>
        public static bool CheckDataByMaxMin(string s, int min, int max)
        {
            // This counts UTF-16 code units, so a character outside the BMP counts as two. Both
            // bounds are inclusive: min 2 and max 4 accept "ab" through "abcd".
            int n = (s ?? "").Length;
            return n >= min && n <= max;
        }

        public static bool IsChinese(string s)
        {
            // True when any one character lies in U+4E00 to U+9FA5, so mixed text also passes.
            return Regex.IsMatch(s ?? "", "[\u4e00-\u9fa5]");
        }

        public static bool IsPhoneNumber(string s)
        {
            // Accepts 5 to 30 characters of digits, +, -, parentheses and spaces: "(010) 1234"
            // passes, while any letter fails.
            return Regex.IsMatch(s ?? "", @"^[0-9+\-() ]{5,30}$");
        }

        public static bool IsEmail(string s)
        {
            return Validator.IsEmail(s);
        }
    }

    public static class Validator
    {
        public static bool IsEmail(string s)
        {
            return Regex.IsMatch(s ?? "", @"^[\w.+\-]+@[\w\-]+(\.[\w\-]+)+$");
        }

        public static bool IsInt(string s)
        {
            // Accepts only digits with an optional leading minus and checks no range, so a match
            // may still overflow int.Parse.
            return Regex.IsMatch(s ?? "", @"^-?\d+$");
        }

        public static bool IsUrl(string s)
        {
            return Regex.IsMatch(s ?? "", @"^https?://[\w\-]+(\.[\w\-]+)*(:\d+)?(/\S*)?$", RegexOptions.IgnoreCase);
        }
    }

    public static class PubMyString
    {
        /// <summary>
        /// One generator is shared by all callers and locked while in use, since Random is not safe
        /// for concurrent calls.
        /// </summary>
        private static readonly System.Random random = new System.Random();

        /// <summary>A random text of len letters (and digits when digits is true).</summary>
        public static string GetLetter(int len, bool digits)
        {
            // Look-alike characters l, o, 0 and 1 are left out of both sets.
            string chars = digits ? "abcdefghijkmnpqrstuvwxyz23456789" : "abcdefghijkmnpqrstuvwxyz";
            char[] c = new char[len];
            lock (random)
                for (int i = 0; i < len; i++) c[i] = chars[random.Next(chars.Length)];
            return new string(c);
        }
    }

    public static class PubMessageBoxFunc
    {
        /// <summary>Shows the message in a script alert when the page loads.</summary>
        public static void Alert(System.Web.UI.Page page, string msg)
        {
            // The key is fixed as "alert", so a second Alert on the same page in one request is
            // not registered. JavaScriptStringEncode keeps quotes in msg from ending the script
            // string.
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert",
                "alert('" + System.Web.HttpUtility.JavaScriptStringEncode(msg) + "');", true);
        }
    }
}
