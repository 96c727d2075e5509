// CheckBoxComboBox: the multi-select field editor that UcAddOrUpdateEventJoin reads (missing in the first commit), in
// its plainest working form: a checked list of the field's options.
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public class CheckBoxComboBox : CheckedListBox
    {
        public CheckBoxComboBox()
        {
            CheckOnClick = true;
        }

        /// <summary>
        /// 勾选的选项
        /// </summary>
        public string[] CheckedTexts
        {
            get { return CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray(); }
        }
    }
}
