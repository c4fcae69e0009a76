using System.Net;
using System.Text.RegularExpressions;

namespace YazarlarSairler.Cleaner
{
    public static class HTMLCleaner
    {
        /// <summary>
        /// Plain text from the API's HTML: line breaks and paragraph ends become new lines, other
        /// tags are dropped and entities such as &amp;ccedil; are decoded.
        /// </summary>
        public static string ForAllHTML(string metin)
        {
            if (metin == null)
                return null;
            metin = Regex.Replace(metin, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
            metin = Regex.Replace(metin, "<[^>]*>", "");
            return WebUtility.HtmlDecode(metin).Trim();
        }
    }
}
