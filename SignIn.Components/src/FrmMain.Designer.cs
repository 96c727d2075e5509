namespace SignIn.Components
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblExtDevice;
        private System.Windows.Forms.Label lblFeedback;
        private BaseControls.MouseEnterStyleExButton btnSystemSetting;
        private BaseControls.NoFoucsButton btnClose;
        private BaseControls.NoFoucsButton btnMin;
        private BaseControls.NoFoucsButton btnChangeSkin;
        private BaseControls.MouseEnterStyleExButton btnMax;
        private BaseControls.MouseEnterStyleExButton btnStartNetworkDiagnosticate;
        private BaseControls.MouseEnterStyleExButton btnSetTop;
        private BaseControls.MouseEnterStyleExLabel lblChangeNetworkStatus;
        private Navgation.UcNavgationButton btnToolBox;
        private Navgation.UcNavgationButton btnStartSignIn;
        private System.Windows.Forms.Timer timerShowLayer;
        private System.Windows.Forms.Timer timerHideLayer;
        private System.Windows.Forms.Timer timerHideProgress;
        private System.Windows.Forms.Timer timerStartExternalDeviceManager;
        private System.Windows.Forms.Panel panelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelBottom;
        private BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelStatus;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProgress;
        private System.Windows.Forms.Label lblUserStatus;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Panel panelNotify;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTitleBar;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTopBar;
        private System.Windows.Forms.Label lblNeedUploadDataCount;
        private System.Windows.Forms.Panel panelNetworkState;
        private System.Windows.Forms.Label lblNetworkState;
        private BaseControls.MouseEnterStyleExButton btnDeviceMessage;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TableLayoutPanel navButtonContainer;
        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.PictureBox picLogo;
        private Navgation.UcNavgationButton btnHome;
        private Navgation.UcNavgationButton btnReport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPersonInfo;
        private BaseControls.MouseEnterStyleExPanel btnPerson;
        private System.Windows.Forms.Label lblPresonRigth;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Timer timerReciveDeviceMessage;
        private System.Windows.Forms.ContextMenuStrip changeNetworkMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem autoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offlineToolStripMenuItem;
        private System.Windows.Forms.Timer timerOpenSignMachine;
        private System.Windows.Forms.Timer timerHideNav;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSystemSetting;
        private System.Windows.Forms.ToolStripMenuItem systemSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkNetworkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadMobileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extScreenMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFeedback;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGiveFeedback;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSendErrorLog;
        private System.Windows.Forms.Timer timerTopmost;
        private System.Windows.Forms.ToolTip toolTipResourceKey;
    }
}
