using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ExpApp.V2
{
    /// <summary>
    /// Shows the screen configuration uploaded for the event (FrmSaveConfigToServer's form: a JSON object of file
    /// name under the event's config folder -> Base64 content); "同步" writes those files into the local folder.
    /// </summary>
    public class FrmSyncConfig : Form
    {
        private readonly Dictionary<string, string> _files;
        private readonly string _configPath;

        public FrmSyncConfig(string setting, string configPath)
        {
            // JSON "null" gives null, so an empty dictionary is used: the list stays empty and
            // nothing is written.
            _files = JsonConvert.DeserializeObject<Dictionary<string, string>>(setting) ?? new Dictionary<string, string>();
            _configPath = configPath;

            Text = "同步配置";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(420, 300);
            var list = new ListBox { Dock = DockStyle.Fill };
            foreach (var name in _files.Keys)
            {
                list.Items.Add(name);
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "同步" };
            // OK is set only after SaveFiles returns; if a write throws, the dialog does not close
            // with OK.
            btnOk.Click += (s, e) => { SaveFiles(); DialogResult = DialogResult.OK; };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            CancelButton = btnCancel;
            Controls.Add(list);
            Controls.Add(buttons);
        }

        private void SaveFiles()
        {
            var folder = Path.Combine(Application.StartupPath, _configPath);
            // Does nothing when the folder already exists.
            Directory.CreateDirectory(folder);
            foreach (var file in _files)
            {
                // Only the file-name part of each key is used, so every file lands directly in the
                // folder. Same-named files are overwritten; other files stay.
                File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(file.Key)), Convert.FromBase64String(file.Value));
            }
        }
    }
}
