#region using

using System.IO;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    /// <summary>
    /// 外部ファイルの文字列整形
    /// </summary>
    public static class StringFormatter
    {
        /// <summary>
        /// HTMLファイルのbody要素の内容を返す
        /// The file is read as Shift_JIS like the other external files. A file without a body
        /// element is returned whole; a missing file throws.
        /// </summary>
        /// <param name="path">HTMLファイルパス</param>
        /// <returns>body要素の内容</returns>
        public static string ExtractBodyData(string path)
        {
            string text = File.ReadAllText(path, Encoding.GetEncoding(932));
            Match match = Regex.Match(text, @"<body\b[^>]*>(.*)</body\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value : text;
        }
    }
}
