/*
 * Handles two kinds of marked blocks in template HTML, `<templetelate id="X">…</templetelate>` and
 * `<templateremove id="X">…</templateremove>`, selected by id. The …Temp methods swap a whole
 * block, tags included, for new content. The …Body methods return the text between the tags. Each
 * search starts at the first opening tag with the given id and ends at the first matching closing
 * tag after it. A missing opening tag leaves the HTML unchanged or yields "".
 */
using System;
using System.Collections.Generic;

namespace EvmeTro.showroomfolder
{
    public static class TemplateBlocks
    {
        /// <summary>
        /// 模板取代
        /// </summary>
        public static string GetTempletelateTemp(string tempid, string content, string html)
        {
            string str = string.Empty;
            string sg = string.Empty;
            if (html.IndexOf("<templetelate id=\"" + tempid + "\">") >= 0)
                sg = html.Substring(html.IndexOf("<templetelate id=\"" + tempid + "\">"));
            if (sg.IndexOf("</templetelate>") > 0)
                sg = sg.Substring(0, sg.IndexOf("</templetelate>") + 15);
            // Replace swaps every identical copy of the block text, not just the first.
            str = string.IsNullOrEmpty(sg) ? html : html.Replace(sg, content);
            return str;
        }

        /// <summary>
        /// 模板取出
        /// </summary>
        public static string GetTempletelateBody(string tempid, string content)
        {
            string str = string.Empty;
            if (content.IndexOf("<templetelate id=\"" + tempid + "\">") >= 0)
                str = content.Substring(content.IndexOf("<templetelate id=\"" + tempid + "\">"));
            if (str.IndexOf("</templetelate>") > 0)
                str = str.Remove(str.IndexOf("</templetelate>"));
            str = str.Replace("<templetelate id=\"" + tempid + "\">", "");
            return str;
        }

        /// <summary>
        /// 模板移除
        /// </summary>
        public static string GetTemplateremoveTemp(string tempid, string content, string html)
        {
            string str = string.Empty;
            string sg = string.Empty;
            if (html.IndexOf("<templateremove id=\"" + tempid + "\">") >= 0)
                sg = html.Substring(html.IndexOf("<templateremove id=\"" + tempid + "\">"));
            if (sg.IndexOf("</templateremove>") > 0)
                sg = sg.Substring(0, sg.IndexOf("</templateremove>") + 17);
            str = string.IsNullOrEmpty(sg) ? html : html.Replace(sg, content);
            return str;
        }

        /// <summary>
        /// 模板取出
        /// </summary>
        public static string GetTemplateremoveBody(string tempid, string content)
        {
            string str = string.Empty;
            if (content.IndexOf("<templateremove id=\"" + tempid + "\">") >= 0)
                str = content.Substring(content.IndexOf("<templateremove id=\"" + tempid + "\">"));
            if (str.IndexOf("</templateremove>") > 0)
                str = str.Remove(str.IndexOf("</templateremove>"));
            // Removing the opening tag leaves only the inner text; a missing block returns "".
            str = str.Replace("<templateremove id=\"" + tempid + "\">", "");
            return str;
        }
    }

}
