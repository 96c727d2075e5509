using System;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 存储列的显示布局信息
    /// </summary>
    public class ColumnDisplayInfo
    {
        /// <summary>
        /// 只构造 ColumnDisplayInfo 类的新实例
        /// </summary>
        public ColumnDisplayInfo()
        {
        }

        /// <summary>
        /// 构造 ColumnDisplayInfo 类的新实例
        /// </summary>
        /// <param name="column">当前列信息</param>
        public ColumnDisplayInfo(DataGridViewColumn column)
        {
            // A column is required because its values are read at once.
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            // Copies values at construction; later changes to the column do not update this
            // record.
            ColumnName = column.Name;
            // ColumnIndex is the key the grid uses to find the column when a layout is restored.
            ColumnIndex = column.Index;
            DisplayIndex = column.DisplayIndex;
        }

        /// <summary>
        /// 获取或设置列的 Name 属性值。
        /// </summary>
        /// <returns>
        /// 列名，或者如果未设置列名，则为空引用（Visual Basic 中为 Nothing）。
        /// </returns>
        public string ColumnName { get; set; }

        /// <summary>
        /// 获取列在其父 System.Windows.Forms.DataGridViewColumnCollection 中的索引。
        /// </summary>
        /// <returns>
        /// 表示指定列的索引的从零开始的整数。如果该列不是 System.Windows.Forms.DataGridViewColumnCollection 的成员，则为 -1。
        /// </returns>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// 获取或设置 System.Windows.Forms.DataGridView 显示其列的顺序。
        /// </summary>
        /// <returns>
        /// 列在控件中的位置。
        /// </returns>
        public int DisplayIndex { get; set; }
    }
}
