namespace SignIn.ChestCardDesigner
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;
   using SignIn.Components.BaseControls;
   using SignIn.Framework.Resource;
   using SignIn.ChestCardDesigner.Properties;
#if !BLEND_EXPRESSION
   [System.ComponentModel.DesignTimeVisible(false)]
#endif
   internal class UcApplyToMenu : UcTransparentBase
   {
      private System.ComponentModel.IContainer components;
      private MouseEnterStyleExButton btnApplyToSpots;
      private MouseEnterStyleExButton btnApplyToJoins;

      internal UcApplyToMenu()
      {
         this.InitializeComponent();
      }

      private void btnApplyToSpots_Click(object sender, System.EventArgs e)
      {
         this.Dispose();

         if (this.ApplyToSpots != null)
         {
            this.ApplyToSpots.Invoke(null, e);
         }
      }

      private void btnApplyToJoins_Click(object sender, System.EventArgs e)
      {
         this.Dispose();

         if (this.ApplyToJoins != null)
         {
            this.ApplyToJoins.Invoke(null, e);
         }
      }

      public event EventHandler ApplyToSpots;

      public event EventHandler ApplyToJoins;

      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.btnApplyToSpots = new MouseEnterStyleExButton();
         this.btnApplyToJoins = new MouseEnterStyleExButton();
         this.SuspendLayout();
         // 
         // btnApplyToSpots
         // 
         this.btnApplyToSpots.ActionDescription = null;
         this.btnApplyToSpots.ActionName = null;
         this.btnApplyToSpots.FlatAppearance.BorderSize = 0;
         this.btnApplyToSpots.FlatStyle = FlatStyle.Flat;
         this.btnApplyToSpots.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
         this.btnApplyToSpots.ForeColor = Color.FromArgb(75, 96, 107);
         this.btnApplyToSpots.Location = new Point(1, 4);
         this.btnApplyToSpots.Margin = new Padding(0);
         this.btnApplyToSpots.MouseEnterBackgroundImage = null;
         this.btnApplyToSpots.MouseEnterFont = null;
         this.btnApplyToSpots.MouseEnterForeColor = Color.Empty;
         this.btnApplyToSpots.Name = "btnApplyToSpots";
         this.btnApplyToSpots.NotSupportBackgroundImage = null;
         this.btnApplyToSpots.NotSupportFont = null;
         this.btnApplyToSpots.NotSupportForeColor = Color.Empty;
         this.btnApplyToSpots.NotSupportLanClientModel = false;
         this.btnApplyToSpots.NotSupportOfflineModel = false;
         this.btnApplyToSpots.NotSupportPartialClientModel = false;
         this.btnApplyToSpots.Selectable = false;
         this.btnApplyToSpots.Size = new Size(108, 23);
         this.btnApplyToSpots.TabIndex = 0;
         this.btnApplyToSpots.Text = SR.GetResource("  应用到签到点");
         this.btnApplyToSpots.AccessibleName = "  应用到签到点";
         this.btnApplyToSpots.TextAlign = ContentAlignment.MiddleLeft;
         this.btnApplyToSpots.ToolTipText = null;
         this.btnApplyToSpots.UseVisualStyleBackColor = true;
         this.btnApplyToSpots.Click += new EventHandler(this.btnApplyToSpots_Click);
         // 
         // btnApplyToJoins
         // 
         this.btnApplyToJoins.ActionDescription = null;
         this.btnApplyToJoins.ActionName = null;
         this.btnApplyToJoins.FlatAppearance.BorderSize = 0;
         this.btnApplyToJoins.FlatStyle = FlatStyle.Flat;
         this.btnApplyToJoins.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
         this.btnApplyToJoins.ForeColor = Color.FromArgb(75, 96, 107);
         this.btnApplyToJoins.Location = new Point(1, 33);
         this.btnApplyToJoins.Margin = new Padding(0);
         this.btnApplyToJoins.MouseEnterBackgroundImage = null;
         this.btnApplyToJoins.MouseEnterFont = null;
         this.btnApplyToJoins.MouseEnterForeColor = Color.Empty;
         this.btnApplyToJoins.Name = "btnApplyToJoins";
         this.btnApplyToJoins.NotSupportBackgroundImage = null;
         this.btnApplyToJoins.NotSupportFont = null;
         this.btnApplyToJoins.NotSupportForeColor = Color.Empty;
         this.btnApplyToJoins.NotSupportLanClientModel = false;
         this.btnApplyToJoins.NotSupportOfflineModel = false;
         this.btnApplyToJoins.NotSupportPartialClientModel = false;
         this.btnApplyToJoins.Selectable = false;
         this.btnApplyToJoins.Size = new Size(108, 23);
         this.btnApplyToJoins.TabIndex = 1;
         this.btnApplyToJoins.Text = SR.GetResource("  应用到来宾");
         this.btnApplyToJoins.AccessibleName = "  应用到来宾";
         this.btnApplyToJoins.TextAlign = ContentAlignment.MiddleLeft;
         this.btnApplyToJoins.ToolTipText = null;
         this.btnApplyToJoins.UseVisualStyleBackColor = true;
         this.btnApplyToJoins.Click += new EventHandler(this.btnApplyToJoins_Click);
         // 
         // UcApplyToMenu
         // 
         this.AutoScaleMode = AutoScaleMode.None;
         this.BackColor = Color.Transparent;
         this.BackgroundImage = Resources.bg_designApplyTo;
         this.Controls.Add(this.btnApplyToJoins);
         this.Controls.Add(this.btnApplyToSpots);
         this.Margin = new Padding(0);
         this.Name = "UcApplyToMenu";
         this.Size = new Size(110, 60);
         this.ResumeLayout(false);
      }
   }
}
