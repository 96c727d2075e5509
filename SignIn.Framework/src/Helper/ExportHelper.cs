/*
 * Writes tabular data to legacy .xls workbooks with NPOI: a typed list is flattened into a
 * DataTable by property name, and a DataTable or a grid's visible columns become one sheet with a
 * header row. The sign-up export builds its own sheet instead, applying field permissions,
 * localized labels, yes/no and face-status text, mobile masking and optional channel and ticket
 * columns. Both the DataTable and sign-up paths split past 65535 data rows, so each file holds one
 * header plus at most 65535 rows, naming later files name(1).xls, name(2).xls. Every path ends by
 * deleting any existing file and writing a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.Model;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Windows.Forms;
using SignIn.Entity;
using System.Reflection;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Common.Enums;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using HYEnum = SignIn.Common.Enums.HYEnum;
namespace SignIn.Framework.Helper
{
    public class ExportHelper
    {

        /// <summary>
        /// 将数据列表根据字段导出到Excel
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="kvTitleAndField">key：显示的标题，value：列属性名称</param>
        /// <param name="fileName"></param>
        public static void ExportDataListToExcel<T>(List<T> data, Dictionary<string, string> kvTitleAndField, string fileName)
        {
            // A null list, null dictionary or empty dictionary returns without creating any file;
            // an empty list still writes a header-only workbook.
            if (data != null && kvTitleAndField != null && kvTitleAndField.Any())
            {
                DataTable dt = new DataTable();
                foreach (var kv in kvTitleAndField)
                {
                    DataColumn dc = new DataColumn(kv.Key);
                    dt.Columns.Add(dc);
                }
                foreach (T item in data)
                {
                    DataRow dr = dt.NewRow();
                    foreach (var kv in kvTitleAndField)
                    {
                        // The property is looked up by name on T for every cell; a name with no
                        // matching public property yields an empty cell rather than an error.
                        PropertyInfo info = typeof(T).GetProperty(kv.Value);
                        object value = null;
                        if (info != null)
                            value = info.GetValue(item, null);
                        // Cells are keyed by the title, so each dictionary key becomes both the
                        // column name and the header text shown in the sheet.
                        dr[kv.Key] = value == null ? "" : value.ToString();
                    }
                    dt.Rows.Add(dr);
                }
                ExportDataTableToExcel(dt, fileName);
            }
        }

        public static void ExportDataTableToExcel(DataTable dtSource, string fileName)
        {
            IWorkbook book = new HSSFWorkbook();
            // An unnamed table gets the sheet name "sheet1"; the same name is reused on every
            // split file.
            string sheetName = string.IsNullOrEmpty(dtSource.TableName) ? "sheet1" : dtSource.TableName;
            ISheet sheet = book.CreateSheet(sheetName);

            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < dtSource.Columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(dtSource.Columns[i].ColumnName);
            }

            int fileIndex = 0;
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                // Rows past one sheet's 65535 data rows go on to name(1).xls, name(2).xls and so
                // on, as in the join export.
                if (i > 0 && i % 65535 == 0)
                {
                    SaveExcel(book, GetPartFileName(fileName, fileIndex++));
                    book = new HSSFWorkbook();
                    sheet = book.CreateSheet(sheetName);
                    header = sheet.CreateRow(0);
                    for (int k = 0; k < dtSource.Columns.Count; k++)
                    {
                        header.CreateCell(k).SetCellValue(dtSource.Columns[k].ColumnName);
                    }
                }
                // Data rows start at sheet row 1 under the header; for example i = 70000 lands in
                // the second file at row 70000 % 65535 + 1 = 4466.
                IRow row = sheet.CreateRow(i % 65535 + 1);
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    string value = dtSource.Rows[i][j] is DBNull ? "" : dtSource.Rows[i][j].ToString();
                    row.CreateCell(j).SetCellValue(value);
                }
            }
            // The last workbook is always saved, so with no rows a header-only file is written
            // under the plain file name.
            SaveExcel(book, GetPartFileName(fileName, fileIndex));
        }

        private static string GetPartFileName(string fileName, int index)
        {
            // Index 0 keeps the given name; index 2 for "C:\out\a.xls" gives "C:\out\a(2).xls".
            return index == 0 ? fileName : Path.Combine(Path.GetDirectoryName(fileName), string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(fileName), index, Path.GetExtension(fileName)));
        }

        public static void ExportDataGridViewToExcel(DataGridView dgv, string fileName)
        {
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet();

            IRow header = sheet.CreateRow(0);
            int columnIndex = -1;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                // Only visible columns with non-empty header text are exported, and columnIndex
                // packs them leftward: with A visible, B hidden and C visible, A and C go to cells
                // 0 and 1.
                if (dgv.Columns[i].Visible && !string.IsNullOrEmpty(dgv.Columns[i].HeaderText))
                {
                    columnIndex++;
                    header.CreateCell(columnIndex).SetCellValue(dgv.Columns[i].HeaderText);
                }
            }

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                IRow row = sheet.CreateRow(i + 1);
                columnIndex = -1;
                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    // The same visibility test as the header loop keeps each value under its own
                    // header.
                    if (dgv.Columns[j].Visible && !string.IsNullOrEmpty(dgv.Columns[j].HeaderText))
                    {
                        columnIndex++;
                        object value =  dgv.Rows[i].Cells[j].Value;
                        row.CreateCell(columnIndex).SetCellValue(value == null ? "" : value.ToString());
                    }
                }
            }
            SaveExcel(book, fileName);
        }

        private static void SaveExcel(IWorkbook workbook, string fileName)
        {
            // Any existing file at the path is removed before the new workbook is written to it.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                workbook.Write(stream);
                stream.Close();
            }
        }

        /// <summary>
        /// 导出报名用户
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="users"></param>
        /// <param name="fields"></param>
        public static void ExportJoinsToFile(string fileName, IList<CLEventUserJoin> users, IList<CLEventUserJoinField> fields,bool appendAddTimeField = true,bool appendCateField = true)
        {
            if (fields != null && fields.Any() && users != null && !string.IsNullOrEmpty(fileName))
            {  
                // The chunk count rounds up: 140000 users give 140000 / 65535 = 2 with remainder
                // 8930, so 3 files, the first using fileName unchanged.
                if (users.Count > 65535)
                {
                    int toalExcelCount = users.Count / 65535 + ((users.Count % 65535) > 0 ? 1 : 0);
                    var path = Path.GetDirectoryName(fileName);
                    var name = Path.GetFileNameWithoutExtension(fileName);
                    var ext = Path.GetExtension(fileName);
                    for (int i = 0; i < toalExcelCount; i++)
                    {
                        // Each chunk shares the same fields list, which InnerExportJoinsToFields
                        // changes in place.
                        var subUsers = users.Skip(i * 65535).Take(65535);
                        InnerExportJoinsToFields(i == 0 ? fileName : Path.Combine(path,string.Format("{0}({1}){2}", name, i, ext)), subUsers, fields, appendAddTimeField, appendCateField);
                    }
                }
                else
                {
                    InnerExportJoinsToFields(fileName, users, fields,appendAddTimeField, appendCateField);
                }
            }
        }

        private static void InnerExportJoinsToFields(string fileName, IEnumerable<CLEventUserJoin> users, IList<CLEventUserJoinField> fields, bool appendAddTimeField = true, bool appendCateField = true)
        {
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(SR.GetResource("签到用户"));
            // The caller's fields list is changed here: CreateTime is dropped and AddTime appended
            // once, so later chunks find AddTime already present and add nothing.
            if (appendAddTimeField) {
                //移除创建时间，但添加报名时间字段
                var createTimeField = fields.FirstOrDefault(t => t.FieldName == "CreateTime");
                if (createTimeField != null)
                {
                    fields.Remove(createTimeField);
                }
                if (!fields.Any(s => s.FieldName.Equals("AddTime", StringComparison.OrdinalIgnoreCase)))
                {
                    fields.Add(new CLEventUserJoinField()
                    {
                        FieldName = "AddTime",
                        DisplayName = SR.GetResource("报名时间")
                    });
                }
            }
          
            var titlesList = new List<CLEventUserJoinField>();
            foreach (var field in fields)
            {
                // Fields the authorizer refuses are left out of both the header and every data
                // row.
                if (ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field))
                {
                    titlesList.Add(field);
                }
            }
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < titlesList.Count; i++)
            {
                header.CreateCell(i).SetCellValue(titlesList[i].DisplayName);
            }
            var usedCates = ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
            //先看是否要显示报名类别
            if (appendCateField && usedCates != null && usedCates.Count > 1)
            {
                //报名通道字段
                if (titlesList.Count(t => t.FieldName == "JoinCateName") <= 0) {
                    header.CreateCell(titlesList.Count).SetCellValue(SR.GetResource("通道"));
                }

                //票种
                if (titlesList.Count(t => t.FieldName == "TicketTitle") <= 0) {
                    // The ticket column is always placed at titlesList.Count + 1, so when only the
                    // channel column is skipped, cell titlesList.Count stays empty.
                    header.CreateCell(titlesList.Count + 1).SetCellValue(SR.GetResource("票种"));
                }
            }
            int rowIndex = 0;
            foreach (CLEventUserJoin user in users)
            {
                IRow row = sheet.CreateRow(rowIndex + 1);
                rowIndex++;
                for (int j = 0; j < titlesList.Count; j++)
                {
                    CLEventUserJoinField field = titlesList[j];
                    // Each cell starts from the user's stored value for that field; the branches
                    // below replace it for pay type, yes/no, face status and mobile fields.
                    object value = user.GetEventJoinFieldValue(field, true);
                    if (field.FieldName == CLEventUserJoinField.OrderPayTypeField.FieldName) {
                        value = SR.GetResource(user.OrderPayType.GetEnumDescription());
                    }
                    if (field.FieldType == HYEnum.EventCustomFieldType.YesOrNo)
                    {
                        bool yesno = false;
                        // Any value that is not a bool, null included, is written as "否".
                        if (value is bool)
                        {
                            yesno = (bool)value;
                        }
                        row.CreateCell(j).SetCellValue(yesno ? SR.GetResource("是") : SR.GetResource("否"));
                    }
                    else if (field.FieldName == "FaceStatus")
                    {
                        // The value is unboxed straight to FaceStatus, so this field must hold
                        // that enum.
                        HYEnum.FaceStatus status = (HYEnum.FaceStatus)value;
                        if (status == HYEnum.FaceStatus.Success)
                        {
                            value = EnumHelper.GetEnumDescription(HYEnum.FaceStatus.Success);
                        }
                        else if ((int)status == -1)
                        {
                            var faildTitle = EnumHelper.GetEnumDescription(HYEnum.FaceStatus.Failed);
                            value = string.IsNullOrWhiteSpace(user.FaceMessage) ? faildTitle : faildTitle + "：" + user.FaceMessage;
                        }
                        else
                        {
                            value = EnumHelper.GetEnumDescription(HYEnum.FaceStatus.Unused);
                        }
                        value = SR.GetResource(value.ToString());
                        row.CreateCell(j).SetCellValue(value == null ? "" : value.ToString());
                    }
                    else
                    {
                        if (field.FieldName == "Mobile" || field.FieldName == "Mobile2")
                        {
                            //当前用户帐号没有完全显示手机权限时
                            if (ApplicationFramework.CurrentUser.InvisibleFullMobile || (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                            {
                                value = string.Concat(value).SpecHandleMobile();
                            }
                        }
                        row.CreateCell(j).SetCellValue(value == null ? "" : value.ToString());
                    }
                }
                //附加报名通道
                if (appendCateField && usedCates != null && usedCates.Count > 1)
                {
                    if (titlesList.Count(t => t.FieldName == "JoinCateName") <= 0)
                    {
                        var cateName = user.JoinCateName;
                        // An empty stored channel name falls back to the name of the current
                        // event's channel with the user's JoinCateId, or stays empty when none
                        // matches.
                        if (string.IsNullOrEmpty(cateName)) {
                            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == user.JoinCateId);
                            if (cate != null) {
                                cateName = cate.Name;
                            }
                        }
                        row.CreateCell(titlesList.Count).SetCellValue(cateName);
                    }
                    if (titlesList.Count(t => t.FieldName == "TicketTitle") <= 0)
                    {
                        var ticketName = user.TicketTitle;
                        if (string.IsNullOrEmpty(ticketName))
                        {
                            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == user.JoinCateId);
                            if (cate != null && cate.Tickets != null && cate.Tickets.Any())
                            {
                                var ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == user.TicketId);
                                if (ticket != null)
                                {
                                    ticketName = ticket.Title;
                                }
                            }
                        }
                        row.CreateCell(titlesList.Count + 1).SetCellValue(ticketName);
                    }
                }
            }
            // The workbook replaces any existing file at this path, matching SaveExcel.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                book.Write(stream);
                stream.Close();
            }
        }
    }
}
