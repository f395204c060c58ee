/*
 * Escapes and unescapes text by swapping <, > and & for the tokens #3C;, #3E; and #26; (their
 * ASCII hex codes) through CTool.replaceStr, and HtmlStringUnEscape maps each token back to its
 * character.
 */
namespace Com.Lanletia
{
    public class HtmlTool
    {
        public static string HtmlStringEscape(string str)
        {
            str = CTool.replaceStr(str, "<", "#3C;");
            str = CTool.replaceStr(str, ">", "#3E;");
            str = CTool.replaceStr(str, "&", "#26;");
            return str;
        }

        public static string HtmlStringUnEscape(string str)
        {
            str = CTool.replaceStr(str, "#3C;", "<");
            str = CTool.replaceStr(str, "#3E;", ">");
            str = CTool.replaceStr(str, "#26;", "&");
            return str;
        }
    }
}
