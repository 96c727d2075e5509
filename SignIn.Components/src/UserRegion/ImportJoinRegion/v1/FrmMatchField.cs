/*
 * Lets the user map one column title from an imported file onto a system field. On load the group
 * combo box is filled from FieldMatchMapper, and each group change rebuilds the field buttons,
 * leaving out any excluded fields. _fieldButtons links each visible button to its field key, so
 * confirming can turn the selected button into MatchedField and close with OK. Close and Cancel
 * share one handler that closes with Cancel.
 */
namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using BaseControls;
    using Entity;
    using Framework;
    using Framework.Constants;
    using Framework.Helper;
    using Framework.Resource;

    public partial class FrmMatchField : RoundForm
    {
        /// <summary>
        /// Field keys to hide in every group; null or empty hides nothing.
        /// </summary>
        readonly IList<string> _excludeFields;
        /// <summary>
        /// Cleared and refilled with the buttons on each group change, so it holds only the buttons
        /// currently shown.
        /// </summary>
        private readonly IDictionary<CanSelectedExButton, string> _fieldButtons
            = new Dictionary<CanSelectedExButton, string>();

        public FrmMatchField(string excelColTitle, IList<string> excludeFields = null)
        {
            if (string.IsNullOrEmpty(excelColTitle))
            {
                throw new ArgumentNullException("excelColTitle");
            }
            InitializeComponent();
            _excludeFields = excludeFields;
            lblSourceTitle.Text = excelColTitle;
        }

        public CLEventUserJoinField MatchedField { get; private set; }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            UIHelper.DrawBottomBorder(
                panelMain,
                Framework.ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor,1,
                ButtonBorderStyle.Solid);
        }

        private void FrmImportMatchField_Load(object sender, EventArgs e)
        {
            var fieldGroups
                = FieldMatchMapper.GetSystemFieldGroups().ToList();

            cbFieldsGroup.DataSource = fieldGroups;

            // Setting index 0 raises SelectedIndexChanged, which builds the first group's buttons;
            // an empty group list would make this assignment throw.
            cbFieldsGroup.SelectedIndex = 0;
        }

        private void cbFieldsGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            var fields
                = FieldMatchMapper.GetGroupedFieldsByGroupName(cbFieldsGroup.SelectedItem.ToString())
                    .ToList();

            if (_excludeFields != null && _excludeFields.Any())
            {
                foreach (var excludeField in _excludeFields)
                {
                    // Each excluded name removes at most one entry: the exact name if listed,
                    // otherwise its upper-case form, e.g. "name" removes "name", or else "NAME".
                    if (fields.Contains(excludeField))
                    {
                        fields.Remove(excludeField);
                    }
                    else if (fields.Contains(excludeField.ToUpper()))
                    {
                        fields.Remove(excludeField.ToUpper());
                    }
                }
            }

            CreateSystemFieldView(fields);
        }

        private void CreateSystemFieldView(IList<string> fields)
        {
            // Both are cleared together so the dictionary never points at buttons that are no
            // longer shown.
            panelSystemFields.Controls.Clear();
            _fieldButtons.Clear();
            foreach (var field in fields)
            {
                var fieldButton
                    = panelSystemFields.AddButton(
                        string.Concat("btnField", field),
                        FieldMatchMapper.GetFieldCurrentDisplayName(field),
                        "SystemFieldsView",
                        null);
                _fieldButtons.Add(fieldButton, field);
            }

            // A transparent spacer 10 pixels high and 30 pixels narrower than the panel is added
            // after the last button.
            var perLastLine = new Panel();
            perLastLine.BackColor = Color.Transparent;
            perLastLine.Width = panelSystemFields.Width - 30;
            perLastLine.Height = 10;
            perLastLine.Margin = new Padding(0, 0, 0, 3);

            panelSystemFields.Controls.Add(perLastLine);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Takes the first button marked Selected; if none is, the user is warned and the
            // dialog stays open.
            var selectedButton = _fieldButtons.Keys.FirstOrDefault(t => t.Selected);
            if (selectedButton == null)
            {
                MessageBox.Show(
                    SR.GetResource(
                        "请先选择要匹配的系统字段！"));
                return;
            }
            var field = _fieldButtons[selectedButton];
            // FieldName keeps the system field key, while DisplayName keeps the source column
            // title shown in lblSourceTitle.
            MatchedField = new CLEventUserJoinField
            {
                FieldName = field,
                DisplayName = lblSourceTitle.Text
            };
            DialogResult = DialogResult.OK;
        }
    }
}
