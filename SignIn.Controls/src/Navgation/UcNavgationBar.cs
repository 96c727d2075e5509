/*
 * A transparent, zero-margin 1024×66 user control whose whole appearance is set in
 * InitializeComponent; beyond that it only follows the standard WinForms dispose pattern.
 */
using SignIn.Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Controls.Navgation
{
    public class UcNavgationBar : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UcNavgationBar()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call, not from the finalizer, and
            // only if one was created; components stays null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            // Runs after the container is released so the base control still tears down its own
            // resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UcNavgationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcNavgationBar";
            this.Size = new System.Drawing.Size(1024, 66);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
