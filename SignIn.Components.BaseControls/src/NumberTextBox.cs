/*
 * Text box that accepts only digits, one decimal point, backspace and, when the minimum allows
 * negatives, one minus sign. On losing focus it parses the text and clamps it into
 * MinValue..MaxValue (defaults 1 and 500). Value and IsInvalidValue parse the text on every read,
 * so text that was pasted or set in code is judged there rather than by the key filter. The two
 * range setters refuse, with a warning box, any value that would put the minimum above the
 * maximum.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 只能输入数字的TextBox
    /// </summary>
    public class NumberTextBox : TipTextBox
    {
        /// <summary>
        /// 构造 NumberTextBox 实例对象
        /// </summary>
        public NumberTextBox()
        {
            base.ImeMode = ImeMode.Disable;
        }

        private double? _maxValue = 500d;

        /// <summary>
        /// 获取或设置输入法模式，始终为禁用
        /// </summary> 
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new ImeMode ImeMode
        {
            // The hiding ImeMode property always reads Disable and forces Disable on any
            // assignment, so the input method cannot be switched on through it.
            get { return ImeMode.Disable; }
            set { base.ImeMode = ImeMode.Disable; }
        }

        /// <summary>
        /// 获取或设置输入框最大输入值
        /// </summary>
        [System.ComponentModel.Description("最大值")]
        public double? MaxValue
        {
            get { return _maxValue; }
            set
            {
                // Only a maximum strictly below the minimum is refused, so equal bounds are
                // accepted. Example: with MinValue 1, setting MaxValue to 0 shows the warning and
                // keeps the previous maximum.
                if (_minValue != null && value != null && _minValue.Value > value.Value)
                {
                    MessageBox.Show(string.Format(SR.GetResource("最大值不能小于等于{0}"), _minValue), SR.GetResource("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _maxValue = value;
            }
        }

        private double? _minValue = 1d;

        /// <summary>
        /// 获取或设置输入框最小输入值
        /// </summary>
        [System.ComponentModel.Description("最小值")]
        public double? MinValue
        {
            get { return _minValue; }
            set
            {
                // The setting order matters when moving the whole range. With defaults 1..500,
                // setting MinValue to 600 first is refused, so raise MaxValue first.
                if (_maxValue != null && value != null && value.Value > _maxValue.Value)
                {
                    MessageBox.Show(string.Format(SR.GetResource("最小值不能大于等于{0}"), _maxValue), SR.GetResource("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _minValue = value;
            }
        }

        /// <summary>
        /// 处理键盘按钮
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+C copies the whole text, not the selection, and marks the key handled.
            // Clipboard.SetText rejects an empty string, hence the emptiness check.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(Text))
                {
                    Clipboard.SetText(Text);
                }
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 只允许录入数字
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Every character starts out rejected, so anything not matched below, such as letters,
            // is dropped.
            e.Handled = true;

            if (e.KeyChar == '.')
            {
                // A second decimal point is rejected. The check looks at the whole text, not the
                // selection, so typing over a selected '.' with a new one is refused too.
                e.Handled = Text.Contains('.');
            }
            else if (e.KeyChar == '-')
            {
                // A minus is rejected when MinValue is 0 or more, or when the text already has
                // one. Its position is not checked, so "5-" can be typed; parsing then fails on
                // focus loss.
                e.Handled = MinValue != null && MinValue >= 0 || Text.Contains('-');
            }
            else if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == (char)8 || e.KeyChar == (char)'.')
            {
                e.Handled = false;
            }
            // KeyPress subscribers receive Handled already set and can still change it.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 失去焦点验证数字的合法性
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            // The base call runs first, so LostFocus handlers see the text before clamping.
            base.OnLostFocus(e);

            if (!string.IsNullOrEmpty(Text))
            {
                double value;
                // Unparseable text shows a warning and pulls focus back with all the text
                // selected. The range clamps below are then skipped.
                if (!double.TryParse(Text, out value))
                {
                    MessageBox.Show(SR.GetResource("无效的数据！"), SR.GetResource("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Focus();
                    SelectAll();
                    return;
                }
                // Out-of-range values are clamped by rewriting Text. With defaults 1..500, "0"
                // becomes "1" and "750" becomes "500".
                if (_minValue != null && value < _minValue)
                {
                    Text = _minValue.ToString();
                }
                if (_maxValue != null && value > _maxValue)
                {
                    Text = _maxValue.ToString();
                }
            }
        }

        /// <summary>
        /// 获取输入数字值
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double? Value
        {
            get
            {
                if (!string.IsNullOrEmpty(Text))
                {
                    double value;
                    if (!double.TryParse(Text, out value))
                    {
                        // Unparseable text reads as MinValue (1 by default), and empty text reads
                        // as null. Out-of-range numbers are returned as they are, without
                        // clamping.
                        return _minValue;
                    }
                    return value;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取当前输入有效性
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsInvalidValue
        {
            get
            {
                if (!string.IsNullOrEmpty(Text))
                {
                    double value;
                    if (double.TryParse(Text, out value))
                    {
                        if (_maxValue != null && value > _maxValue)
                        {
                            return true;
                        }

                        // The result is true for unparseable text or a number outside either
                        // bound; empty text counts as valid. Example: "0.5" with the default
                        // minimum of 1 is invalid.
                        return _minValue != null && value < _minValue;
                    }

                    return true;
                }

                return false;
            }
        }
    }
}
