/*
 * Shows the record of the person in a sign-in result at one spot, and lets the operator edit it.
 * On load, and after every successful save or outside edit, the presenter is asked to load the
 * first user of the result by uuid. Assigning CurrentEntity stores the record and rebuilds the
 * view. Display fills a text area from the spot's display template, sets up the photo area, and
 * shows the badge-code panel. Each edit path changes CurrentEntity and calls the presenter's Save.
 * Cancel and skip hand control back to the result container through Continue.
 */
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Common;
using SignIn.Components.Properties;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using SignIn.Components.V6.SignInRegion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScanSpotType = SignIn.Common.Enums.HYEnum.ScanSpotType;
using EventCustomFieldType = SignIn.Common.Enums.HYEnum.EventCustomFieldType;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcSignInJoinDetail : UcTempSignInJoinDetail
    {
        /// <summary>
        /// UserList[0] is the record this control shows. The setter and the edit callback overwrite
        /// that slot, and every reload reads its uuid through UserList.First().
        /// </summary>
        private readonly SignInWithCodeResult _signInResult;
        private readonly CLSpot _spot;
        private readonly EventJoinSignInResultDetailPresenter _presenter;
        private readonly UcSignInFailedView _resultContainer;
        private CLEventUserJoin _join;
        /// <summary>
        /// Set on the first match-card display so the upward panel shift below runs only once,
        /// however often Display is called.
        /// </summary>
        private bool _matchCardShifted;

        /// <summary>
        /// Holds one entry per editor built from a [Field] token in the template. DisplayInfo
        /// clears it and rebuilds it on each pass, and btnSave_Click reads it back. Keys are new
        /// editor instances, so adding to it never collides.
        /// </summary>
        private readonly IDictionary<EventJoinEditor, CLEventUserJoinField> _editors
            = new Dictionary<EventJoinEditor, CLEventUserJoinField>();

        /// <summary>
        /// Every argument is required, and the spot must be the one the result was produced at. The
        /// designer controls exist before the presenter is built around this view.
        /// </summary>
        public UcSignInJoinDetail(UcSignInFailedView resultContainer, CLSpot spot, SignInWithCodeResult signInResult)
        {
            if (resultContainer == null) { throw new ArgumentNullException("resultContainer"); }
            if (spot == null) { throw new ArgumentNullException("spot"); }
            if (signInResult == null) { throw new ArgumentNullException("signInResult"); }
            if (spot.SpotId != signInResult.SpotId) { throw new ArgumentException("当前签到结果不能与提供的签到点对应"); }
            _resultContainer = resultContainer;
            _spot = spot;
            _signInResult = signInResult;
            InitializeComponent();

            _presenter = new EventJoinSignInResultDetailPresenter(this);
        }

        #region 界面事件

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            // Draws a border around panelMain in the current skin's split-line color on every
            // repaint.
            UIHelper.DrawBorder(panelMain, ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor);
        }

        private void UcSignInJoinDetail_Load(object sender, EventArgs e)
        {
            // First() throws if the result has no users, so an empty UserList fails here on load.
            _presenter.InitView(new string[] { _signInResult.UserList.First().uuid });
        }

        #endregion

        #region  UcTempSignInJoinDetail情况处理

        public override CLEventUserJoin CurrentEntity
        {
            get
            {
                return _join;
            }
            set
            {
                _join = value;
                // Writing back into slot 0 makes later reloads, which look up
                // UserList.First().uuid, refer to the record just assigned.
                _signInResult.UserList[0] = _join;
                Display();
            }
        }
        #endregion

        #region 显示用户详情

        /// <summary>
        /// The three helpers set visibility one by one. The partial-client block runs last so that
        /// its hiding wins over whatever they chose.
        /// </summary>
        private void Display()
        {
            DisplayInfo();
            DisplayPhoto();
            DisplayMatchCard();

            if (ApplicationFramework.CurrentParameter.IsPartialClient)
            {
                panelCancelSignIn.Visible = false;
                btnPhotograph.Visible = false;
                btnUploadPhoto.Visible = false;
                panelMatchCard.Visible = false;
                panelPay.Visible = false;
                panelViewEventJoin.Visible = false;
            }
        }

        private void DisplayInfo()
        {
            panelWords.Controls.Clear();
            // A repeat sign-in takes precedence. Only a first scan at a complex-type spot reads as
            // scan complete, and any other first scan reads as success.
            panelSignInResult.Title = _signInResult.IsRepeat ? "重复签到" :
                _spot.SpotType == ScanSpotType.SpotType_Complex ? "扫描完成" :
                "签到成功";
            panelSignInResult.TitleForeColor = _signInResult.IsRepeat ?
                ApplicationFramework.CurrentParameter.CurrentSkin.DefaultWarnForeColor
                : ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSuccessedForeColor;
            pictureBoxSignInResult.Image = _signInResult.IsRepeat ?
                Resources.SignIn_SignInResult_Repeat
                : Resources.SignIn_SignInResult;
            // The set-paid link shows only while the displayed user is unpaid.
            panelPay.Visible = !_signInResult.UserList[0].IsPaid;
            // Uses the fields of the user's join category when one matches, and otherwise falls
            // back to all event fields.
            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == _join.JoinCateId);
            List<CLEventUserJoinField> joinFields = cate == null
                ? ApplicationFramework.CurrentEvent.Fields.ToList()
                : cate.JoinFields.ToList();
            // When only the raw SignInDisplay is set, the field-name template is derived from it.
            // If that still leaves it empty, the spot default is used.
            if (string.IsNullOrEmpty(_spot.SignInDisplayFieldName) && !string.IsNullOrEmpty(_spot.SignInDisplay))
            { _spot.GetSignInDisplayFieldNameFromSignInDisplay(joinFields); }

            if (string.IsNullOrEmpty(_spot.SignInDisplayFieldName))
            {
                _spot.SignInDisplayFieldName = EventConstant.SpotDefaultSignInDisplayFieldName;
            }
            string displayText = _spot.SignInDisplayFieldName;
            var suffix = 0;
            Dictionary<string, CLEventUserJoinField> keyFieldDic = new Dictionary<string, CLEventUserJoinField>();
            _editors.Clear();
            foreach (CLEventUserJoinField field in joinFields)
            {
                // Two token forms are recognized: {Name} becomes read-only text and [Name] becomes
                // an input row.
                string key = "{" + field.FieldName + "}";
                string key2 = "[" + field.FieldName + "]";
                // The photo field is stripped in both token forms, so it never produces text or an
                // editor.
                if (field.FieldName == "EventUserJoinImage")
                {
                    displayText = displayText.Replace(key, "").Replace(key2, "");
                }
                if (displayText.Contains(key))
                {
                    var value = _join.GetEventJoinFieldValue(field);
                    if (field.FieldName == "IsPaid")
                    {
                        value = _join.IsPaid ? "已支付" : "未支付";
                    }
                    else if (field.FieldName == "IsSignIn")
                    {
                        value = _join.IsSignIn ? "已签到" : "未签到";
                    }
                    else if (field.FieldName == "TicketId" && cate != null)
                    {
                        var ticket = cate.Tickets.FirstOrDefault(t => t.TicketId == _join.TicketId);
                        if (ticket != null)
                            value = ticket.Title;
                    }
                    // The token is replaced by the display name, a full-width colon and the value.
                    // For example, a field shown as Code with value A1 turns "{Code}" into
                    // "Code：A1".
                    displayText = displayText.Replace(key, string.Format("{0}：{1}", field.DisplayName, value));
                }
                if (displayText.Contains(key2))
                {
                    if (ApplicationFramework.CurrentParameter.IsPartialClient)
                    { displayText = displayText.Replace(key2, ""); }
                    else
                    {//每次打开窗口会再生成后缀不同的线条文字，再根据线条对应原始内容来创建输入控件

                        // Each [Name] occurrence is replaced by a marker wrapped in CRLF, so the
                        // marker ends up on a line of its own. The trimmed marker is mapped to the
                        // field. The suffix keeps counting across all fields, so each marker in
                        // one pass is unique. For example, "x[Phone]y" becomes x, then marker 1,
                        // then y.
                        var index = displayText.IndexOf(key2);
                        while (index > -1)
                        {
                            string leftText = index > 0 ? displayText.Substring(0, index) : "";
                            string rightText = index + key2.Length < displayText.Length ? displayText.Substring(index + key2.Length, displayText.Length - index - key2.Length) : "";
                            suffix++;
                            var suffixkey = "\r\n__~!@_$%^__%&_" + suffix + "\r\n";
                            keyFieldDic.Add(suffixkey.Trim(), field);
                            displayText = leftText + suffixkey + rightText;
                            index = displayText.IndexOf(key2);
                        }
                    }
                }
            }

            // The separator is treated as a set of characters, so the text splits at every CR or
            // LF and empty pieces are dropped. Line breaks already in the template therefore split
            // lines as well.
            var words = displayText.Split("\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            int y = 0;

            for (var i = 0; i < words.Length; i++)
            {
                // Trimmed to match the trimmed marker keys stored above.
                var curKey = words[i].Trim();
                Control item = null;
                if (keyFieldDic.ContainsKey(curKey))
                {//输入控件
                    item = CreateEditItem(keyFieldDic[curKey]);
                }
                else
                {//显示labe
                    item = CreateDisplayLabel(words[i]);
                }
                panelWords.Controls.Add(item);
                item.Location = new Point(0, y);
                // Items stack down the panel with a 15-pixel gap. A 20-pixel-high label at y 0
                // puts the next item at y 35.
                y = item.Bottom + 15;
            }
            // Save is only offered when the template produced at least one input row.
            btnSave.Visible = keyFieldDic.Any();
        }

        private Label CreateDisplayLabel(string text)
        {
            return new Label()
            {
                Text = text,
                Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont,
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor,
                AutoSize = true,
            };
        }

        /// <summary>
        /// Builds one row: a tool-tipped label column sized to the label plus 10 pixels, and a
        /// 286-pixel editor column. The row is 18 pixels narrower than panelWords. The editor
        /// starts with the current record's value and is registered in _editors for saving.
        /// </summary>
        private TableLayoutPanel CreateEditItem(CLEventUserJoinField field)
        {
            var title = new Label()
            {
                Text = field.DisplayName + ":",
                Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont,
                ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor,
                AutoSize = true,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(0),
            };
            DefaultToolTip.SetToolTip(title, title.Text);

            var panel = new TableLayoutPanel()
            {
                Width = panelWords.Width - 18,
                Height = 30,
            };
            panel.RowCount = 1;
            panel.Margin = new Padding(0);
            panel.ColumnCount = 2;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, title.Width + 10));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 286));
            panel.Controls.Add(title, 0, 0);

            var editor = new EventJoinEditor(field, 200, 25, false);
            editor.Editor.Anchor = AnchorStyles.Left;
            editor.SetValue(CurrentEntity);
            // Text and text-area fields have their editor cast to TextBox to give it a 3D border.
            if (field.FieldType == EventCustomFieldType.Field_Text || field.FieldType == EventCustomFieldType.Field_TextArea)
            {
                ((TextBox)editor.Editor).BorderStyle = BorderStyle.Fixed3D;
            }
            panel.Controls.Add(editor.Editor, 1, 0);
            this._editors.Add(editor, field);
            return panel;
        }

        /// <summary>
        /// The placeholder is restored first, so a previous user's photo never lingers when the
        /// region is hidden or no photo loads.
        /// </summary>
        private void DisplayPhoto()
        {
            picPhoto.Image = Resources.SignIn_NotPhoto;
            picPhoto.BackgroundImage = null;
            if (!_spot.SignInSuccessedNeedDisplayPhoto())
            {
                panelPhotoRegion.Visible = false;
            }
            else
            {
                panelPhotoRegion.Visible = true;
                Image photo;
                if (_join.TryLoadEventJoinPhoto(out photo))
                {
                    DisplayPhoto(photo);
                }
                else
                {
                    picPhoto.Image = Resources.SignIn_NotPhoto;
                }

            }

            // The photograph and upload buttons follow their own spot setting, separate from
            // whether the photo region is shown.
            if (_spot.SignInSuccessedNeedDisplayUploadPhoto())
            {
                btnPhotograph.Visible = true;
                btnUploadPhoto.Visible = true;
            }
            else
            {
                btnPhotograph.Visible = false;
                btnUploadPhoto.Visible = false;
            }
        }

        private void DisplayMatchCard()
        {
            // The badge panel is shown only for spot actions 2 and 6.
            if (_spot.SpotAction == 6
                || _spot.SpotAction == 2)
            {
                //首次匹配胸牌
                if (!_matchCardShifted)
                {
                    _matchCardShifted = true;
                    // Both panels move up by half the card panel's height. Its height is 45, so
                    // halfHeight is 22, panelMain moves from y 60 to 38 and the card panel from
                    // 416 to 394.
                    int halfHeight = panelMatchCard.Height / 2;
                    panelMain.Location = new Point(panelMain.Location.X,
                        panelMain.Location.Y - halfHeight);
                    panelMatchCard.Location = new Point(panelMatchCard.Location.X,
                        panelMatchCard.Location.Y - halfHeight);
                }
                panelMatchCard.Visible = true;

                if (!ApplicationFramework.CurrentParameter.IsPartialClient)
                {
                    // Each handler is unregistered before it is registered, so repeated Display
                    // calls do not stack duplicate reader handlers.
                    ApplicationFramework.UnRegistHandler<RecivedExternalReaderDataEventArgs>(
                        "RecivedExternalReaderData",
                        OnRecivedRfidReaderData);
                    ApplicationFramework.RegisteHandler<RecivedExternalReaderDataEventArgs>(
                        this,
                        "RecivedExternalReaderData",
                        OnRecivedRfidReaderData);
                    ApplicationFramework.UnRegistHandler<RecivedExternalReaderDataEventArgs>(
                        "RecivedIdCardNoReaderData",
                        OnRecivedIdCardReaderData);
                    ApplicationFramework.RegisteHandler<RecivedExternalReaderDataEventArgs>(
                        this,
                        "RecivedIdCardNoReaderData",
                        OnRecivedIdCardReaderData);
                }

            }
            else
            {
                panelMatchCard.Visible = false;
            }
        }

        private void OnRecivedRfidReaderData(object sender, RecivedExternalReaderDataEventArgs e)
        {
            // Raw reader data is put into the code box as it arrives.
            this.SafeRunMethod(() =>
            {
                tbInput.Text = e.Data;
            });
        }

        private void OnRecivedIdCardReaderData(object sender, RecivedExternalReaderDataEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                var data = e.Data;
                // ID-card data is read as JSON into CardInfo and only its Code is used. A null
                // result leaves the box unchanged.
                var info = JSONHelper.Deserialize<CardInfo>(data);
                if (info != null)
                { tbInput.Text = info.Code; }
            });
        }

        private void panelCancelSignIn_Click(object sender, EventArgs e)
        {
            // The completion handler is registered before the cancel request, so a successful
            // cancel moves the container on through Continue.
            ApplicationFramework.RegisteHandler(this,
                "CancelEventJoinSignInStatus",
                OnCancelSignInSuccessed);
            _presenter.CancelSignIn();
        }

        private void OnCancelSignInSuccessed(object sender, EventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                _resultContainer.Continue();
            });
        }

        private void panelPay_Click(object sender, EventArgs e)
        {
            // Paying works only once: it stamps the current time as the pay time and saves.
            if (!CurrentEntity.IsPaid)
            {
                CurrentEntity.IsPaid = true;
                CurrentEntity.PayTime = DateTime.Now;
                _presenter.Save();
            }
        }

        private void panelViewEventJoin_Click(object sender, EventArgs e)
        {
            // A successful edit in the opened editor replaces slot 0 and reloads this view.
            UcAddOrUpdateEventJoin ucEditJoin = new UcAddOrUpdateEventJoin(_join.uuid);
            ucEditJoin.OnAddOrUpdateSuccessed += ucEditJoin_OnAddOrUpdateSuccessed;
            OwnerContainer.Show(ucEditJoin);
        }

        private void ucEditJoin_OnAddOrUpdateSuccessed(object sender, AddOrUpdateSuccessedEventArgs e)
        {
            var join = e.OperateData as CLEventUserJoin;
            if (join != null)
            {
                _signInResult.UserList[0] = join;
                this.SafeRunMethod(() =>
                {
                    _presenter.InitView(new string[] { _signInResult.UserList.First().uuid });
                });
            }
        }

        /// <summary>
        /// 展示照片
        /// </summary>
        /// <param name="photo"></param>
        private void DisplayPhoto(Image photo)
        {
            // A null image falls back to the placeholder and clears any earlier background.
            if (photo == null)
            {
                picPhoto.Image = Resources.SignIn_NotPhoto;
                picPhoto.BackgroundImage = null;
                return;
            }

            // The photo is drawn as a zoomed background so it scales into the 181-pixel box. Image
            // is cleared so the placeholder is not painted over it.
            picPhoto.Image = null;
            picPhoto.BackgroundImage = photo;
            picPhoto.BackgroundImageLayout = ImageLayout.Zoom;
        }

        /// <summary>
        /// 上传照片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUploadPhoto_Click(object sender, EventArgs e)
        {
            if (openUploadFileDialog.ShowDialog() == DialogResult.OK)
            {
                var selectFile = openUploadFileDialog.FileName;
                //选择的照片存入应用下对应目录
                string copyDirectory = this.CurrentEntity.GetPhotoBaseCatalog();
                if (!Directory.Exists(copyDirectory))
                {
                    Directory.CreateDirectory(copyDirectory);
                }
                // The copy is named with an uppercase dash-free GUID plus the original extension,
                // so copies do not collide. An existing file of that name would be overwritten.
                var fileName = Guid.NewGuid().ToString("N").ToUpper() + Path.GetExtension(selectFile);
                File.Copy(selectFile, Path.Combine(copyDirectory, fileName), true);
                //显示
                this.CurrentEntity.EventUserJoinImage = fileName;
                this.CurrentEntity.NeedUpload = true;
                DisplayPhoto(Image.FromFile(Path.Combine(copyDirectory, fileName)));
                _presenter.Save();
            }
        }

        /// <summary>
        /// 拍照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPhotograph_Click(object sender, EventArgs e)
        {
            FrmPhotograph frm = new FrmPhotograph();
            if (FrmProgress.ShowAnyForm(this.ParentForm, frm) == DialogResult.OK)
            {
                // Only the file name, without its directory, is stored on the record, and only
                // when the saved file exists.
                var fileName = frm.SaveFileNmae;
                if (File.Exists(fileName))
                {
                    DisplayPhoto(Image.FromFile(fileName));
                    this.CurrentEntity.EventUserJoinImage = Path.GetFileName(fileName);
                    _presenter.Save();
                }
            }
        }

        /// <summary>
        /// 保存胸牌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveCard_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected. Stored codes are trimmed and uppercased, so "
            // ab12 " is saved as "AB12".
            if (string.IsNullOrEmpty(tbInput.Text.Trim()))
            {
                this.ShowWarning("请输入跟踪码！", "警告");
                return;
            }
            this.CurrentEntity.TrackingCode = tbInput.Text.Trim().ToUpper();
            this.CurrentEntity.NeedUpload = true;
            _presenter.Save();
        }
        #endregion

        /// <summary>
        /// After a save, the record is reloaded by uuid, which runs the CurrentEntity setter and
        /// rebuilds the whole view.
        /// </summary>
        public override void SaveSuccessed()
        {
            _presenter.InitView(new string[] { _signInResult.UserList.First().uuid });
        }

        /// <summary>
        /// Leaves the badge unmatched and hands control back to the result container.
        /// </summary>
        private void lblSkipMatch_Click(object sender, EventArgs e)
        {
            _resultContainer.Continue();
        }

        /// <summary>
        /// Copies each editor's value into its mapped field on the current record, marks it for
        /// upload and saves.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var join = CurrentEntity;
            foreach (var edit in _editors)
            {
                //获取输入控件里面的值并赋值
                join.SetEventJoinFieldValue(edit.Value, edit.Key.GetValue());
            }
            join.NeedUpload = true;
            _presenter.Save();
        }
    }
}
