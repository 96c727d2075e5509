/*
 * Shows the first attendee of a sign-in result as a status title, lines of text built from the
 * spot's display template with inline field editors, an optional photo area and an optional
 * card-matching row. The constructor checks its inputs and creates a presenter bound to this view,
 * and on Load the presenter is asked to initialise the view from the attendee's uuid. Assigning
 * CurrentEntity stores the attendee, writes it back into slot 0 of the result's user list and
 * redraws everything through Display. The button and panel handlers change CurrentEntity and call
 * the presenter's Save, and SaveSuccessed reloads by the same uuid, so each successful save
 * rebuilds the display. Reader events fill the code textbox, while skipping the match or a
 * successful cancel-sign-in hands control back to the container through Continue.
 */
using System;
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Components.V6.SignInRegion;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Presenters;
using SignIn.Skin;
using SignIn.Entity;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcSignInJoinDetailV2 : UcTempSignInJoinDetail
    {
        /// <summary>
        /// Holds the attendee in UserList[0]; the constructor requires its SpotId to equal the
        /// spot's, and the CurrentEntity setter and the edit callback overwrite that slot.
        /// </summary>
        private readonly SignInWithCodeResult _signInResult;
        private readonly CLSpot _spot;
        private readonly EventJoinSignInResultDetailPresenter _presenter;

        /// <summary>
        /// Its Continue is called when the user skips card matching and after cancel-sign-in
        /// reports success.
        /// </summary>
        private readonly UcSignInFailedView _resultContainer;

        /// <summary>
        /// Maps each inline editor built by CreateEditItem to its field; DisplayInfo clears it
        /// before rebuilding, and btnSave_Click reads it to copy editor values back into the
        /// entity.
        /// </summary>
        private readonly IDictionary<EventJoinEditor, CLEventUserJoinField> _editors = new Dictionary<EventJoinEditor, CLEventUserJoinField>();

        /// <summary>
        /// Set after the first upward shift of the main and card panels, so the Display call that
        /// follows every save does not move them again.
        /// </summary>
        private bool _matchCardShifted;

        #region 构造函数

        /// <summary> 初始化参加者签到结果详细控件 </summary>
        public UcSignInJoinDetailV2(UcSignInFailedView resultContainer, CLSpot spot, SignInWithCodeResult signInResult)
        {
            // All three arguments are required; a null one throws before any control is built.
            if (resultContainer == null)
                throw new ArgumentNullException("resultContainer");
            if (spot == null)
                throw new ArgumentNullException("spot");

            if (signInResult == null)
                throw new ArgumentNullException("signInResult");
            // A result taken at another spot is rejected, because the title, template and card row
            // are all driven by this spot's settings.
            if (spot.SpotId != signInResult.SpotId)
                throw new ArgumentException(@"当前签到结果不能与提供的签到点对应");

            _resultContainer = resultContainer;
            _spot = spot;
            _signInResult = signInResult;

            InitializeComponent();
            _presenter = new EventJoinSignInResultDetailPresenter(this);
        }

        #endregion

        #region 重写绘制事件

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            panelMain.DrawBorder(ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSplitLineColor, 1, ButtonBorderStyle.Solid);
        }

        #endregion

        #region 加载事件

        private void UcSignInJoinDetail_Load(object sender, EventArgs e)
        {
            // Only the first user of the result is shown; an empty UserList throws here.
            _presenter.InitView(_signInResult.UserList[0].uuid);
        }

        #endregion
        #region 重写基类方法

        private CLEventUserJoin _join;
        public override CLEventUserJoin CurrentEntity
        {
            get { return _join; }
            set
            {
                _join = value;
                // Keeps UserList[0] in step with the entity, since SaveSuccessed and the edit
                // callback reload by the uuid stored in that slot.
                _signInResult.UserList[0] = _join;
                Display();
            }
        }

        #endregion

        private void Display()
        {
            // The partial-client block must run last: it hides controls whose visibility
            // DisplayInfo, DisplayPhoto and DisplayMatchCard have just set.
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
            // A repeat sign-in takes priority over the spot type when choosing the title, the
            // colour and the icon.
            panelSignInResult.Title = this._signInResult.IsRepeat ? "重复签到" : 
                this._spot.SpotType == HYEnum.ScanSpotType.ScanDocument? "扫描完成" : "签到成功";
            panelSignInResult.TitleForeColor = this._signInResult.IsRepeat ? ApplicationFramework.CurrentParameter.CurrentSkin.DefaultWarnForeColor : ApplicationFramework.CurrentParameter.CurrentSkin.DefaultSuccessedForeColor;
            pictureBoxSignInResult.Image = this._signInResult.IsRepeat ? global::SignIn.Components.Properties.Resources.SignIn_SignInResult_Repeat : global::SignIn.Components.Properties.Resources.SignIn_SignInResult;

            // The pay shortcut appears only while the attendee is unpaid; once payment is saved
            // and the view reloads, it is hidden.
            panelPay.Visible = !_signInResult.UserList[0].IsPaid;

            var joinCate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == this._join.JoinCateId);

            // Fields come from the attendee's join category when one matches JoinCateId, otherwise
            // from all of the event's fields.
            var fieldsToDisplay = joinCate == null ? ApplicationFramework.CurrentEvent.Fields.ToList() : joinCate.JoinFields.ToList();
            // When only SignInDisplay is set, the field-name template is derived from it; if that
            // still leaves it empty, the default template constant is used.
            if (string.IsNullOrEmpty(this._spot.SignInDisplayFieldName) && !string.IsNullOrEmpty(this._spot.SignInDisplay))
            {
                this._spot.GetSignInDisplayFieldNameFromSignInDisplay(fieldsToDisplay);
            }

            if (string.IsNullOrEmpty(this._spot.SignInDisplayFieldName))
                this._spot.SignInDisplayFieldName = EventConstant.SpotDefaultSignInDisplayFieldName;
            // In the template, "{Field}" becomes "DisplayName：value" text and "[Field]" becomes an
            // editor. For example "{A}[B]", where A has display name Name and value Ann, turns
            // into "Name：Ann" followed by a CRLF-wrapped marker; the first line becomes a label
            // and the marker becomes an editor for B.
            var displayText = this._spot.SignInDisplayFieldName;
            var index = 0;
            var keyFieldDic = new Dictionary<string, CLEventUserJoinField>();
            _editors.Clear();
            foreach (var field in fieldsToDisplay)
            {
                var arg = "{" + field.FieldName + "}";
                var editorArg = "[" + field.FieldName + "]";

                // Both token forms of the photo field are removed, so the photo never appears as
                // text or as an editor.
                if (field.FieldName == "EventUserJoinImage")
                {
                    displayText = displayText.Replace(arg, "").Replace(editorArg, "");
                }

                if (displayText.Contains(arg))
                {
                    // The stored value is used unless an override applies: IsPaid and IsSignIn
                    // become status words, and TicketId becomes the ticket's title when the
                    // category has a matching ticket, otherwise staying as stored.
                    var value = this._join.GetEventJoinFieldValue(field);
                    if (field.FieldName == "IsPaid")
                    {
                        value = _join.IsPaid ? "已支付" : "未支付";
                    }
                    else if (field.FieldName == "IsSignIn")
                    {
                        value = _join.IsSignIn ? "已签到" : "未签到";
                    }
                    else if (field.FieldName == "TicketId" && joinCate != null)
                    {
                        var ticket = joinCate.Tickets.FirstOrDefault(t => t.TicketId == _join.TicketId);
                        if (ticket != null)
                            value = ticket.Title;
                    }
                    // Replace substitutes every occurrence of the "{Field}" token at once.
                    displayText = displayText.Replace(arg, string.Format("{0}：{1}", field.DisplayName, value));
                }
                if (displayText.Contains(editorArg))
                {
                    // Partial clients get no editors, so their "[Field]" tokens are simply
                    // dropped.
                    if (ApplicationFramework.CurrentParameter.IsPartialClient)
                    {
                        displayText = displayText.Replace(editorArg, "");
                    }
                    else
                    {

                        // Replaces one occurrence at a time and searches again from the start of
                        // the changed string, ending once no "[Field]" token remains; preStr and
                        // endStr are the text before and after the current match.
                        var startIndex = displayText.IndexOf(editorArg);
                        while (startIndex > -1)
                        {
                            var preStr = startIndex > 0 ? displayText.Substring(0, startIndex) : "";
                            var endStr = startIndex + editorArg.Length < displayText.Length ? displayText.Substring(startIndex + editorArg.Length, displayText.Length - startIndex - editorArg.Length) : "";
                            index++;
                            // The counter makes every marker unique, so keyFieldDic.Add cannot throw when
                            // the same "[Field]" appears twice. For example, the first replacement
                            // yields "\r\n__~!@_$%^__%&_1\r\n", and its trimmed key is
                            // "__~!@_$%^__%&_1".
                            var mark = "\r\n__~!@_$%^__%&_" + index + "\r\n";
                            keyFieldDic.Add(mark.Trim(), field);
                            displayText = preStr + mark + endStr;
                            startIndex = displayText.IndexOf(editorArg);
                        }
                    }
                }
            }
            // Splitting on a char array splits at each '\r' and each '\n' on its own, and
            // RemoveEmptyEntries drops the blanks, so every marker ends up as its own entry while
            // the plain text between markers becomes separate lines.
            var texts = displayText.Split("\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            int yIndex = 0;
            for (int i = 0; i < texts.Length; i++)
            {
                // A trimmed entry equal to a stored marker becomes an editor row, and every other
                // entry becomes a label showing the untrimmed text.
                var curKey = texts[i].Trim();
                Control item = null;
                if (keyFieldDic.ContainsKey(curKey))
                {
                    item = CreateEditItem(keyFieldDic[curKey]);
                }
                else
                {
                    item = CreateDisplayLabel(texts[i]);
                }
                panelWords.Controls.Add(item);
                // Items are stacked top to bottom with a 15-pixel gap, each one placed below the
                // previous item's Bottom.
                item.Location = new Point(0, yIndex);
                yIndex = item.Bottom + 15;
            }
            // The save button is shown only when at least one editor row was built.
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
        /// Builds one row holding a label column about 10 pixels wider than the label and a
        /// 286-pixel editor column; the row is 18 pixels narrower than panelWords, for example 400
        /// - 18 = 382.
        /// </summary>
        private TableLayoutPanel CreateEditItem(CLEventUserJoinField field)
        {
            var lbl = new Label();
            lbl.Text = field.DisplayName + ":";
            lbl.Font = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;
            lbl.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultForeColor;
            lbl.AutoSize = true;
            lbl.Anchor = AnchorStyles.Left;
            lbl.Margin = new Padding(0);
            DefaultToolTip.SetToolTip(lbl, lbl.Text);
            var panel = new TableLayoutPanel()
            {
                Width = panelWords.Width - 18,
                Height = 30,
            };
            panel.RowCount = 1;
            panel.Margin = new Padding(0);
            panel.ColumnCount = 2;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, lbl.Width + 10));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 286));

            panel.Controls.Add(lbl, 0, 0);

            // The 200×25 editor is filled from CurrentEntity; text-type fields are cast to TextBox
            // so they can be given a 3D border.
            EventJoinEditor editor = new EventJoinEditor(field, 200, 25, false);
            editor.Editor.Anchor = AnchorStyles.Left;
            editor.SetValue(CurrentEntity);
            if (field.FieldType == HYEnum.EventCustomFieldType.TextBox || field.FieldType == HYEnum.EventCustomFieldType.EditText)
            {
                ((TextBox)editor.Editor).BorderStyle = BorderStyle.Fixed3D;
            }
            panel.Controls.Add(editor.Editor, 1, 0);
            // Recording the pair here is what lets btnSave_Click find this editor later.
            _editors.Add(editor, field);
            return panel;
        }

        private void DisplayPhoto()
        {
            // Resets to the placeholder first, so a previously shown photo does not carry over
            // when the view is redrawn.
            picPhoto.Image = global::SignIn.Components.Properties.Resources.SignIn_NotPhoto;
            picPhoto.BackgroundImage = null;

            if (_spot.SignInSuccessedNeedDisplayPhoto())
            {
                panelPhotoRegion.Visible = true;
                Image photo;
                // If loading fails, the placeholder is shown.
                if (CurrentEntity.TryLoadEventJoinPhoto(out photo))
                    this.DisplayPhoto(photo);
                else
                    this.picPhoto.Image = global::SignIn.Components.Properties.Resources.SignIn_NotPhoto;
            }
            else
            {
                panelPhotoRegion.Visible = false;
            }

            // The upload and photograph buttons depend on a separate spot setting from the photo
            // area itself.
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
            // On the first match, both panels move up by half the card panel's height: 45 / 2 = 22
            // in integer division, so the main panel goes from y 60 to 38 and the card panel from
            // 416 to 394.
            if (_spot.SpotAction == 6 || _spot.SpotAction == 2)
            {
                if (!_matchCardShifted)
                {
                    int height = panelMatchCard.Height / 2;
                    panelMain.Location = new Point(panelMain.Location.X, panelMain.Location.Y - height);
                    panelMatchCard.Location = new Point(panelMatchCard.Location.X, panelMatchCard.Location.Y - height);
                    _matchCardShifted = true;
                }

                this.panelMatchCard.Visible = true;

                // Each reader handler is removed and then added again on every Display call,
                // because Display runs again after each save.
                if (!ApplicationFramework.CurrentParameter.IsPartialClient)
                {
                    ApplicationFramework.UnRegistHandler<RecivedExternalReaderDataEventArgs>("RecivedExternalReaderData", OnRecivedRfidReaderData);
                    ApplicationFramework.RegisteHandler<RecivedExternalReaderDataEventArgs>(this, "RecivedExternalReaderData", OnRecivedRfidReaderData);
                    ApplicationFramework.UnRegistHandler<RecivedExternalReaderDataEventArgs>("RecivedIdCardNoReaderData", OnRecivedIdCardReaderData);
                    ApplicationFramework.RegisteHandler<RecivedExternalReaderDataEventArgs>(this, "RecivedIdCardNoReaderData", OnRecivedIdCardReaderData);
                }
            }
            else
            {
                this.panelMatchCard.Visible = false;
            }
        }

        private void OnRecivedRfidReaderData(object sender, RecivedExternalReaderDataEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                // The raw reader data replaces the textbox contents unchanged.
                this.tbInput.Text = e.Data;
            });
        }

        private void OnRecivedIdCardReaderData(object sender, RecivedExternalReaderDataEventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                var data = e.Data;
                // ID-card data arrives as JSON; only its Code is used, and a null result leaves
                // the textbox as it was.
                var idCardInfo = JSONHelper.Deserialize<CardInfo>(data);
                if (idCardInfo != null)
                    this.tbInput.Text = idCardInfo.Code;
            });
        }

        private void panelCancelSignIn_Click(object sender, EventArgs e)
        {
            // The success handler is registered before the cancel request is sent; on success, the
            // container moves on.
            ApplicationFramework.RegisteHandler(this, "CancelEventJoinSignInStatus", this.OnCancelSignInSuccessed);
            _presenter.CancelSignIn();
        }

        private void OnCancelSignInSuccessed(object sender, EventArgs e)
        {
            this.SafeRunMethod(() =>
            {
                this._resultContainer.Continue();
            });
        }

        private void panelPay_Click(object sender, EventArgs e)
        {
            // Only an unpaid attendee is changed: it is marked paid and stamped with the current
            // time before saving, and clicking when already paid does nothing.
            if (!CurrentEntity.IsPaid)
            {
                CurrentEntity.IsPaid = true;
                CurrentEntity.PayTime = DateTime.Now;
                _presenter.Save();
            }
        }

        private void panelViewEventJoin_Click(object sender, EventArgs e)
        {
            // Opens the full editor for the same attendee; if it reports success, the updated
            // entity goes into slot 0 and the view is reloaded.
            UcAddOrUpdateEventJoin ucEditJoin = new UcAddOrUpdateEventJoin(_join.uuid);
            ucEditJoin.OnAddOrUpdateSuccessed += this.ucEditJoin_OnAddOrUpdateSuccessed;
            OwnerContainer.Show(ucEditJoin);
        }

        private void ucEditJoin_OnAddOrUpdateSuccessed(object sender, AddOrUpdateSuccessedEventArgs e)
        {
            // Any payload that is not a CLEventUserJoin is ignored.
            var join = e.OperateData as CLEventUserJoin;
            if (join != null)
            {
                _signInResult.UserList[0] = join;
                this.SafeRunMethod(() =>
                {
                    _presenter.InitView(_signInResult.UserList[0].uuid);
                });
            }
        }

        private void DisplayPhoto(Image photo)
        {
            // A null photo brings back the placeholder. Otherwise Image is cleared and the photo
            // is drawn as a zoomed background, so the placeholder is not painted over it.
            if (photo == null)
            {
                this.picPhoto.Image = global::SignIn.Components.Properties.Resources.SignIn_NotPhoto;
                this.picPhoto.BackgroundImage = null;
                return;
            }
            this.picPhoto.Image = null;
            this.picPhoto.BackgroundImage = photo;
            this.picPhoto.BackgroundImageLayout = ImageLayout.Zoom;
        }

        private void btnUploadPhoto_Click(object sender, EventArgs e)
        {
            // The chosen file is copied into the entity's photo folder, which is created if
            // missing, under a new 32-character uppercase GUID name plus the source extension. The
            // entity then stores that name, is flagged for upload, shows the copy and is saved.
            if (openUploadFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = this.openUploadFileDialog.FileName; ;
                var path = CurrentEntity.GetPhotoBaseCatalog();
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);
                var saveFileName = System.Guid.NewGuid().ToString("N").ToUpper() + System.IO.Path.GetExtension(fileName);
                System.IO.File.Copy(fileName, System.IO.Path.Combine(path, saveFileName), true);
                this.CurrentEntity.EventUserJoinImage = saveFileName;
                this.CurrentEntity.NeedUpload = true;
                this.DisplayPhoto(Image.FromFile(System.IO.Path.Combine(path, saveFileName)));
                _presenter.Save();
            }
        }

        private void btnPhotograph_Click(object sender, EventArgs e)
        {
            var frmPhotograph = new FrmPhotograph();
            DialogResult result = FrmProgress.ShowAnyForm(this.ParentForm, frmPhotograph, DialogResult.None);
            if (result == DialogResult.OK)
            {
                // Only the file-name part of the captured path is stored on the entity, and
                // nothing changes if the file does not exist.
                string saveFileNmae = frmPhotograph.SaveFileNmae;
                if (System.IO.File.Exists(saveFileNmae))
                {
                    this.DisplayPhoto(Image.FromFile(saveFileNmae));
                    this.CurrentEntity.EventUserJoinImage = System.IO.Path.GetFileName(saveFileNmae);
                    _presenter.Save();
                }
            }
        }

        private void btnSaveCard_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only code shows a warning and nothing is saved; otherwise the
            // code is trimmed and upper-cased, so " ab12 " is stored as "AB12".
            if (string.IsNullOrEmpty(this.tbInput.Text.Trim()))
            {
                ShowWarning(@"请输入跟踪码！", @"警告");
                return;
            }
            this.CurrentEntity.TrackingCode = this.tbInput.Text.Trim().ToUpper();
            this.CurrentEntity.NeedUpload = true;
            _presenter.Save();
        }

        public override void SaveSuccessed()
        {
            // Reloading by uuid refreshes the entity, and through the setter the whole display is
            // redrawn.
            _presenter.InitView(_signInResult.UserList[0].uuid);
        }

        private void lblSkipMatch_Click(object sender, EventArgs e)
        {
            // Skipping moves on without saving any tracking code.
            this._resultContainer.Continue();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Every editor's current value is written into its field, then a single save sends all
            // of them together.
            var entity = CurrentEntity;
            foreach (var kv in _editors)
            {
                entity.SetEventJoinFieldValue(kv.Value, kv.Key.GetValue());
            }
            entity.NeedUpload = true;
            _presenter.Save();
        }
    }
}
