using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using SignIn.Framework.OAuth;

namespace ExpApp.V2
{
    /// <summary>
    /// Uploads the event's screen configuration (every file of its config folder, as a JSON object of file name ->
    /// Base64 content) so that another external screen can fetch it with FrmSyncConfig.
    /// </summary>
    public class FrmSaveConfigToServer : Form
    {
        private readonly Label _lblState = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public FrmSaveConfigToServer()
        {
            Text = "上传配置";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(400, 180);
            _lblState.Text = "将当前屏幕配置上传到服务器，供其他外接屏同步。";
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel };
            // No DialogResult here, so the form stays open to show the outcome in the label.
            var btnUpload = new Button { Text = "上传" };
            btnUpload.Click += (s, e) => Upload();
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(btnUpload);
            CancelButton = btnClose;
            Controls.Add(_lblState);
            Controls.Add(buttons);
        }

        private void Upload()
        {
            var parameter = FrmMain.Current.CurrentParameter;
            var folder = Path.Combine(Application.StartupPath, parameter.ConfigPath);
            var files = new Dictionary<string, string>();
            // A missing folder still uploads, as an empty JSON object.
            if (Directory.Exists(folder))
            {
                // Only files directly in the folder are sent, not subfolders; each key is the bare
                // file name.
                foreach (var file in Directory.GetFiles(folder))
                {
                    files[Path.GetFileName(file)] = Convert.ToBase64String(File.ReadAllBytes(file));
                }
            }
            // A failed request is shown in the label rather than thrown.
            try
            {
                // The event id goes in the query string; the body is the JSON object.
                HttpHelper.PostUrlContent(OAuthBase.BuildUri("/event/UploadExpAppConfig.ashx?eid=" + parameter.EventId), null,
                    JsonConvert.SerializeObject(files));
                _lblState.Text = "上传成功";
            }
            catch (Exception ex)
            {
                _lblState.Text = "上传失败：" + ex.Message;
            }
        }
    }
}
