/*
 * Hosts an editor for one custom field of one predistributed attendee and reports whether the
 * entered value differs from the value the attendee held when the control was built. The
 * constructor takes a snapshot of the original value and fills the suggestion list. OnLoad places
 * the field editor inside the group box and fills it from the attendee. FieldValue and Changed
 * then read back from that same editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.Framework.Extensions;


namespace SignIn.Components.Predistribution
{
    public partial class UcValidateResultEditor : UcBase
    {
        private readonly PredistributionJoin _predistributionJoin;
        private readonly CLEventUserJoinField _field;
        private readonly EventJoinEditor _realEditor;
        private readonly AutoCompleteStringCollection _autoCompleteStringCollection;

        private readonly object _oldValue;

        public UcValidateResultEditor(PredistributionJoin join, CLEventUserJoinField field, IList<string> completeSource = null)
        {
            _predistributionJoin = join;
            _field = field;
            // The editor is created before InitializeComponent, but its control only joins the
            // group box in OnLoad.
            _realEditor = new EventJoinEditor(_field, 511, 29, false);
            InitializeComponent();

            _autoCompleteStringCollection = new AutoCompleteStringCollection();
            // A null or empty source leaves the suggestion collection empty, but OnLoad still
            // attaches it to a text box.
            if (completeSource != null && completeSource.Any())
            {
                foreach (var s in completeSource)
                {
                    _autoCompleteStringCollection.Add(s);
                }
            }

            // Changed compares the editor's current value against this value, taken at
            // construction.
            _oldValue = _predistributionJoin.RealJoin.GetEventJoinFieldValue(_field);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            lblFieldName.Text = string.Format("【{0}】", _field.DisplayName);
            gbViewJoin.Text = _predistributionJoin.RealJoin.RealName;

            gbViewJoin.Controls.Add(_realEditor.Editor);
            _realEditor.Editor.Location = new Point(10, 48);
            _realEditor.SetValue(_predistributionJoin.RealJoin);

            //文本提示框
            if ((_field.FieldType == HYEnum.EventCustomFieldType.TextBox || _field.FieldType == HYEnum.EventCustomFieldType.NumberBox) && _realEditor.Editor is TextBox)
            {
                // Suggestions are attached only to text and number fields whose editor is a
                // TextBox; other editors keep their own behaviour.
                var textBox = _realEditor.Editor as TextBox;
                textBox.BorderStyle = BorderStyle.Fixed3D;
                textBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                textBox.AutoCompleteCustomSource = _autoCompleteStringCollection;
            }
        }


        public object FieldValue
        {
            get { return _realEditor.GetValue(); }
        }

        public PredistributionJoin SourceJoin
        {
            get { return _predistributionJoin; }
        }

        public bool Changed
        {
            get
            {
                var newValue = _realEditor.GetValue();

                // Null and empty text count as one empty state. For example: old null with new ""
                // gives false, old null with new "a" gives true, old "a" with new "" gives true,
                // and old "a" with new "b" gives true through Equals.
                return (_oldValue == null || string.IsNullOrEmpty(_oldValue.ToString())) && newValue != null && !string.IsNullOrEmpty(newValue.ToString())
                       || _oldValue != null && !string.IsNullOrEmpty(_oldValue.ToString()) &&
                       (newValue == null || string.IsNullOrEmpty(newValue.ToString()) || !_oldValue.Equals(newValue));
            }
        }
    }
}
