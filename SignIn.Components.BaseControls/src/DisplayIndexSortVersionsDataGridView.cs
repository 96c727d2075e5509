/*
 * Extends the grid so each change in column display order is stored as a numbered layout version
 * and announced by ColumnDisplayIndexVersionChanged, and so a stored version can be reapplied
 * later. The handler snapshots every column and builds a key from the display indexes, ordered by
 * column index, joined with commas. It compares that key with the same key for the last active
 * version and records a new version only when they differ. ApplyColumnDisplayVersion moves the
 * columns back to a snapshot and marks it active, so the next move is compared against that
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public class DisplayIndexSortVersionsDataGridView : DataGridView
    {
        /// <summary>
        /// 最后一次激活的版本号
        /// </summary>
        private int _lastActivedVersionNo;

        /// <summary>
        /// 显示记录版本
        /// </summary>
        private readonly IDictionary<int, ColumnDisplayInfoVersion> _columnDisplayInfoVersions = new Dictionary<int, ColumnDisplayInfoVersion>();
        
        /// <summary>
        /// Creates a new System.Windows.Forms.DataGridView control.
        /// </summary>
        public DisplayIndexSortVersionsDataGridView()
        {
            // DataGridView raises ColumnDisplayIndexChanged for every single column whose
            // DisplayIndex changes, including changes made while a version is being applied,
            // unless the handler is detached there.
            ColumnDisplayIndexChanged += DataGridViewEx_ColumnDisplayIndexChanged; ;
        }


        private void DataGridViewEx_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            List<ColumnDisplayInfo> currentColumnDisplayInfos = new List<ColumnDisplayInfo>();
            foreach (DataGridViewColumn column in Columns)
            {
                currentColumnDisplayInfos.Add(new ColumnDisplayInfo(column));
            }
            // 避免浪费内存出现重复的
            var currentColumnDisplayIndex = string.Join(",", currentColumnDisplayInfos.OrderBy(t => t.ColumnIndex).Select(t => t.DisplayIndex.ToString()).ToArray());

            // _lastActivedVersionNo starts at 0 and numbering starts at 1, so the first change
            // finds no last version and compares against an empty key. A grid with no columns also
            // yields an empty key, so it never records a version.
            ColumnDisplayInfoVersion lastColumnDisplayInfoVersion = _columnDisplayInfoVersions.ContainsKey(_lastActivedVersionNo) ? _columnDisplayInfoVersions[_lastActivedVersionNo] : null;

            // Example: columns 0, 1 and 2 shown in the order 2, 0, 1 give the key "2,0,1". Moving
            // them back into exactly the active version's order reproduces its key and records
            // nothing.
            string lastDisplayIndex = lastColumnDisplayInfoVersion == null ? "" : string.Join(",", lastColumnDisplayInfoVersion.ColumnDisplayInfos.OrderBy(t => t.ColumnIndex).Select(t => t.DisplayIndex.ToString()).ToArray());
            if (currentColumnDisplayIndex != lastDisplayIndex)
            {
                //new version
                int newVersionNo = _columnDisplayInfoVersions.Any() ? _columnDisplayInfoVersions.Keys.Max() + 1 : 1;

                // The number is one past the highest stored key, not one past the active one.
                // After reapplying version 1 out of 3, the next move becomes version 4, so Add
                // never meets an existing key.
                ColumnDisplayInfoVersion newColumnDisplayVersion = new ColumnDisplayInfoVersion(newVersionNo, currentColumnDisplayInfos);
                _columnDisplayInfoVersions.Add(newVersionNo, newColumnDisplayVersion);
                _lastActivedVersionNo = newVersionNo;


                // The event is raised only when a new version is recorded, never by
                // ApplyColumnDisplayVersion.
                OnColumnDisplayIndexVersionChanged(new ColumnDisplayIndexVersionChangedEventArgs(newColumnDisplayVersion, lastColumnDisplayInfoVersion));

            }
        }

        /// <summary>
        /// Apply given version UI
        /// </summary>
        /// <param name="version">Version</param>
        public void ApplyColumnDisplayVersion(ColumnDisplayInfoVersion version)
        {
            // A null version is ignored: no columns move and the active number is unchanged.
            if (version != null)
            {
                var findTarget = _columnDisplayInfoVersions.ContainsKey(version.VersionNo);
                if (findTarget)
                {
                    // The handler is detached only when the version's number is already stored.
                    // For an unknown number it stays attached, and each column move below can
                    // record versions and raise the event.
                    ColumnDisplayIndexChanged -= DataGridViewEx_ColumnDisplayIndexChanged;
                }
                try
                {
                    foreach (var columnDisplayInfo in version.ColumnDisplayInfos)
                    {
                        // Columns are looked up by the stored column index. An index past the
                        // current column count makes the indexer throw, and the finally block
                        // still reattaches the handler.
                        var currentColumn = Columns[columnDisplayInfo.ColumnIndex];
                        // Unchanged columns are skipped, so no DisplayIndex assignment, and no
                        // resulting change event, happens for them.
                        if (currentColumn.DisplayIndex != columnDisplayInfo.DisplayIndex)
                        {
                            currentColumn.DisplayIndex = columnDisplayInfo.DisplayIndex;
                        }
                    }
                }
                finally
                {
                    if (findTarget)
                    {
                        ColumnDisplayIndexChanged += DataGridViewEx_ColumnDisplayIndexChanged;
                    }
                }
                // The applied version becomes the comparison base for the next move, even when its
                // number is not in the dictionary.
                _lastActivedVersionNo = version.VersionNo;
            }
        }

        #region ** Event triggers
        /// <summary>
        /// 显示布局改变
        /// </summary>
        public event EventHandler<ColumnDisplayIndexVersionChangedEventArgs> ColumnDisplayIndexVersionChanged;

        /// <summary>
        /// 显示布局改变
        /// </summary>
        /// <param name="e">参数信息</param>
        protected virtual void OnColumnDisplayIndexVersionChanged(ColumnDisplayIndexVersionChangedEventArgs e)
        {
            // With no subscribers the recorded version is kept silently.
            if (ColumnDisplayIndexVersionChanged != null)
            {
                ColumnDisplayIndexVersionChanged(this, e);
            }
        }

        #endregion
    }
}
