/*
 * Button whose Selectable setter turns the Selectable control style on or off, while its getter
 * always returns false.
 */
using System.Windows.Forms;

namespace SignIn.Controls.BaseControls
{
    public class NoFoucsButton : Button
    {
        /// <summary>
        /// 鼠标点击后是否获取焦点，正常是选择后，按左方向无法操作
        /// </summary>
        public bool Selectable
        {
            get { return false; }
            set { this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, value); }
        }
    }
}
