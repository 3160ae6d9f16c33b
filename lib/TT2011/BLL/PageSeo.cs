using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TT2011.WebBaseLib;

namespace TT2011.BLL
{
    /// <summary>
    /// Base page that sets the title, keywords and description from the PageSEO row of a page code.
    /// {0}, {1}, ... in the row's texts are replaced with the values the page passes.
    /// </summary>
    public class PageSeo : Page
    {
        private static string Fill(string text, string[] values)
        {
            text = text ?? "";
            for (int i = 0; i < values.Length; i++)
                text = text.Replace("{" + i + "}", values[i]);
            return text;
        }

        /// <summary>The PageSEO row of the code, filled with the values; null when there is none.</summary>
        protected static string[] SeoTexts(string pageCode, string[] values)
        {
            DataTable dt = DbHelperServer.QueryTable("select cTitle,cKeywords,cDescription,cHeader from PageSEO where cPageCode=@code",
                new Npgsql.NpgsqlParameter("code", pageCode));
            if (dt.Rows.Count == 0) return null;
            string[] texts = new string[4];
            for (int i = 0; i < 4; i++)
                texts[i] = Fill(dt.Rows[0][i] as string, values);
            return texts;
        }

        private void SetHead(string[] texts, int page)
        {
            if (texts == null || Header == null) return;
            Header.Title = texts[0] + (page > 1 ? " - Page " + page : "");
            AddMeta("keywords", texts[1]);
            AddMeta("description", texts[2]);
        }

        private void AddMeta(string name, string content)
        {
            HtmlMeta m = new HtmlMeta();
            m.Name = name;
            m.Content = content;
            Header.Controls.Add(m);
        }

        public void SEO(string pageCode, string[] values)
        {
            SEO(pageCode, values, 0);
        }

        public void SEO(string pageCode, string[] values, int page)
        {
            SetHead(SeoTexts(pageCode, values), page);
        }

        public void SEO(string pageCode, string keyword, int page)
        {
            SEO(pageCode, new string[] { keyword }, page);
        }

        /// <summary>As SEO(pageCode, keyword, page); headerInfo receives the row's filled header text.</summary>
        public void SEO(string pageCode, string keyword, int page, ref string headerInfo)
        {
            string[] texts = SeoTexts(pageCode, new string[] { keyword });
            SetHead(texts, page);
            if (texts != null) headerInfo = texts[3];
        }

        /// <summary>SEO of the keyword pages of a kind (1 = products): the PageSEO row "user_tag_{kind}" filled with the keyword.</summary>
        public void SEO(string keyword, int kind, int page)
        {
            SEO("user_tag_" + kind, keyword, page);
        }
    }
}
