namespace SignIn.Components.V6.Print
{
    partial class SubUcPreviewDesigns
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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanelPriorityEditor = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelPriorityEditor
            // 
            this.flowLayoutPanelPriorityEditor.AutoScroll = true;
            this.flowLayoutPanelPriorityEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPriorityEditor.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelPriorityEditor.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelPriorityEditor.Name = "flowLayoutPanelPriorityEditor";
            this.flowLayoutPanelPriorityEditor.Padding = new System.Windows.Forms.Padding(20);
            this.flowLayoutPanelPriorityEditor.Size = new System.Drawing.Size(782, 316);
            this.flowLayoutPanelPriorityEditor.TabIndex = 58;
            this.flowLayoutPanelPriorityEditor.Click += new System.EventHandler(this.flowLayoutPanelPriorityEditor_Click);
            // 
            // SubUcPreviewDesigns
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanelPriorityEditor);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SubUcPreviewDesigns";
            this.Size = new System.Drawing.Size(782, 316);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPriorityEditor;
    }
}
