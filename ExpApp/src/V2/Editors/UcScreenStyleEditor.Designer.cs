namespace ExpApp.V2.Editors
{
    partial class UcScreenStyleEditor
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        protected System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuElem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuElemChangeText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemFont = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemBgColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuElemTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLeftShrink = new System.Windows.Forms.Button();
            this.panelToolLeft = new System.Windows.Forms.FlowLayoutPanel();
            this.panelEditorContianer = new PanelEx();
            this.menuElem.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuElem
            // 
            this.menuElem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuElemChangeText,
            this.menuElemFont,
            this.menuElemColor,
            this.menuElemBgColor,
            this.toolStripSeparator1,
            this.menuElemTop,
            this.menuElemDel});
            this.menuElem.Name = "menuElem";
            this.menuElem.Size = new System.Drawing.Size(149, 142);
            // 
            // menuElemChangeText
            // 
            this.menuElemChangeText.Name = "menuElemChangeText";
            this.menuElemChangeText.Size = new System.Drawing.Size(148, 22);
            this.menuElemChangeText.Text = "修改文字内容";
            this.menuElemChangeText.Click += new System.EventHandler(this.ElemTextChange);
            // 
            // menuElemFont
            // 
            this.menuElemFont.Name = "menuElemFont";
            this.menuElemFont.Size = new System.Drawing.Size(148, 22);
            this.menuElemFont.Text = "设置文字样式";
            this.menuElemFont.Click += new System.EventHandler(this.ElemFontChange);
            // 
            // menuElemColor
            // 
            this.menuElemColor.Name = "menuElemColor";
            this.menuElemColor.Size = new System.Drawing.Size(148, 22);
            this.menuElemColor.Text = "设置字体颜色";
            this.menuElemColor.Click += new System.EventHandler(this.ElemColorChange);
            // 
            // menuElemBgColor
            // 
            this.menuElemBgColor.Name = "menuElemBgColor";
            this.menuElemBgColor.Size = new System.Drawing.Size(148, 22);
            this.menuElemBgColor.Text = "设置背景颜色";
            this.menuElemBgColor.Click += new System.EventHandler(this.menuElemBgColor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // menuElemTop
            // 
            this.menuElemTop.Name = "menuElemTop";
            this.menuElemTop.Size = new System.Drawing.Size(148, 22);
            this.menuElemTop.Text = "置顶";
            this.menuElemTop.Click += new System.EventHandler(this.ElemTop);
            // 
            // menuElemDel
            // 
            this.menuElemDel.Name = "menuElemDel";
            this.menuElemDel.Size = new System.Drawing.Size(148, 22);
            this.menuElemDel.Text = "删除";
            this.menuElemDel.Click += new System.EventHandler(this.ElemDel);
            // 
            // btnLeftShrink
            // 
            this.btnLeftShrink.BackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.BackgroundImage = global::ExpApp.Properties.Resources.btnLeftShrink2;
            this.btnLeftShrink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLeftShrink.FlatAppearance.BorderSize = 0;
            this.btnLeftShrink.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeftShrink.Location = new System.Drawing.Point(122, 250);
            this.btnLeftShrink.Margin = new System.Windows.Forms.Padding(0);
            this.btnLeftShrink.Name = "btnLeftShrink";
            this.btnLeftShrink.Size = new System.Drawing.Size(33, 46);
            this.btnLeftShrink.TabIndex = 32;
            this.btnLeftShrink.TabStop = false;
            this.btnLeftShrink.UseVisualStyleBackColor = false;
            this.btnLeftShrink.Click += new System.EventHandler(this.btnLeftShrink_Click);
            // 
            // panelToolLeft
            // 
            this.panelToolLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panelToolLeft.AutoScroll = true;
            this.panelToolLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelToolLeft.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelToolLeft.Location = new System.Drawing.Point(0, 120);
            this.panelToolLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelToolLeft.Name = "panelToolLeft";
            this.panelToolLeft.Size = new System.Drawing.Size(122, 528);
            this.panelToolLeft.TabIndex = 31;
            this.panelToolLeft.WrapContents = false;
            // 
            // panelEditorContianer
            // 
            this.panelEditorContianer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditorContianer.IsReadOnly = true;
            this.panelEditorContianer.Location = new System.Drawing.Point(0, 0);
            this.panelEditorContianer.Margin = new System.Windows.Forms.Padding(0);
            this.panelEditorContianer.Name = "panelEditorContianer";
            this.panelEditorContianer.Size = new System.Drawing.Size(1024, 768);
            this.panelEditorContianer.TabIndex = 0;
            // 
            // UcScreenStyleEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnLeftShrink);
            this.Controls.Add(this.panelToolLeft);
            this.Controls.Add(this.panelEditorContianer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcScreenStyleEditor";
            this.Size = new System.Drawing.Size(1024, 768);
            this.menuElem.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.ContextMenuStrip menuElem;
        protected System.Windows.Forms.ToolStripMenuItem menuElemChangeText;
        protected System.Windows.Forms.ToolStripMenuItem menuElemFont;
        protected System.Windows.Forms.ToolStripMenuItem menuElemColor;
        protected System.Windows.Forms.ToolStripMenuItem menuElemBgColor;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripMenuItem menuElemTop;
        protected System.Windows.Forms.ToolStripMenuItem menuElemDel;
        protected System.Windows.Forms.Button btnLeftShrink;
        protected System.Windows.Forms.FlowLayoutPanel panelToolLeft;
        protected PanelEx panelEditorContianer;
    }
}
