/*
 * Builds the spot editor screen: a menu list docked left, a white editor panel filling the rest,
 * and a Back/Save bar at the bottom. On load the presenter is asked to load the spot by id, with
 * an empty id for a new one. Assigning CurrentEntity builds a SpotEditor and fills it from the
 * spot. Save copies the editor's values back into the spot and hands them to the presenter. A
 * successful save refreshes the active spot if it is this one, then disposes the view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters;

namespace SignIn.Components.V6.Spot
{
    /// <summary>
    /// 新增或编辑签到点（场地编辑器）：左侧为子编辑器菜单，右侧依次排列该类签到点需要的子编辑器（SpotEditor），保存后返回
    /// </summary>
    public class UcAddOrUpdateSpot : UcTempAddOrUpdateSpot, ISpotEditorView
    {
        private readonly long _spotId;
        private readonly ListBox _lbMenu = new ListBox { Dock = DockStyle.Left, Width = 160, IntegralHeight = false, BorderStyle = BorderStyle.None };
        private readonly Panel _editorContainer = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        private SpotEditor _editor;
        private CLSpot _spot;

        /// <summary>新增一个该类型的签到点</summary>
        public UcAddOrUpdateSpot(HYEnum.ScanSpotType spotType)
            : this(0L)
        {
            // Runs after this(0L), so it replaces the SignIn default set there.
            SpotType = spotType;
        }

        /// <summary>编辑签到点（spotId 为 0 时新增）</summary>
        public UcAddOrUpdateSpot(long spotId)
        {
            _spotId = spotId;
            SpotType = HYEnum.ScanSpotType.SignIn;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(10, 6, 10, 6) };
            var btnBack = new Button { Text = SR.GetResource("返回"), Size = new Size(90, 30) };
            var btnSave = new Button { Text = SR.GetResource("保存"), Size = new Size(90, 30) };
            btnBack.Click += (s, e) => Dispose();
            btnSave.Click += (s, e) =>
            {
                // _editor is only created in the CurrentEntity setter, so Save needs a spot to
                // have been assigned first.
                _editor.GetDataFromEditor();
                Presenter.Save();
            };
            buttons.Controls.AddRange(new Control[] { btnBack, btnSave });
            // The Fill panel is added first so it is docked last, taking whatever space the bottom
            // bar and left menu leave.
            Controls.Add(_editorContainer);
            Controls.Add(_lbMenu);
            Controls.Add(buttons);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode) return;
            // An id of 0 or less is passed as an empty string, which marks a new spot.
            Presenter.InitView(_spotId > 0 ? _spotId.ToString() : "");
        }

        public override CLSpot CurrentEntity
        {
            get { return _spot; }
            set
            {
                _spot = value;
                if (_spot == null) return;
                // A new spot takes the view's type, and a stored spot sets the view's type, before
                // the editor is built.
                if (_spot.SpotId <= 0) _spot.SpotType = SpotType;
                else SpotType = _spot.SpotType;
                _editor = new SpotEditor(this);
                _editor.FillDataToEditor();
            }
        }

        public override void SaveSuccessed()
        {
            base.SaveSuccessed();
            // The spot in use is read again, so that check-in applies what was saved; a recycled one stops being active.
            if (ApplicationFramework.ActivedSpot != null && ApplicationFramework.ActivedSpot.SpotId == _spotId)
            {
                var spot = Presenter.GetSpotById(_spotId);
                // A recycled spot is replaced by null rather than kept active.
                ApplicationFramework.ChangeActivedSpot(spot.IsRecycled ? null : spot);
            }
            Dispose();
        }

        public ListBox MenuListBox { get { return _lbMenu; } }

        public Panel EditorContainerPanel { get { return _editorContainer; } }

        public CLSpot EditSpot { get { return _spot; } }

        public AddOrUpdateSpotPresenter SpotPresenter { get { return Presenter; } }
    }
}
