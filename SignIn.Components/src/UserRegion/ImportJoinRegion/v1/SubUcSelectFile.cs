/*
 * Lets the user pick the spreadsheet to import and, when there is a real choice, the channel and
 * ticket its rows should use. The channel panel appears only when the authorized channel list
 * offers more than one channel, or one channel with several tickets. Otherwise the first channel
 * and its first ticket are used silently. Confirming validates the choices, writes the file path
 * and selection into the container's CurrentEntity, and then calls SelectImportFileCompleted.
 * Cancel disposes the container, and the template link writes an empty file whose columns are the
 * importable fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    public partial class SubUcSelectFile : UcBaseSubStep
    {
        #region 字段
        /// <summary>
        /// 가져오기가 지원되지 않는 필드!
        /// </summary>
        private static readonly string[] NotSupportImportFields = new[]
            {
            "CreateTime",
            "SignInTime",
            "PayTime",
            "AddTime",
            "SignInCode",
            "IsPaid",
            "IsSignIn",
            "PickUpTime",
            "GetPickUp",
            "PickUpSpotName"
        };
        /// <summary>
        /// 선택한 파일 경로
        /// </summary>
        private string _importSourceFileName;
        #endregion

        #region 생성자
        public SubUcSelectFile(UcEventJoinImporter importContainer)
        {
            // The null check runs before InitializeComponent, so no controls are built for a
            // control that has no container.
            if(importContainer == null)
            {
                throw new ArgumentNullException("importContainer");
            }
            InitializeComponent();
            ImportContainer = importContainer;
        }
        #endregion

        #region 속성
        /// <summary>
        /// 이 인터페이스를 사용하는 상위 인터페이스!
        /// </summary>
        public UcEventJoinImporter ImportContainer { get; private set; }
        #endregion

        #region 이벤트
        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            var cr = Color.FromArgb(227, 227, 227);
            // Only the bottom edge is Solid, so this draws a single grey line separating the
            // content area from the button strip.
            ControlPaint.DrawBorder(e.Graphics, panelMain.ClientRectangle, cr, 1, ButtonBorderStyle.None, cr, 1, ButtonBorderStyle.None, cr, 1, ButtonBorderStyle.None, cr, 1, ButtonBorderStyle.Solid);
        }

        private void UcSelectFile_Load(object sender, EventArgs e)
        {
            // The panel is laid out before a stored file is restored. A previously chosen path in
            // CurrentEntity is shown again, so returning to this step keeps the selection.
            LoadJoinCate();
            if(!string.IsNullOrEmpty(ImportContainer.CurrentEntity.SourceFileName))
            {
                _importSourceFileName = ImportContainer.CurrentEntity.SourceFileName;
                DisplayFileName(_importSourceFileName);
            }
        }
        private void LoadJoinCate()
        {
            var joinCates = SignIn.Framework.ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
            // The panel is hidden when the list is null or empty, or when it holds one channel
            // with no tickets or only one ticket. In those cases there is nothing for the user to
            // choose.
            if(joinCates == null || joinCates.Count <= 0
                || (joinCates.Count == 1 && (joinCates[0].Tickets == null || joinCates[0].Tickets.Count <= 1)))
            {
                panelCate.Visible = false;
                // Centres the file box vertically. With panelMain at 427 high and the box at 134,
                // Y = (427 - 134) / 2 = 146, and the template link below then sits at 146 + 93 =
                // 239.
                panelSelectFile.Location = new System.Drawing.Point(273, (panelMain.Height - panelSelectFile.Height) / 2);

                lblDownTempleteTitle.Location = new System.Drawing.Point(771, panelSelectFile.Location.Y + 93);
                return;
            }
            panelCate.Visible = true;
            // Binding DataSource can raise SelectedIndexChanged, which is where cbTicket is
            // normally refilled from the selected channel.
            cbJoinCate.DisplayMember = "Name";
            cbJoinCate.ValueMember = "CateId";
            cbJoinCate.DataSource = joinCates;
            var currCate = cbJoinCate.SelectedValue as HYJoinCate;
            if(currCate != null && currCate.CateId > 0)
            {
                var currTickets = currCate.Tickets.ToList();
                cbTicket.DisplayMember = "Title";
                cbTicket.ValueMember = "TicketId";
                cbTicket.DataSource = currTickets;
            }
            // With the channel panel shown, the file box and link return to their fixed design
            // positions below it.
            panelSelectFile.Location = new System.Drawing.Point(273, 200);
            lblDownTempleteTitle.Location = new System.Drawing.Point(771, 293);
        }
        private void panelSelectFile_Click(object sender, EventArgs e)
        {
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                _importSourceFileName = openFileDialog.FileName;
                DisplayFileName(_importSourceFileName);
            }
        }

        /// <summary>
        /// Names longer than 15 characters keep the first 3 and last 9 characters. For example,
        /// "C:\data\members.xlsx" becomes "C:\...bers.xlsx", and the full path goes into the
        /// tooltip. The caller must pass a non-null name.
        /// </summary>
        private void DisplayFileName(string fileName)
        {
            if(fileName.Length > 15)
            {
                lblFileName.Text = fileName.Substring(0, 3) + "..." + fileName.Substring(fileName.Length - 9);
                toolTip.SetToolTip(lblFileName, fileName);
            }
            else
            {
                lblFileName.Text = fileName;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if(ImportContainer != null)
            {
                // Disposing the container ends the whole import flow, not just this step.
                ImportContainer.Dispose();
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Channel and ticket are checked only when the user actually has to pick them.
            // Multi-ticket import takes these values from columns in the file instead.
            if(panelCate.Visible && !cbMultipleTicketImport.Checked)
            {
                var cate = cbJoinCate.SelectedItem as HYJoinCate;
                if(cate == null || cate.CateId <= 0)
                {
                    ShowMessage(SR.GetResource("请先选择通道！"), "提示");
                    return;
                }
                var ticket = cbTicket.SelectedItem as HYTicket;
                if(ticket == null || ticket.TicketId <= 0)
                {
                    ShowMessage(SR.GetResource("请先选择票种！"), "提示");
                    return;
                }
            }

            if(!string.IsNullOrEmpty(_importSourceFileName))
            {
                // The path is checked again at confirm time because it may have been restored from
                // CurrentEntity or deleted after it was picked.
                if(!File.Exists(_importSourceFileName))
                {
                    ShowError(SR.GetResource("请确认要导入的文件是否存在，文件可能已经被删除了！"), "错误");
                    return;
                }
                ImportContainer.CurrentEntity.SourceFileName = _importSourceFileName;
                // With the panel hidden, the first authorized channel and its first ticket are
                // used, matching the cases in which LoadJoinCate hides the panel.
                if(!panelCate.Visible)
                {
                    var joinCates = SignIn.Framework.ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
                    ImportContainer.CurrentEntity.JoinCate = joinCates.FirstOrDefault();
                    if(ImportContainer.CurrentEntity.JoinCate != null)
                    {
                        ImportContainer.CurrentEntity.Ticket = ImportContainer.CurrentEntity.JoinCate.Tickets.FirstOrDefault();
                    }
                }
                else
                {
                    // In multi-ticket mode JoinCate and Ticket are left unchanged on
                    // CurrentEntity.
                    ImportContainer.CurrentEntity.IsMultipleTicketImport = cbMultipleTicketImport.Checked;
                    if(!cbMultipleTicketImport.Checked)
                    {
                        ImportContainer.CurrentEntity.JoinCate = cbJoinCate.SelectedItem as HYJoinCate;
                        ImportContainer.CurrentEntity.Ticket = cbTicket.SelectedItem as HYTicket;
                        // If the ticket box has no selection, the channel's first ticket is used,
                        // which may itself be null.
                        if(ImportContainer.CurrentEntity.JoinCate != null && ImportContainer.CurrentEntity.Ticket == null)
                        {
                            ImportContainer.CurrentEntity.Ticket = ImportContainer.CurrentEntity.JoinCate.Tickets.FirstOrDefault();
                        }
                    }
                }
                // This is called only after CurrentEntity has been filled in, so the container's
                // next step reads the complete selection.
                ImportContainer.SelectImportFileCompleted();
            }
            else
            {
                ShowError(SR.GetResource("请先选择要导入的文件！"), "错误");
            }
        }

        private void cbJoinCate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change to the channel rebinds cbTicket to that channel's tickets. An invalid or
            // empty selection only clears the tooltip and leaves the old ticket list in place.
            if(panelCate.Visible && cbJoinCate.SelectedIndex > -1)
            {
                var currCate = cbJoinCate.SelectedItem as HYJoinCate;
                if(currCate != null && currCate.CateId > 0)
                {
                    var currTickets = currCate.Tickets.ToList();
                    cbTicket.DisplayMember = "Title";
                    cbTicket.ValueMember = "TicketId";
                    cbTicket.DataSource = currTickets;
                    toolTip.SetToolTip(cbJoinCate, SR.GetResource("选中通道：\r\n\t") + currCate.Name);
                    return;
                }
            }
            toolTip.SetToolTip(cbJoinCate, "");
        }

        private void lblDownTempleteTitle_Click(object sender, EventArgs e)
        {
            saveFileDialog.FileName = SR.GetResource("参会人员名单模板.xls");
            if(saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var joinCates = SignIn.Framework.ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
                // The template follows the selected channel when the panel is visible, and the
                // first authorized channel otherwise. It falls back to the event's own field list
                // when no channel is available.
                HYJoinCate cate = panelCate.Visible ? cbJoinCate.SelectedItem as HYJoinCate : joinCates.FirstOrDefault();
                List<CLEventUserJoinField> fields;
                if(cate != null)
                {
                    // Fields named in NotSupportImportFields are dropped, and the rest are ordered
                    // by SortId, which fixes the column order of the template.
                    fields = cate.JoinFields.Where(t => !NotSupportImportFields.Contains(t.FieldName)).OrderBy(t => t.SortId).ToList();
                }
                else
                {
                    fields = SignIn.Framework.ApplicationFramework.CurrentEvent.Fields.Where(t => !NotSupportImportFields.Contains(t.FieldName)).OrderBy(t => t.SortId).ToList();
                }
                string fileName = saveFileDialog.FileName;
                if(File.Exists(fileName))
                {
                    // An existing file at the chosen path is deleted first, so the export starts
                    // from a fresh file.
                    File.Delete(fileName);
                }
                // An empty join list is passed, so the file holds only the field columns and no
                // rows.
                ExportHelper.ExportJoinsToFile(fileName, new List<CLEventUserJoin>(), fields, false, true);

                ShowMessage(SR.GetResource("下载成功！"), "提示");
            }
        }

        private void cbTicket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(panelCate.Visible)
            {
                var currTicket = cbTicket.SelectedItem as HYTicket;
                if(currTicket != null && currTicket.TicketId > 0)
                {
                    toolTip.SetToolTip(cbTicket, SR.GetResource("选中票种：\r\n\t") + currTicket.Title);
                    return;
                }
            }
            toolTip.SetToolTip(cbTicket, "");
        }
        private void cbMultipleTicketImport_CheckedChanged(object sender, EventArgs e)
        {
            // Both boxes are disabled together in multi-ticket mode. btnEnter then skips their
            // validation and does not read them.
            cbJoinCate.Enabled = !cbMultipleTicketImport.Checked;
            cbTicket.Enabled = cbJoinCate.Enabled;
        }
        #endregion

    }
}
