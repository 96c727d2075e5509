/*
 * Builds a scrollable editor for one spot out of sub-editors stacked vertically in a panel, and
 * keeps a list box menu in step with the scroll position in both directions. FillDataToEditor
 * first clears the old sub-editors. It then asks SubEditorFactory which sub-editors the spot
 * needs, places each one below the lowest existing child, and has each load its values;
 * GetDataFromEditor has each write its values back. Menu index, list index and panel child index
 * are used interchangeably. Each direction of syncing detaches the opposite handler while it runs,
 * so moving one side does not make the other move it back.
 */
using SignIn.Components.BaseControls;
using SignIn.Components.V6.Spot.SubEditor;
using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.V6.Spot
{
    /// <summary>
    /// 场地编辑器
    /// </summary>
    internal class SpotEditor
    {
        private readonly CLSpot _spot;
        private readonly ListBox _lbMenu;
        private readonly Panel _editorContainerPanel;
        private readonly ISpotEditorView _ownerView;

        /// <summary>
        /// Serves as the left margin of each sub-editor, the lowest top a sub-editor can get, and
        /// the y of the probe point used to find the topmost visible sub-editor.
        /// </summary>
        private const int DefaultEmptyBottom = 10;

        /// <summary>
        /// Kept in menu order: item i of _lbMenu names entry i here.
        /// </summary>
        private readonly List<ISpotNavigateSubEditor> _navigateSubEditors = new List<ISpotNavigateSubEditor>();

        /// <summary>
        /// The panel is emptied and its events are wired once here; Scroll and MouseWheel drive
        /// menu selection, and clicks move focus to the panel.
        /// </summary>
        public SpotEditor(ISpotEditorView ownerView)
        {
            if (ownerView == null)
            {
                throw new ArgumentNullException("ownerView");
            }

            _ownerView = ownerView;
            _lbMenu = ownerView.MenuListBox;
            _editorContainerPanel = ownerView.EditorContainerPanel;
            _spot = ownerView.EditSpot;

            _editorContainerPanel.AutoScroll = true;

            _editorContainerPanel.Controls.Clear();

            _editorContainerPanel.Scroll += _editorContainerPanel_Scroll;
            _editorContainerPanel.MouseWheel += _editorContainerPanel_MouseWheel;

            _editorContainerPanel.Click += Uc_Click;
        }

        /// <summary>
        /// 填充
        /// </summary>
        public void FillDataToEditor()
        {

            // Order matters: Clear detaches the menu handler before the items go, CreateEditor
            // re-attaches it once the new items exist, and values are loaded last.
            Clear();
            CreateEditor();
            SetValueToEditor();

            if (_lbMenu.Items.Count > 0)
            {
                // Selecting index 0 raises _lbMenu_SelectedIndexChanged, which scrolls the first
                // sub-editor into view.
                _lbMenu.SelectedIndex = 0;
            }

            // Removing before adding stops repeated fills from piling up duplicate SizeChanged
            // handlers.
            _editorContainerPanel.SizeChanged -= _editorContainerPanel_SizeChanged;
            _editorContainerPanel.SizeChanged += _editorContainerPanel_SizeChanged;
        }

        /// <summary>
        /// 创建控件
        /// </summary>
        protected virtual void CreateEditor()
        {
            foreach (var nSType in SubEditorFactory.GetSpotNeedSubEditorTypes(_spot))
            {
                var subEditor = SubEditorFactory.CreateEditor(nSType, _ownerView);


                RegistSubEditor(subEditor);
            }

            // Attached here and detached in Clear, so each fill leaves exactly one subscription.
            _lbMenu.SelectedIndexChanged += _lbMenu_SelectedIndexChanged;
        }

        /// <summary>
        /// 注册子控件
        /// </summary>
        protected void RegistSubEditor(ISpotNavigateSubEditor subEditor)
        {
            // Only sub-editors that are UserControls get placed, listed and registered, which
            // keeps the menu and the list the same length.
            var ucSubEditor = subEditor as UserControl;

            if (ucSubEditor != null)
            {
                var defaultBottom = GetMaxBottom();

                // x is the fixed margin of 10. y is the bottom of the lowest child, so with
                // children ending at 120 and 300 the new one starts at y=300, flush with no gap.
                var p = new System.Drawing.Point(DefaultEmptyBottom, defaultBottom);
                ucSubEditor.Location = p;

                _editorContainerPanel.Controls.Add(ucSubEditor);

                ucSubEditor.Click += Uc_Click;

                _lbMenu.Items.Add(subEditor.EditorName);
                _navigateSubEditors.Add(subEditor);


                // Lets a sub-editor that grows or shrinks shift the ones below it.
                ucSubEditor.SizeChanged += Uc_SizeChanged;
            }
        }

        /// <summary>
        /// 获取最靠下的控件的位置
        /// </summary>
        protected int GetMaxBottom()
        {
            // Starts at 10, so the first sub-editor in an empty panel sits at y=10.
            var defaultBottom = DefaultEmptyBottom;

            if (_editorContainerPanel.Controls.Count > 0)
            {
                foreach (Control ctrl in _editorContainerPanel.Controls)
                {

                    if (ctrl.Bottom > defaultBottom)
                    {
                        defaultBottom = ctrl.Bottom;
                    }
                }
            }

            return defaultBottom;
        }

        /// <summary>
        /// 填充
        /// </summary>
        protected void SetValueToEditor()
        {
            foreach (var ctrl in _navigateSubEditors)
            {
                ctrl.SetSpotInfo();
            }
        }


        protected virtual void Clear()
        {
            _lbMenu.SelectedIndexChanged -= _lbMenu_SelectedIndexChanged;

            _lbMenu.Items.Clear();

            if (_navigateSubEditors.Any())
            {
                foreach (var nsEditor in _navigateSubEditors)
                {
                    nsEditor.Dispose();
                }

                _navigateSubEditors.Clear();
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public void GetDataFromEditor()
        {
            foreach (var editScavengingTasksControl in _navigateSubEditors)
            {
                editScavengingTasksControl.GetSpotInfo();
            }
        }

        void _editorContainerPanel_SizeChanged(object sender, EventArgs e)
        {
            if (this._lbMenu.SelectedIndex >= 0)
            {
                // Re-scrolls the selected sub-editor into view after the panel is resized.
                _lbMenu_SelectedIndexChanged(null, null);
            }
        }

        void Uc_SizeChanged(object sender, EventArgs e)
        {
            var uc = sender as UserControl;

            if (uc != null)
            {
                var oldIndex = _editorContainerPanel.Controls.GetChildIndex(uc);
                if (oldIndex >= 0 && _editorContainerPanel.Controls.Count > oldIndex + 1)
                {
                    var newBottom = _editorContainerPanel.Controls[oldIndex].Bottom;
                    // Example: child 1 grows, so its bottom moves from 300 to 350 while child 2's
                    // top is still 300. The distance is -50, so every later child's Top rises by
                    // 50; a shrink gives a positive distance and pulls them up. This relies on
                    // child order matching vertical order.
                    var disTance = _editorContainerPanel.Controls[oldIndex + 1].Top - newBottom;
                    if (disTance != 0)
                    {
                        //调整下级控件的y轴坐标
                        for (int ctrlIndex = oldIndex + 1; ctrlIndex < _editorContainerPanel.Controls.Count; ctrlIndex++)
                        {
                            _editorContainerPanel.Controls[ctrlIndex].Top -= disTance;
                        }
                    }
                }
            }
        }

        private void Uc_Click(object sender, EventArgs e)
        {
            _editorContainerPanel.Focus();
        }

        private void _lbMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lbMenu.SelectedIndex >= 0)
            {
                // Scrolling in code would raise Scroll and reselect the menu from the new
                // position; the finally block re-attaches the handlers even if scrolling throws.
                _editorContainerPanel.Scroll -= _editorContainerPanel_Scroll;
                _editorContainerPanel.MouseWheel -= _editorContainerPanel_MouseWheel;

                try
                {
                    // Skips a menu index that has no matching sub-editor.
                    if (_navigateSubEditors.Count > _lbMenu.SelectedIndex)
                    {
                        var subEditor = _navigateSubEditors[_lbMenu.SelectedIndex] as UserControl;

                        if (subEditor != null)
                        {
                            _editorContainerPanel.ScrollControlIntoView(subEditor);
                            subEditor.Focus();
                        }
                    }
                }
                finally
                {
                    _editorContainerPanel.Scroll += _editorContainerPanel_Scroll;
                    _editorContainerPanel.MouseWheel += _editorContainerPanel_MouseWheel;
                }
            }
        }

        private void _editorContainerPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            HandleSelectedMenu();
        }

        private void _editorContainerPanel_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling does not change which sub-editor is at the top.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                HandleSelectedMenu();
            }
        }

        private void HandleSelectedMenu()
        {
            if (_editorContainerPanel.VerticalScroll.Visible && _navigateSubEditors.Any())
            {

                // Otherwise setting SelectedIndex below would fire the menu handler and scroll the
                // panel again.
                _lbMenu.SelectedIndexChanged -= _lbMenu_SelectedIndexChanged;

                try
                {

                    var currentPoint = _editorContainerPanel.AutoScrollPosition;

                    // AutoScrollPosition is negative once scrolled, so -400 becomes an offset of
                    // 400.
                    int curHeight = Math.Abs(currentPoint.Y);

                    //如果滑动超出最大值
                    if ((curHeight + _editorContainerPanel.VerticalScroll.LargeChange) > _editorContainerPanel.VerticalScroll.Maximum)
                    {
                        _lbMenu.SelectedIndex = _lbMenu.Items.Count - 1;
                    }
                    else
                    {
                        // Probes the client point (50, 10) just inside the top edge; if it falls
                        // in a gap or on no child, the selection stays as it was.
                        var ctrl = _editorContainerPanel.GetChildAtPoint(new System.Drawing.Point(50, DefaultEmptyBottom));
                        if (ctrl != null)
                        {
                            var index = _editorContainerPanel.Controls.GetChildIndex(ctrl);

                            if (index >= 0)
                            {
                                _lbMenu.SelectedIndex = index;
                            }
                        }
                    }

                }
                finally
                {
                    _lbMenu.SelectedIndexChanged += _lbMenu_SelectedIndexChanged;
                }
            }
        }



    }
}
