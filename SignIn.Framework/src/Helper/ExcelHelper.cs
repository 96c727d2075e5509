/*
 * Converts an NPOI cell into a string, choosing the conversion by cell type. Numeric cells are
 * read according to the optional custom field first, then by whether the cell has a date format.
 * Formula cells use their cached result.
 */
using NPOI.SS.UserModel;
using SignIn.Common.Enums;
using SignIn.Entity;
using System;

namespace SignIn.Framework.Helper
{

    /// <summary>
    /// excel操作的帮助类
    /// </summary>
    public static class ExcelHelper
    {

        /// <summary>
        /// 获取Excel单元格里面的字符串
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="field">自定义字段，日期类型按默认格式返回，勾选和下拉类型返回数值</param>
        /// <returns></returns>
        public static string GetCellStringValue(this ICell cell, CLEventUserJoinField field = null)
        {
            // A missing cell, which NPOI returns for cells that were never written, reads as an
            // empty string instead of throwing.
            if (cell == null)
            {
                return "";
            }
            switch (cell.CellType)
            {
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case CellType.Numeric:
                    // The field type is checked before the cell's own format. A Date field
                    // therefore formats even cells not styled as dates, and Check or Select fields
                    // keep the raw number.
                    if (field != null)
                    {
                        if (field.FieldType == HYEnum.EventCustomFieldType.Date)
                        {
                            string str = string.Empty;
                            try
                            {
                                // Uses the shared default format. If reading the cell as a date
                                // throws, the raw number is returned instead, so 45000 stays
                                // "45000".
                                str = cell.DateCellValue?.ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
                            }
                            catch
                            {
                                str = cell.NumericCellValue.ToString();
                            }
                            return str;
                        }
                        if (field.FieldType == HYEnum.EventCustomFieldType.Check || field.FieldType == HYEnum.EventCustomFieldType.Select)
                        {
                            return cell.NumericCellValue.ToString();
                        }
                    }
                    // Without a matching field, date-styled numbers use DateTime's default
                    // ToString, which follows the current culture, while other numbers print as
                    // the plain double.
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return cell.DateCellValue.ToString();
                    }
                    return cell.NumericCellValue.ToString();

                case CellType.String:
                    // Surrounding whitespace is trimmed here and for cached string formula
                    // results, but not for other cell types.
                    return cell.StringCellValue.Trim();
                case CellType.Formula:
                    // A formula cell reads as its computed value, not as the formula text.
                    switch (cell.CachedFormulaResultType)
                    {
                        case CellType.Boolean: return cell.BooleanCellValue.ToString();
                        case CellType.Numeric: return cell.NumericCellValue.ToString();
                        case CellType.String: return cell.StringCellValue.Trim();
                        case CellType.Blank: return "";
                        default: return cell.ToString();
                    }
                default:
                    // Blank and error cells fall back to NPOI's ToString.
                    return cell.ToString();
            }
        }
    }
}
