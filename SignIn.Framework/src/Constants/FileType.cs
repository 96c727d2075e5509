/*
 * Extension strings, each with a leading dot, for checking spreadsheet and image files.
 */
namespace SignIn.Framework.Constants
{
    /// <summary>
    /// 文件类型常用格式后缀定义。
    /// 全部为常量，全大写
    /// </summary>
    public static class FileType
    {
        /// <summary>
        /// Being static readonly rather than const, these cannot be case labels; compare them with
        /// an uppercased extension or an ignore-case comparison.
        /// </summary>
        public static readonly string CsvFileExtensionUpper = ".CSV";
        public static readonly string Excel2003FileExtensionUpper = ".XLS";
        public static readonly string Excel2007FileExtensionUpper = ".XLSX";
        public static readonly string PngFileExtensionUpper = ".PNG";
        public static readonly string JpgFileExtensionUpper = ".JPG";
        public static readonly string JpegFileExtensionUpper = ".JPEG";
    }
}
