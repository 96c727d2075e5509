/*
 * Holds one numbered, read-only snapshot of every column's position so the grid can compare it
 * with later layouts and reapply it. A null list becomes an empty snapshot. Each read of
 * ColumnDisplayInfos returns a new array copy, so callers cannot reorder the stored sequence,
 * though the elements themselves are shared.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// DataGridView 显示版本信息
    /// </summary>
    public class ColumnDisplayInfoVersion
    {
        private readonly ReadOnlyCollection<ColumnDisplayInfo> _columnDisplayInfos;

        /// <summary>
        /// 构造 ColumnDisplayInfoVersion 类的新实例
        /// </summary>
        /// <param name="version">版本号，数值越大最后应用的</param>
        /// <param name="columnDisplayInfos">列显示信息</param>
        public ColumnDisplayInfoVersion(int version, IList<ColumnDisplayInfo> columnDisplayInfos)
        {
            VersionNo = version;
            // ReadOnlyCollection wraps the given list without copying it, so later changes to that
            // list still show through. The grid builds a new list for each version and does not
            // touch it afterwards.
            _columnDisplayInfos = new ReadOnlyCollection<ColumnDisplayInfo>(columnDisplayInfos ?? new List<ColumnDisplayInfo>());
        }

        /// <summary>
        /// 获取版本号，数值越大最后应用的
        /// </summary>
        public int VersionNo { get; private set; }

        /// <summary>
        /// 获取列显示布局
        /// </summary>
        public ColumnDisplayInfo[] ColumnDisplayInfos => _columnDisplayInfos.ToArray();
    }
}
