/*
 * Extends MouseEnterStyleExLabel with BoundData, an untyped object slot that callers set and read
 * back.
 */
using System;
using System.Windows.Forms;
using SignIn.Components.BaseControls;

namespace SignIn.Controls.BaseControls
{
    public class BoundDataLabel : MouseEnterStyleExLabel
    {
        public Object BoundData { get; set; }
    }
}
