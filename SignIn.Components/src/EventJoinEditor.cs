/*
 * Builds one WinForms input control for a single participant field, choosing a drop-down list,
 * date picker, check box, multi-select list, image uploader or text box from the field's type, and
 * converts values in both directions. The public constructor creates the control and exposes it as
 * Editor, with the field in Tag and the field name as the control's Name. The private constructor
 * instead wraps a control that already exists, so the static helpers can reuse SetValue and
 * GetValue on controls built earlier. SetValue(join) reads the participant's value and hands it to
 * SetValue(object), which turns it into text and shows it in whichever kind of control Editor is.
 * GetValue reads a typed value back, and GetStringValue renders that value as text.
 */
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SignIn.Common.Enums.HYEnum;

namespace SignIn.Components
{
    /// <summary>
    /// 参会人员一个字段的编辑控件：按字段类型生成文本框、下拉框、日期或勾选框（Editor），
    /// 从参会人员读入（SetValue）并取出编辑后的值（GetValue）
    /// </summary>
    public class EventJoinEditor
    {
        /// <summary>
        /// The field whose type chose the control; SetValue(join) uses it to look up the
        /// participant's stored value. Only the public constructor checks it for null.
        /// </summary>
        private readonly CLEventUserJoinField _field;

        /// <param name="field">编辑的字段</param>
        /// <param name="width">控件宽</param>
        /// <param name="height">控件高</param>
        /// <param name="isSearch">作为查询条件：下拉框首项为空（不限）</param>
        /// <param name="isShowAllCateOptions">选项类字段显示全部选项（含空）</param>
        public EventJoinEditor(CLEventUserJoinField field, int width, int height, bool isSearch, bool isShowAllCateOptions = false)
        {
            // Checked before the switch reads field.FieldType, so a null field fails here with a
            // clear argument name.
            _field = field ?? throw new ArgumentNullException("field");
            var size = new Size(width, height);
            switch (field.FieldType)
            {
                case EventCustomFieldType.Radio:
                case EventCustomFieldType.ComboBox:
                case EventCustomFieldType.CascadingComboBox:
                case EventCustomFieldType.JoinCateType:
                    // Single-choice types all share a DropDownList, so the user can only pick a
                    // listed item and cannot type free text.
                    var combo = new ComboBoxEx { Size = size, DropDownStyle = ComboBoxStyle.DropDownList };
                    // The leading empty item stands for "no value" (or "any" in a search);
                    // SetValue selects it when the value is empty, and GetValue reads it back as
                    // "".
                    if (isSearch || isShowAllCateOptions) combo.Items.Add("");
                    // Options is one string joined by MultiselectSplitChar; RemoveEmptyEntries
                    // drops blanks, so two separators in a row or a trailing separator add no
                    // empty item, and null Options adds none.
                    combo.Items.AddRange((field.Options ?? "").Split(new[] { KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries).Cast<object>().ToArray());
                    Editor = combo;
                    break;
                case EventCustomFieldType.Date:
                case EventCustomFieldType.DateTime:
                    // With ShowCheckBox on and Checked false, the picker starts as "no date", and
                    // GetValue returns null until the user ticks it. Date fields show only the
                    // day, and DateTime fields add hours and minutes.
                    Editor = new DateTimePicker
                    {
                        Size = size,
                        Format = DateTimePickerFormat.Custom,
                        CustomFormat = field.FieldType == EventCustomFieldType.Date ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm",
                        ShowCheckBox = true,
                        Checked = false,
                    };
                    break;
                case EventCustomFieldType.Boolean:
                    Editor = new CheckBox { Size = size };
                    break;
                case EventCustomFieldType.MultiSelect:
                    // The multi-select list gets the same split options as the drop-down but no
                    // blank item, because leaving everything unchecked already means "no value".
                    var list = new CheckBoxComboBox { Size = size };
                    list.Items.AddRange(SplitOptions(field));
                    Editor = list;
                    break;
                case EventCustomFieldType.ImageUploader:
                    Editor = new ImageUpload { Size = size };
                    break;
                default:
                    // Any other type falls back to a text box. It is multiline only for BigText
                    // with a height over 30, so a BigText field given a one-row height stays
                    // single-line.
                    Editor = new TextBox { Size = size, Multiline = field.FieldType == EventCustomFieldType.BigText && height > 30 };
                    break;
            }
            // Tag keeps the field so code holding only the control can get the field back.
            Editor.Tag = field;
            // 编辑界面按字段名找回编辑控件
            Editor.Name = field.FieldName;
        }

        /// <summary>
        /// Wraps an existing control without rebuilding it and without touching its Name or Tag.
        /// The field is not null-checked here.
        /// </summary>
        private EventJoinEditor(CLEventUserJoinField field, Control editor)
        {
            _field = field;
            Editor = editor;
        }

        /// <summary>
        /// Same split as the drop-down items: empty pieces are dropped and null Options gives an
        /// empty array.
        /// </summary>
        private static object[] SplitOptions(CLEventUserJoinField field)
        {
            return (field.Options ?? "").Split(new[] { KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries).Cast<object>().ToArray();
        }

        /// <summary>
        /// 在一个本类生成的编辑控件里显示参会人员在该字段的值
        /// </summary>
        public static void SetControlValue(CLEventUserJoin join, CLEventUserJoinField field, Control ctrl)
        {
            // The control should be one this class created; any other control type ends up in
            // SetValue's Text branch.
            new EventJoinEditor(field, ctrl).SetValue(join);
        }

        /// <summary>
        /// 下拉框选中的选项（未选为空串）
        /// </summary>
        public static object GetComboBoxExValue(ComboBoxEx combo, CLEventUserJoinField field)
        {
            // Returns the selected item as text, or "" when nothing or the blank item is selected.
            return new EventJoinEditor(field, combo).GetValue();
        }

        /// <summary>
        /// 多选框勾选的选项，以多选分隔符连接
        /// </summary>
        public static object GetCheckBoxComboBoxValue(CheckBoxComboBox list, CLEventUserJoinField field)
        {
            // Returns the checked item texts joined by MultiselectSplitChar, or "" when none are
            // checked.
            return new EventJoinEditor(field, list).GetValue();
        }

        /// <summary>
        /// 编辑控件
        /// </summary>
        public Control Editor { get; private set; }

        /// <summary>
        /// 显示参会人员在此字段的值
        /// </summary>
        public void SetValue(CLEventUserJoin join)
        {
            // A null participant shows as an empty value and clears the control.
            var value = join == null ? null : join.GetEventJoinFieldValue(_field, false);
            SetValue(value);
        }

        /// <summary>
        /// 显示一个值
        /// </summary>
        public void SetValue(object value)
        {
            // Every value becomes text first; only the date and check-box branches also look at
            // the original type.
            var text = value == null ? "" : value.ToString();
            if (Editor is ComboBox combo)
            {
                // A stored value that is not among the options is appended, so it can still be
                // shown and is read back unchanged by GetValue.
                if (text.Length > 0 && !combo.Items.Contains(text)) combo.Items.Add(text);
                // Empty text selects the blank item when there is one; otherwise null clears the
                // selection.
                combo.SelectedItem = text.Length > 0 ? text : (combo.Items.Contains("") ? "" : null);
            }
            else if (Editor is DateTimePicker picker)
            {
                DateTime date;
                // A DateTime counts only when it is above MinValue, so default(DateTime) shows as
                // "no date". Other values are parsed as text with the current culture. When
                // parsing fails, the picker is unticked and keeps its previous Value.
                var isDate = value is DateTime ? (date = (DateTime)value) > DateTime.MinValue : DateTime.TryParse(text, out date);
                picker.Checked = isDate;
                if (isDate) picker.Value = date;
            }
            else if (Editor is CheckBoxComboBox list)
            {
                var values = text.Split(new[] { KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                // Every item is set, so items missing from the value become unchecked. Matching is
                // exact on the item text, and parts of the value that match no item are ignored.
                for (var i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, values.Contains(list.Items[i].ToString()));
            }
            else if (Editor is ImageUpload upload)
            {
                upload.FilePath = text;
            }
            else if (Editor is CheckBox check)
            {
                bool b;
                // A bool is used as is. Otherwise the box is ticked for text that bool.TryParse
                // reads as true, for "1", or for "是". Anything else, including "", leaves it
                // unticked.
                check.Checked = value is bool ? (bool)value : bool.TryParse(text, out b) && b || text == "1" || text == "是";
            }
            else
            {
                // Text is shown untrimmed; GetValue trims it on the way back.
                Editor.Text = text;
            }
        }

        /// <summary>
        /// 编辑后的值：日期为 DateTime（未选为 null），勾选为 bool，其它为文本
        /// </summary>
        public object GetValue()
        {
            // An unticked picker returns null, matching the "no date" state that SetValue
            // produces.
            if (Editor is DateTimePicker picker) return picker.Checked ? (object)picker.Value : null;
            if (Editor is CheckBox check) return check.Checked;
            // No checked items gives "".
            if (Editor is CheckBoxComboBox list) return string.Join(KeyChars.MultiselectSplitChar.ToString(), list.CheckedTexts);
            if (Editor is ImageUpload upload) return upload.FilePath;
            // No selection and the blank item both give "", so they read the same.
            if (Editor is ComboBox combo) return combo.SelectedItem == null ? "" : combo.SelectedItem.ToString();
            // Surrounding whitespace is trimmed, so text made only of spaces reads as "".
            return Editor.Text.Trim();
        }

        /// <summary>
        /// 编辑后的值的文本
        /// </summary>
        public string GetStringValue()
        {
            var value = GetValue();
            // Only the DateTimePicker branch returns a DateTime, so the cast holds. The picker's
            // CustomFormat makes the text match what is displayed.
            if (value is DateTime) return ((DateTime)value).ToString(((DateTimePicker)Editor).CustomFormat);
            // Null gives "", and a check box gives "True" or "False".
            return value == null ? "" : value.ToString();
        }
    }
}
