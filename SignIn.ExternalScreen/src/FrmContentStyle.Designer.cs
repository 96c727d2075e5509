using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    partial class FrmContentStyle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.tbContent = new TextBox();
            this.btnCancel = new Button();
            this.panelMain = new Panel();
            this.label1 = new Label();
            this.rdbBottomRight = new RadioButton();
            this.rdbBottomLeft = new RadioButton();
            this.rdbBottomCenter = new RadioButton();
            this.rdbMiddleRight = new RadioButton();
            this.rdbMiddleLeft = new RadioButton();
            this.rdbMiddleCenter = new RadioButton();
            this.rdbTopRight = new RadioButton();
            this.rdbTopLeft = new RadioButton();
            this.rdbTopCenter = new RadioButton();
            this.btnOK = new Button();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = Color.White;
            this.labelTitle.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle.Location = new Point(7, 2);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(261, 23);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = SR.GetResource("请输入文字内容：");
            this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbContent
            // 
            this.tbContent.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbContent.Location = new Point(9, 34);
            this.tbContent.Name = "tbContent";
            this.tbContent.Size = new Size(259, 23);
            this.tbContent.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BackgroundImage = Properties.Resources.btnBg;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(200, 230, 230, 230);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(31, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(107, 33);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = SR.GetResource("取消");
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.White;
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.rdbBottomRight);
            this.panelMain.Controls.Add(this.rdbBottomLeft);
            this.panelMain.Controls.Add(this.rdbBottomCenter);
            this.panelMain.Controls.Add(this.rdbMiddleRight);
            this.panelMain.Controls.Add(this.rdbMiddleLeft);
            this.panelMain.Controls.Add(this.rdbMiddleCenter);
            this.panelMain.Controls.Add(this.rdbTopRight);
            this.panelMain.Controls.Add(this.rdbTopLeft);
            this.panelMain.Controls.Add(this.rdbTopCenter);
            this.panelMain.Controls.Add(this.btnCancel);
            this.panelMain.Controls.Add(this.btnOK);
            this.panelMain.Location = new Point(1, 1);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(279, 250);
            this.panelMain.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(6, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(261, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = SR.GetResource("请选择对齐方式：");
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rdbBottomRight
            // 
            this.rdbBottomRight.AutoSize = true;
            this.rdbBottomRight.Location = new Point(196, 163);
            this.rdbBottomRight.Name = "rdbBottomRight";
            this.rdbBottomRight.Size = new Size(71, 16);
            this.rdbBottomRight.TabIndex = 13;
            this.rdbBottomRight.TabStop = true;
            this.rdbBottomRight.Text = SR.GetResource("右下对齐");
            this.rdbBottomRight.UseVisualStyleBackColor = true;
            // 
            // rdbBottomLeft
            // 
            this.rdbBottomLeft.AutoSize = true;
            this.rdbBottomLeft.Location = new Point(14, 163);
            this.rdbBottomLeft.Name = "rdbBottomLeft";
            this.rdbBottomLeft.Size = new Size(71, 16);
            this.rdbBottomLeft.TabIndex = 12;
            this.rdbBottomLeft.TabStop = true;
            this.rdbBottomLeft.Text = SR.GetResource("左下对齐");
            this.rdbBottomLeft.UseVisualStyleBackColor = true;
            // 
            // rdbBottomCenter
            // 
            this.rdbBottomCenter.AutoSize = true;
            this.rdbBottomCenter.Location = new Point(106, 163);
            this.rdbBottomCenter.Name = "rdbBottomCenter";
            this.rdbBottomCenter.Size = new Size(71, 16);
            this.rdbBottomCenter.TabIndex = 11;
            this.rdbBottomCenter.TabStop = true;
            this.rdbBottomCenter.Text = SR.GetResource("中下对齐");
            this.rdbBottomCenter.UseVisualStyleBackColor = true;
            // 
            // rdbMiddleRight
            // 
            this.rdbMiddleRight.AutoSize = true;
            this.rdbMiddleRight.Location = new Point(196, 129);
            this.rdbMiddleRight.Name = "rdbMiddleRight";
            this.rdbMiddleRight.Size = new Size(71, 16);
            this.rdbMiddleRight.TabIndex = 10;
            this.rdbMiddleRight.TabStop = true;
            this.rdbMiddleRight.Text = SR.GetResource("右中对齐");
            this.rdbMiddleRight.UseVisualStyleBackColor = true;
            // 
            // rdbMiddleLeft
            // 
            this.rdbMiddleLeft.AutoSize = true;
            this.rdbMiddleLeft.Location = new Point(14, 129);
            this.rdbMiddleLeft.Name = "rdbMiddleLeft";
            this.rdbMiddleLeft.Size = new Size(71, 16);
            this.rdbMiddleLeft.TabIndex = 9;
            this.rdbMiddleLeft.TabStop = true;
            this.rdbMiddleLeft.Text = SR.GetResource("左中对齐");
            this.rdbMiddleLeft.UseVisualStyleBackColor = true;
            // 
            // rdbMiddleCenter
            // 
            this.rdbMiddleCenter.AutoSize = true;
            this.rdbMiddleCenter.Location = new Point(106, 129);
            this.rdbMiddleCenter.Name = "rdbMiddleCenter";
            this.rdbMiddleCenter.Size = new Size(71, 16);
            this.rdbMiddleCenter.TabIndex = 8;
            this.rdbMiddleCenter.TabStop = true;
            this.rdbMiddleCenter.Text = SR.GetResource("中心对齐");
            this.rdbMiddleCenter.UseVisualStyleBackColor = true;
            // 
            // rdbTopRight
            // 
            this.rdbTopRight.AutoSize = true;
            this.rdbTopRight.Location = new Point(196, 96);
            this.rdbTopRight.Name = "rdbTopRight";
            this.rdbTopRight.Size = new Size(71, 16);
            this.rdbTopRight.TabIndex = 7;
            this.rdbTopRight.TabStop = true;
            this.rdbTopRight.Text = SR.GetResource("右上对齐");
            this.rdbTopRight.UseVisualStyleBackColor = true;
            // 
            // rdbTopLeft
            // 
            this.rdbTopLeft.AutoSize = true;
            this.rdbTopLeft.Location = new Point(14, 96);
            this.rdbTopLeft.Name = "rdbTopLeft";
            this.rdbTopLeft.Size = new Size(71, 16);
            this.rdbTopLeft.TabIndex = 6;
            this.rdbTopLeft.TabStop = true;
            this.rdbTopLeft.Text = SR.GetResource("左上对齐");
            this.rdbTopLeft.UseVisualStyleBackColor = true;
            // 
            // rdbTopCenter
            // 
            this.rdbTopCenter.AutoSize = true;
            this.rdbTopCenter.Location = new Point(106, 96);
            this.rdbTopCenter.Name = "rdbTopCenter";
            this.rdbTopCenter.Size = new Size(71, 16);
            this.rdbTopCenter.TabIndex = 5;
            this.rdbTopCenter.TabStop = true;
            this.rdbTopCenter.Text = SR.GetResource("中上对齐");
            this.rdbTopCenter.TextAlign = ContentAlignment.TopLeft;
            this.rdbTopCenter.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.BackgroundImage = Properties.Resources.btnBg;
            this.btnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseOverBackColor = Color.FromArgb(200, 230, 230, 230);
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(160, 197);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(107, 33);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = SR.GetResource("确定");
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmContentStyle
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 252);
            this.Controls.Add(this.tbContent);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmContentStyle";
            this.Padding = new Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.GetResource("请输入");
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelTitle;
        private TextBox tbContent;
        private Button btnOK;
        private Button btnCancel;
        private Panel panelMain;
        private RadioButton rdbTopRight;
        private RadioButton rdbTopLeft;
        private RadioButton rdbTopCenter;
        private Label label1;
        private RadioButton rdbBottomRight;
        private RadioButton rdbBottomLeft;
        private RadioButton rdbBottomCenter;
        private RadioButton rdbMiddleRight;
        private RadioButton rdbMiddleLeft;
        private RadioButton rdbMiddleCenter;
    }
}
