/*
 * Builds the admin home screen for the current wall. It reads the wall, its skin, and the
 * attendee, winner and prize counts through MainHelper models, and lays out up to seven
 * function-module links in a row of panels. The constructor runs the designer setup, then
 * InitView, which fills everything and starts a background task for the skin preview, and only
 * then creates the presenter and subscribes to the sync runner. The refresh button pulls remote
 * wall data on ThreadedExecuter, repeats the same reads and rebuilds the module row through
 * InitFunModule_New, which clears the panels first. Static fields carry the wall id, the screen
 * address and the overlay state across instances. Click handlers open the screen and settings
 * pages, copy the screen address, reload the attendee list and start or stop the overlay process.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Controls.Properties;
using SignIn.Controls.UserRegion;
using SignIn.Core;
using SignIn.Core.ServiceVisitors.Visitors;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.OAuth;
using SignIn.Presenters;
using SignIn.Presenters.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SignIn.Controls
{
    /// <summary>
    /// Acts as the IWallMainView for WallMainPresenter. The constructor hands the presenter this
    /// instance, and ThreadedExecuter wraps the presenter's CurrentView.
    /// </summary>
    public class UCNewAdminHome : UserRegion.UcBase, IWallMainView
    {
        /// <summary>
        /// Obtained once in the constructor from the GetSynRunner property. This control uses it
        /// only to subscribe to OnUpdateWall.
        /// </summary>
        private SynRunner SYN;
        /// <summary>
        /// Local address of the wall screen page. Both the open-screen button and the copy-link
        /// controls use it.
        /// </summary>
        private static string screenUrl = @"http://127.0.0.1:52012/wall/www/scr_aspx.htm";
        /// <summary>
        /// InitView sets this from ApplicationFramework.WallId. InitView and Refresh read the wall
        /// record and the winner count by this id. The Refresh filters, the lucky model lookup and
        /// both settings URL builders read ApplicationFramework.WallId directly, so the two ids
        /// match only while the application wall id stays as it was when this control was built.
        /// </summary>
        private static string currentWallId = "";

        /// <summary>
        /// Assigned in the constructor after InitView has run, so InitView and InitFunModule cannot
        /// use it.
        /// </summary>
        private readonly WallMainPresenter _presenter;


        /// <summary>
        /// The key is the token stored in CLWall.FunModules, and Link is the menu name sent to the
        /// settings page. The lottery variants rolling3d, threelottery, fulltrack and countmoney2
        /// keep their own titles but all open the "shake" menu. "more" is the entry added after 6
        /// modules.
        /// </summary>
        private static Dictionary<string, WallFunModule> funObjects = new Dictionary<string, WallFunModule>()
        {
            {"topic",new WallFunModule(){Icon=Properties.Resources.topic,HoverIcon=Properties.Resources.topic_hover,Link="topic",ModuleTitle="聊天"} },
            {"crazy",new WallFunModule(){Icon=Properties.Resources.crazy,HoverIcon=Properties.Resources.crazy_hover,Link="crazy",ModuleTitle="抢礼"} },
            {"guess",new WallFunModule(){Icon=Properties.Resources.guess,HoverIcon=Properties.Resources.guess_hover,Link="guess",ModuleTitle="竞猜"} },
            {"live",new WallFunModule(){Icon=Properties.Resources.live,HoverIcon=Properties.Resources.live_hover,Link="live",ModuleTitle="图文直播"} },
            {"lottery",new WallFunModule(){Icon=Properties.Resources.lottery,HoverIcon=Properties.Resources.lottery_hover,Link="shake",ModuleTitle="抽奖"}},
            {"rolling3d",new WallFunModule(){Icon=Properties.Resources.lottery,HoverIcon=Properties.Resources.lottery_hover,Link="shake",ModuleTitle="酷炫抽奖"}},
            {"threelottery",new WallFunModule(){Icon=Properties.Resources.lottery,HoverIcon=Properties.Resources.lottery_hover,Link="shake",ModuleTitle="3D抽奖"}},
             {"fulltrack",new WallFunModule(){Icon=Properties.Resources.lottery,HoverIcon=Properties.Resources.lottery_hover,Link="shake",ModuleTitle="赛道比拼"}},
             {"countmoney2",new WallFunModule(){Icon=Properties.Resources.lottery,HoverIcon=Properties.Resources.lottery_hover,Link="shake",ModuleTitle="数一数"}},
            {"mark",new WallFunModule(){Icon=Properties.Resources.mark,HoverIcon=Properties.Resources.mark_hover,Link="mark",ModuleTitle="评分"} },
            {"picture",new WallFunModule(){Icon=Properties.Resources.picture,HoverIcon=Properties.Resources.picture_hover,Link="picture",ModuleTitle="图片墙"} },
            {"reward",new WallFunModule(){Icon=Properties.Resources.reward,HoverIcon=Properties.Resources.reward_hover,Link="reward",ModuleTitle="打赏"} },
            {"vote",new WallFunModule(){Icon=Properties.Resources.vote,HoverIcon=Properties.Resources.vote_hover,Link="vote",ModuleTitle="投票"} },
            {"wish",new WallFunModule(){Icon=Properties.Resources.wish,HoverIcon=Properties.Resources.wish_hover,Link="wish",ModuleTitle="许愿树"} },
            {"more",new WallFunModule(){Icon=Properties.Resources.more,HoverIcon=Properties.Resources.more_hover,Link="myfuncenter",ModuleTitle="更多"} },
            {"bonus",new WallFunModule(){Icon=Properties.Resources.bonus,HoverIcon=Properties.Resources.bonus_hover,Link="bonus",ModuleTitle="天降红包"} },
            {"rolling",new WallFunModule(){Icon=Properties.Resources.lottery,HoverIcon=Properties.Resources.lottery_hover,Link="rolling",ModuleTitle="滚动抽奖"} },
            {"team",new WallFunModule(){Icon=Properties.Resources.duidui,HoverIcon=Properties.Resources.duidui_hover,Link="team",ModuleTitle="对对碰"} }

        };

        /// <summary>
        /// Each home control has its own select-wall view, created with the field before the
        /// constructor body runs. The first back-to-list click adds it to the parent.
        /// </summary>
        UserRegion.UcSelectWall _ucSelectEvent = new UserRegion.UcSelectWall();
        /// <summary>
        /// This is static, so the overlay state lasts longer than this control. A home screen built
        /// while the overlay is running shows the open icon and the demo picture.
        /// </summary>
        private static bool ShowDanmu = false;

        /// <summary>
        /// InitializeComponent must run before InitView, because InitView fills the designer
        /// controls. InitView reads the wall before the presenter exists.
        /// </summary>
        public UCNewAdminHome()
        {
            InitializeComponent();
            InitView();
            // The presenter gets its wall model from BusinessInterfaceVisitor, which is separate
            // from the MainHelper models that InitView and Refresh use.
            _presenter = new WallMainPresenter(this,
                 BusinessInterfaceVisitor.GetInterface<Core.Interface.IWallModel>());

            SYN = SynRunner.GetSynRunner;
            // The subscription happens after InitView, so update messages raised while InitView
            // runs do not reach this handler.
            SYN.OnUpdateWall += syn_OnUpdateWall;
            // This is built last because it needs the presenter's CurrentView. pic_Refresh_Click
            // relies on it being set.
            this.ThreadedExecuter = new BackWorkExecuter(_presenter.CurrentView);
        }

        /// <summary>
        /// Runs the refresh body away from the UI thread. It is set only in the constructor, and
        /// the private setter keeps outside code from replacing it.
        /// </summary>
        public BackWorkExecuter ThreadedExecuter
        {
            get;
            private set;
        }

        /// <summary>
        /// Wall update messages are only written to the console.
        /// </summary>
        void syn_OnUpdateWall(object sender, Common.EventArgs.MessageDataEventArg e)
        {
            Console.WriteLine(e.What);
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        private void InitView()
        {
            // This is static, so all instances share it, and it is reset each time one is built.
            currentWallId = ApplicationFramework.WallId;
            // The wall's SkinId, RoomName and FunModules drive the rest of InitView.
            CLWall wall = MainHelper.IWallModel.GetById(currentWallId);

            // The skin record is looked up by the wall's SkinId. When there is no skin, or its
            // BackgroundImage is empty, no task starts and the preview keeps the panel colour.
            var skinData = MainHelper.IWallSkinModel.GetRemoteWallSkin(wall.SkinId);
            if (skinData != null && !string.IsNullOrEmpty(skinData.BackgroundImage))
            {
                // The preview loads in a task so fetching it does not hold up construction. A
                // cached local file is used first. If the download fails, the error is swallowed
                // and the preview keeps its panel colour.
                Task.Factory.StartNew(() =>
                {

                    // MainHelper.NewLocalFilePath derives a local path from the image address.
                    // Whether that file exists decides between reading from disk and downloading.
                    string localBg = MainHelper.NewLocalFilePath(skinData.BackgroundImage);
                    if (File.Exists(localBg))
                    {
                        // The decoded image keeps reading from this FileStream, so the stream
                        // stays open while tableBgImg shows the picture.
                        var background = (Bitmap)Image.FromStream(new FileStream(localBg, FileMode.Open, FileAccess.Read));
                        // Built in the constructor: before the handle exists there is no UI thread to invoke on.
                        if (InvokeRequired) UiInvoke.Invoke(new Action(() => { tableBgImg.BackgroundImage = background; }));
                        else tableBgImg.BackgroundImage = background;

                    }
                    else
                    {
                        try
                        {
                            // new Uri inside ReadURLImageToStream throws on a malformed address,
                            // so a bad BackgroundImage also ends in the catch below.
                            Image image = ReadURLImageToStream(skinData.BackgroundImage);
                            if (InvokeRequired) UiInvoke.Invoke(new Action(() => { tableBgImg.BackgroundImage = image; }));
                            else tableBgImg.BackgroundImage = image;
                        }
                        catch (System.Exception ex)
                        {
                        }

                    }
                });

            }

            // Alpha 153 of 255 makes the footer strips about 60% opaque black over the preview, so
            // the overlay and copy-link icons stay visible on any background.
            panel_bgfoot_left.BackColor = Color.FromArgb(153, 0, 0, 0);
            panel_bgfoot_right.BackColor = Color.FromArgb(153, 0, 0, 0);

            // Replaces the designer placeholder room name with the wall's own.
            lbl_RoomName.Text = wall.RoomName;
            // InitFunModule does not clear the panels. It is called only here, while the panels
            // are still empty.
            InitFunModule(wall);

            // Counts people of the current wall whose Status is 0. Refresh and lbl_UserCount_Click
            // use the same filter, so the three counts agree.
            var filterMain = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("WallId",currentWallId,FilterCompareType.Equal),
           FilterCondition.CreateFilterCondition("Status",0,FilterCompareType.Equal)
            };
            // Replaces the designer placeholder count. Because the count is taken once here, it
            // goes stale until Refresh or a reload.
            lbl_UserCount.Text = MainHelper.IPersonModel.GetListCountByFilters(filterMain).ToString();

            //中奖人数
            lbl_WinCount.Text = MainHelper.ILuckyWinnerModel.GetLuckyCount(currentWallId).ToString();
            CLLuckyModel LuckyModel = MainHelper.ILuckyModel.GetLuckyModel(currentWallId);
            // Without a lucky model or an item list, the label keeps the designer text "0".
            if (LuckyModel != null && LuckyModel.LuckyItems != null)
            {
                lbl_LuckyItemCount.Text = LuckyModel.LuckyItems.Count().ToString();

            }
            if (ShowDanmu)
            {
                pic_danmu.Image = Properties.Resources.danmu_open;
                pic_danmDemo.Visible = true;
            }

        }


        /// <summary>
        /// Turns the wall's comma-separated FunModules into link controls and places them in the
        /// module panels without clearing them first. For example, "topic,vote,unknown" gives two
        /// links in panel_Module2 and panel_Module4, and it shows the overlay toggle because topic
        /// is present.
        /// </summary>
        private void InitFunModule(CLWall wall)
        {
            // A null or blank FunModules skips all of this. The row stays empty and pic_danmu
            // stays hidden as the designer left it.
            if (!string.IsNullOrWhiteSpace(wall.FunModules))
            {
                // RemoveEmptyEntries drops the blanks that doubled commas leave. Entries are not
                // trimmed, so " vote" with a leading space is not a funObjects key and is skipped.
                string[] arry = wall.FunModules.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                //模块不能大于6个
                if (!arry.Any()) arry = new string[] { };
                // The overlay toggle is shown only when the chat module is enabled. Refresh checks
                // this again.
                if (arry.Contains("topic")) pic_danmu.Visible = true;

                List<UcWallModuleLink> modles = new List<UcWallModuleLink>();
                for (int i = 0; i < arry.Length; i++)
                {
                    // Only recognised names use up one of the 6 slots. Names not in funObjects
                    // come back null and are skipped. Split does not remove duplicates, so a
                    // module listed twice gets two links.
                    if (modles != null && modles.Count >= 6) break;
                    UcWallModuleLink link = getFunModuleSettings(arry[i]);
                    if (link != null)
                    {
                        // The live module's settings page is under W5Url, with the wall id in the
                        // path. Every other module goes through getFullSettingUrl, with its Link
                        // as the menu name.
                        if (link.Link == "live") {
                            link.SetSettingLink(GetW5Url(link.Link));
                        }
                        else {
                            link.SetSettingLink(getFullSettingUrl(link.Link));
                        }

                        modles.Add(link);
                    }
                }

                if (modles != null)
                {
                    int moduleCount = modles.Count;
                    //最后一个固定为更多
                    if (moduleCount >= 6)
                    {
                        // The loop stops at 6 recognised modules, so reaching 6 means later
                        // entries may have been dropped. A "more" link is added as the seventh,
                        // which gives a count of 7 and fills every panel.
                        UcWallModuleLink link = getFunModuleSettings("more");
                        // "more" is a funObjects key, so this call cannot return null. Its Link,
                        // myfuncenter, becomes the menu name in the settings URL.
                        link.SetSettingLink(getFullSettingUrl(link.Link));
                        modles.Add(link);
                        // The count is increased to match the list, so the switch takes case 7.
                        moduleCount++;
                    }
                    //填充视图
                    switch (moduleCount)
                    {
                        // Panels 0..6 sit in columns 1..7 of a nine-column row, so panel_Module3
                        // is the centre. Each case keeps the links centred or evenly spaced. For
                        // example, 2 links use columns 3 and 5, and 4 links use columns 1, 3, 5
                        // and 7. A count of 0 matches no case and leaves the row empty.
                        case 1:
                            panel_Module3.Controls.Add(modles[0]);
                            break;
                        case 2:
                            panel_Module2.Controls.Add(modles[0]);
                            panel_Module4.Controls.Add(modles[1]);
                            break;
                        case 3:
                            panel_Module2.Controls.Add(modles[0]);
                            panel_Module3.Controls.Add(modles[1]);
                            panel_Module4.Controls.Add(modles[2]);
                            break;
                        case 4:
                            panel_Module0.Controls.Add(modles[0]);
                            panel_Module2.Controls.Add(modles[1]);
                            panel_Module4.Controls.Add(modles[2]);
                            // With four links, panel_Module1, panel_Module3 and panel_Module5 stay
                            // empty as gaps between them.
                            panel_Module6.Controls.Add(modles[3]);
                            break;
                        case 5:
                            // Five links fill columns 2 to 6. panel_Module0 and panel_Module6 stay
                            // empty.
                            panel_Module1.Controls.Add(modles[0]);
                            panel_Module2.Controls.Add(modles[1]);
                            panel_Module3.Controls.Add(modles[2]);
                            panel_Module4.Controls.Add(modles[3]);
                            panel_Module5.Controls.Add(modles[4]);
                            break;
                        case 6:
                            panel_Module0.Controls.Add(modles[0]);
                            panel_Module1.Controls.Add(modles[1]);
                            panel_Module2.Controls.Add(modles[2]);
                            panel_Module3.Controls.Add(modles[3]);
                            panel_Module4.Controls.Add(modles[4]);
                            panel_Module5.Controls.Add(modles[5]);
                            break;
                        case 7:
                            // This is the only case that uses every panel. The "more" link always
                            // ends up in panel_Module6, the last one.
                            panel_Module0.Controls.Add(modles[0]);
                            panel_Module1.Controls.Add(modles[1]);
                            panel_Module2.Controls.Add(modles[2]);
                            panel_Module3.Controls.Add(modles[3]);
                            panel_Module4.Controls.Add(modles[4]);
                            panel_Module5.Controls.Add(modles[5]);
                            panel_Module6.Controls.Add(modles[6]);
                            break;
                    }

                }


            }
        }

        /// <summary>
        /// Builds the remote settings address for one menu. With base B, wall id 12 and module
        /// vote, the result is B?id=12&amp;menuname=vote&amp;bar=1&amp;_fromappdata= followed by
        /// GetFromData(). An empty moduleName opens the settings home, as picToSetting_Click does.
        /// </summary>
        static string getFullSettingUrl(string moduleName)
        {
            var menuUrl = string.Format("{0}?id={1}&menuname={2}&bar=1&_fromappdata={3}", URLHelper.instance.RemoteWallBaseUrl, ApplicationFramework.WallId, moduleName, MainHelper.GetFromData());

            return menuUrl;

        }
        /// <summary>
        /// With W5Url W and wall id 12, the result is
        /// Wchitchat/livesetting/12?menuname=live&amp;bar=1&amp;_fromappdata=..., so W5Url has to
        /// end with a slash.
        /// </summary>
        static string GetW5Url(string moduleName)
        {
            var menuUrl = string.Format("{0}chitchat/livesetting/{1}?menuname={2}&bar=1&_fromappdata={3}", URLHelper.instance.W5Url, ApplicationFramework.WallId, moduleName, MainHelper.GetFromData());

            return menuUrl;

        }

        /// <summary>
        /// Returns a new link control on every call, so each panel gets its own instance. Returns
        /// null for a name not in funObjects.
        /// </summary>
        private UcWallModuleLink getFunModuleSettings(string moduleName)
        {
            // A key that maps to a null entry also falls through and returns null.
            if (funObjects.ContainsKey(moduleName))
            {
                WallFunModule fun = funObjects[moduleName];
                if (fun != null)
                    return new UcWallModuleLink(fun.ModuleTitle, fun.Icon, fun.HoverIcon, fun.Link);
            }
            return null;
        }


        /// <summary>
        /// Downloads an image from a URL. The response stream is left open because Image.FromStream
        /// needs its stream to stay open for the life of the Image. Network and decode errors go to
        /// the caller.
        /// </summary>
        private Image ReadURLImageToStream(string URLimage)
        {
            // WebRequest.Create picks the request type from the Uri scheme. new Uri throws
            // UriFormatException on a relative or malformed address.
            WebRequest myReq = WebRequest.Create(new Uri(URLimage));
            // GetResponse blocks until the server answers. It throws WebException on a failed
            // connection or an error status.
            WebResponse myResp = myReq.GetResponse();
            Stream stream = myResp.GetResponseStream();
            return Image.FromStream(stream);
        }

        #region 返回活动列表
        /// <summary>
        /// 返回活动列表
        /// </summary>
        private void lbl_eventlist_Click(object sender, System.EventArgs e)
        {
            UiInvoke.Invoke(new Action(() =>
            {
                // The select view is added to the parent only once. Later clicks reuse the same
                // instance and bring it in front of this screen.
                if (!this.Parent.Controls.Contains(_ucSelectEvent))
                {
                    // Parent must not be null here, so the home control has to sit in a container
                    // when the label is clicked.
                    this.Parent.Controls.Add(_ucSelectEvent);
                }
                // Dock is set again on every click, so the view fills the parent even if something
                // else changed it.
                _ucSelectEvent.Dock = System.Windows.Forms.DockStyle.Fill;

                // BringToFront changes only the z-order. This control stays in Parent.Controls,
                // behind the select view.
                _ucSelectEvent.BringToFront();

                _ucSelectEvent.Validate();
            }));
        }

        #endregion

        #region 鼠标进入效果

        /// <summary>
        /// Hover swaps in the highlight image, and MouseLeave puts the normal image back.
        /// </summary>
        private void picToSetting_MouseHover(object sender, EventArgs e)
        {
            picToSetting.Image = Properties.Resources.goto_setting_btn_hover;
        }

        private void picToScreen_MouseHover(object sender, EventArgs e)
        {
            picToScreen.Image = Properties.Resources.goto_screen_btn_hover;
        }

        #endregion

        #region 鼠标离开效果
        private void picToScreen_MouseLeave(object sender, EventArgs e)
        {
            picToScreen.Image = Properties.Resources.goto_screen_btn;
        }

        private void picToSetting_MouseLeave(object sender, EventArgs e)
        {
            picToSetting.Image = Properties.Resources.goto_setting_btn;
        }

        /// <summary>
        /// Re-syncs the wall from the server and repaints the counts, the overlay toggle, the
        /// preview and the module row. The order is: remote pulls, then the label reads on the UI
        /// thread, then the preview task, then InitFunModule_New through Invoke. The Completed
        /// callback restores the button afterwards.
        /// </summary>
        private void pic_Refresh_Click(object sender, EventArgs e)
        {
            // The button stays hidden until the Completed callback shows it again, so a second
            // click cannot start an overlapping refresh.
            pic_Refresh.Visible = false;

            // The body is handed to ThreadedExecuter. Every control update inside it goes through
            // UiInvoke or Invoke.
            this.ThreadedExecuter.Process(() =>
            {
                // wallId is the application's current wall. The wall record itself is read by
                // currentWallId, which InitView took from the same source.
                string wallId = ApplicationFramework.WallId;
                // The return value is not used. The wall is read back with GetById on the next
                // line.
                MainHelper.IWallModel.GetRemoteWall(wallId);
                CLWall wall = MainHelper.IWallModel.GetById(currentWallId);

                // Prizes, skin settings and winners are pulled for the wall before the counts
                // below are read, so the labels show the refreshed data.
                MainHelper.更新奖项列表(wallId);
                MainHelper.更新墙的皮肤设置(wallId);
                MainHelper.更新获奖用户列表(wallId);

                // The ?? guard lets a wall with no modules reach InitFunModule_New, which then
                // clears the row and adds nothing.
                string[] arryModuls = (wall.FunModules ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                //模块不能大于6个
                if (!arryModuls.Any()) arryModuls = new string[] { };
                // This value is worked out off the UI thread and applied inside the invoke below.
                // Unlike InitFunModule, which can only show the toggle, Refresh also hides it
                // again when topic is removed.
                bool UseDanmu = arryModuls.Contains("topic");
                var filterMain = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("WallId",ApplicationFramework.WallId,FilterCompareType.Equal),
           FilterCondition.CreateFilterCondition("Status",0,FilterCompareType.Equal)
            };
                // Both counts are queried inside the UI-thread delegate, so those two model reads
                // run on the UI thread, not on the executer.
                UiInvoke.Invoke(new Action(() =>
               {
                   lbl_WinCount.Text = MainHelper.ILuckyWinnerModel.GetLuckyCount(currentWallId).ToString();
                   lbl_UserCount.Text = MainHelper.IPersonModel.GetListCountByFilters(filterMain).ToString();
                   pic_danmu.Visible = UseDanmu;
               }));

                // If the lucky model or its items are missing, the prize count label keeps its
                // previous value.
                CLLuckyModel LuckyModel = MainHelper.ILuckyModel.GetLuckyModel(ApplicationFramework.WallId);
                if (LuckyModel != null && LuckyModel.LuckyItems != null)
                {
                    UiInvoke.Invoke(new Action(() =>
                    {
                        // The delegate captures LuckyModel, so the count comes from the object
                        // read just above.
                        lbl_LuckyItemCount.Text = LuckyModel.LuckyItems.Count().ToString();
                    }));

                }
                // The skin is fetched again with the refreshed wall's SkinId, so a skin change on
                // the server reaches the preview.
                var skinData = MainHelper.IWallSkinModel.GetRemoteWallSkin(wall.SkinId);
                if (skinData != null && !string.IsNullOrEmpty(skinData.BackgroundImage))
                {
                    // This task is not awaited, so the preview can still change after Completed
                    // has shown the refresh button again.
                    Task.Factory.StartNew(() =>
                    {

                        string localBg = MainHelper.NewLocalFilePath(skinData.BackgroundImage);
                        if (File.Exists(localBg))
                        {
                            var background = (Bitmap)Image.FromStream(new FileStream(localBg, FileMode.Open, FileAccess.Read));
                            // Unlike InitView, there is no InvokeRequired check here. A pool
                            // thread always goes through UiInvoke.
                            UiInvoke.Invoke(new Action(() => { tableBgImg.BackgroundImage = background; }));
                        }
                        else
                        {
                            try
                            {
                                Image image = ReadURLImageToStream(skinData.BackgroundImage);
                                UiInvoke.Invoke(new Action(() => { tableBgImg.BackgroundImage = image; }));
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    });

                }
                // InitFunModule_New clears the seven panels before adding links, so repeated
                // refreshes replace the links instead of stacking them.
                var action2 = new Action2<int>(InitFunModule_New);
                // Control.Invoke runs InitFunModule_New on the UI thread and waits for it, so the
                // row is rebuilt before this body returns and before Completed fires.
                this.Invoke(action2, wall);

            }).Completed(() =>
            {

                UiInvoke.Invoke(new Action(() =>
                {
                    pic_Refresh.Visible = true;
                }));


            }, false)
            .Run();


        }


        #endregion

        private void lbl_copyScreenUrl_Click(object sender, EventArgs e)
        {
            // Clipboard calls need an STA thread, which is why this goes through UiInvoke. The
            // label then shows the copied text and the copied-link icon.
            UiInvoke.Invoke(new Action(() =>
            {
                // With this one-argument overload, the copied address is not kept on the clipboard
                // once the application exits.
                Clipboard.SetDataObject(screenUrl);
                // Nothing here sets the label back to its original caption, so it keeps showing
                // the copied text until it is rebuilt.
                lbl_copyScreenUrl.Text = "已复制";
                pic_corpScreenUrl.Image = Properties.Resources.copiedlink;
            }));

        }

        /// <summary>
        /// Toggles the chat overlay process. Opening starts chatdanmu.exe from the chatdanmu folder
        /// under EntityHelper.DbPath, passing the chats.html path and "false" as arguments.
        /// </summary>
        private void pic_danmu_Click(object sender, EventArgs e)
        {
            if (!ShowDanmu)
            {
                string exe = System.IO.Path.Combine(EntityHelper.DbPath, @"chatdanmu\chatdanmu.exe");
                var danmuPath = System.IO.Path.Combine(EntityHelper.DbPath, @"chatdanmu\resources\app\chats.html");

                Process.Start(exe, string.Format("{0} false", danmuPath));
                // These lines run only when Process.Start returns. If it throws, the flag and
                // icons keep their closed state.
                ShowDanmu = true;
                pic_danmu.Image = Properties.Resources.danmu_open;
                pic_danmDemo.Visible = true;
            }
            else
            {
                // Closing kills every process named chatdanmu, not only the one started here.
                ShowDanmu = false;
                Process[] processes = Process.GetProcessesByName("chatdanmu");
                if (processes.Length != 0)
                {
                    foreach (Process proc in processes)
                    {
                        // Kill ends the process. Close then releases this Process object's
                        // resources without waiting for the process to end.
                        proc.Kill();
                        proc.Close();
                    }

                }
                // The icon and the demo picture return to the closed state whether or not any
                // process was found.
                pic_danmu.Image = Properties.Resources.danmu_close;
                pic_danmDemo.Visible = false;
            }
        }

        private void picToScreen_Click(object sender, EventArgs e)
        {
            // Opens the fixed local screen address held in screenUrl.
            OpenUrl(screenUrl);
        }

        private void picToSetting_Click(object sender, EventArgs e)
        {
            OpenUrl(getFullSettingUrl(""));
        }

        /// <summary>
        /// Both header buttons open their pages through here, which runs MainHelper.OpenUrl inside
        /// UiInvoke.
        /// </summary>
        public void OpenUrl(string url)
        {
            UiInvoke.Invoke(new Action(() =>
            {
                MainHelper.OpenUrl(url);
            }));
        }

        /// <summary>
        /// Waiting requests from the presenter have no visible effect on this screen.
        /// </summary>
        void IViewBase.ShowWaiting(string waitingMessage)
        {

        }

        void IViewBase.HideWaiting()
        {

        }

        private void lbl_UserCount_Click(object sender, EventArgs e)
        {
            // The user is asked first because the reload clears the whole local attendee list.
            // Nothing happens when there is no network. The label is recounted only after the
            // download call returns.
            if (MessageBox.Show(this, "本地名单将会全部清除并重新下载名单，确认执行吗？", "警告", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // The network check runs after the confirmation, so an offline click still shows
                // the dialog and then does nothing.
                if (MainHelper.IsConnectionNetwork())
                {
                    MainHelper.更新墙的最新用户(ApplicationFramework.WallId, true);
                    var filterMain = new List<FilterCondition>
                {
                    FilterCondition.CreateFilterCondition("WallId",ApplicationFramework.WallId,FilterCompareType.Equal),
                FilterCondition.CreateFilterCondition("Status",0,FilterCompareType.Equal)
              


                };
                    lbl_UserCount.Text = MainHelper.IPersonModel.GetListCountByFilters(filterMain).ToString();

                }
            }
        }

        /// <summary>
        /// Rebuilds the module row during refresh. It parses the modules, caps the links at six,
        /// adds "more" and places the panels just as InitFunModule does. It never touches
        /// pic_danmu, which Refresh sets itself. It adds controls, so it must run on the UI thread,
        /// which is why Refresh calls it through Invoke.
        /// </summary>
        private void InitFunModule_New(CLWall wall)
        {
            // Every panel is cleared, not only the ones the new count uses, so a smaller module
            // list leaves no old links behind.
            panel_Module3.Controls.Clear();
            panel_Module4.Controls.Clear();
            panel_Module2.Controls.Clear();
            panel_Module5.Controls.Clear();
            panel_Module1.Controls.Clear();
            panel_Module6.Controls.Clear();
            panel_Module0.Controls.Clear();

            if (!string.IsNullOrWhiteSpace(wall.FunModules))
            {
                string[] arry = wall.FunModules.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                //模块不能大于6个
                if (!arry.Any()) arry = new string[] { };
               

                List<UcWallModuleLink> modles = new List<UcWallModuleLink>();
                for (int i = 0; i < arry.Length; i++)
                {
                    // Same cap as InitFunModule: only recognised names count, and parsing stops
                    // once six links exist, so later entries are dropped.
                    if (modles != null && modles.Count >= 6) break;
                    UcWallModuleLink link = getFunModuleSettings(arry[i]);
                    if (link != null)
                    {
                        // The live module again gets the address that GetW5Url builds. Every other
                        // module uses getFullSettingUrl.
                        if (link.Link == "live")
                        {
                            link.SetSettingLink(GetW5Url(link.Link));
                        }
                        else
                        {
                            link.SetSettingLink(getFullSettingUrl(link.Link));
                        }
                      
                        modles.Add(link);
                    }
                }

                if (modles != null)
                {
                    int moduleCount = modles.Count;
                    //最后一个固定为更多
                    if (moduleCount >= 6)
                    {
                        // Added only when six links were found, which makes seven, with
                        // myfuncenter as the last.
                        UcWallModuleLink link = getFunModuleSettings("more");
                        link.SetSettingLink(getFullSettingUrl(link.Link));
                        modles.Add(link);
                        moduleCount++;
                    }
                    //填充视图
                    switch (moduleCount)
                    {
                        // Placement matches InitFunModule case for case, so the first load and
                        // every refresh lay out the row the same way.
                        case 1:
                            panel_Module3.Controls.Add(modles[0]);
                            break;
                        case 2:
                            panel_Module2.Controls.Add(modles[0]);
                            panel_Module4.Controls.Add(modles[1]);
                            break;
                        case 3:
                            panel_Module2.Controls.Add(modles[0]);
                            panel_Module3.Controls.Add(modles[1]);
                            panel_Module4.Controls.Add(modles[2]);
                            break;
                        case 4:
                            panel_Module0.Controls.Add(modles[0]);
                            panel_Module2.Controls.Add(modles[1]);
                            panel_Module4.Controls.Add(modles[2]);
                            panel_Module6.Controls.Add(modles[3]);
                            break;
                        case 5:
                            panel_Module1.Controls.Add(modles[0]);
                            panel_Module2.Controls.Add(modles[1]);
                            panel_Module3.Controls.Add(modles[2]);
                            panel_Module4.Controls.Add(modles[3]);
                            panel_Module5.Controls.Add(modles[4]);
                            break;
                        case 6:
                            panel_Module0.Controls.Add(modles[0]);
                            panel_Module1.Controls.Add(modles[1]);
                            panel_Module2.Controls.Add(modles[2]);
                            panel_Module3.Controls.Add(modles[3]);
                            panel_Module4.Controls.Add(modles[4]);
                            panel_Module5.Controls.Add(modles[5]);
                            break;
                        case 7:
                            panel_Module0.Controls.Add(modles[0]);
                            panel_Module1.Controls.Add(modles[1]);
                            panel_Module2.Controls.Add(modles[2]);
                            panel_Module3.Controls.Add(modles[3]);
                            panel_Module4.Controls.Add(modles[4]);
                            panel_Module5.Controls.Add(modles[5]);
                            panel_Module6.Controls.Add(modles[6]);
                            break;
                    }

                }

            }



        }

        /// <summary>
        /// Copies the same screenUrl as lbl_copyScreenUrl_Click but changes only the icon, so the
        /// label text stays as it was.
        /// </summary>
        private void pic_corpScreenUrl_Click(object sender, EventArgs e)
        {
            UiInvoke.Invoke(new Action(() =>
            {
                Clipboard.SetDataObject(screenUrl);
                pic_corpScreenUrl.Image = Properties.Resources.copiedlink;
            }));
        }

        /// <summary>
        /// The signature matches InitFunModule_New so it can be passed to Control.Invoke with the
        /// wall as the argument.
        /// </summary>
        public delegate void Action2<in T>(CLWall wall);
        private void label1_Click(object sender, EventArgs e)
        {
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// InitializeComponent never assigns this container. The null check in Dispose therefore
        /// skips it, and disposal goes straight to base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbl_eventlist;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panelBgImg;
        /// <summary>
        /// Shows the skin preview as its stretched BackgroundImage. InitView and Refresh set it
        /// from background tasks.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableBgImg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lbl_RoomName;
        private System.Windows.Forms.FlowLayoutPanel flowPanel_btns;
        private System.Windows.Forms.PictureBox picToScreen;
        private System.Windows.Forms.PictureBox picToSetting;
        private UserRegion.HorizontalLine horizontalLine1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lbl_UserCountTitle;
        /// <summary>
        /// Clickable. Its handler reloads the whole attendee list after the user confirms, then
        /// recounts.
        /// </summary>
        private System.Windows.Forms.Label lbl_UserCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label lbl_LuckyItemCountTitle;
        private System.Windows.Forms.Label lbl_LuckyItemCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label lbl_WinCountTitle;
        private System.Windows.Forms.Label lbl_WinCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        /// <summary>
        /// Also serves as the busy flag for refresh: it is hidden while a refresh runs and shown
        /// again by Completed.
        /// </summary>
        private System.Windows.Forms.PictureBox pic_Refresh;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        /// <summary>
        /// Each module panel holds at most one link, and InitFunModule_New clears all seven before
        /// a rebuild.
        /// </summary>
        private System.Windows.Forms.Panel panel_Module3;
        private System.Windows.Forms.Panel panel_Module4;
        private System.Windows.Forms.Panel panel_Module2;
        private System.Windows.Forms.Panel panel_Module5;
        private System.Windows.Forms.Panel panel_Module1;
        private System.Windows.Forms.Panel panel_Module6;
        private System.Windows.Forms.Panel panel_Module0;
        private System.Windows.Forms.FlowLayoutPanel panel_bgfoot_right;
        private System.Windows.Forms.PictureBox pic_corpScreenUrl;
        /// <summary>
        /// Starts hidden. It is shown only when the wall's modules include topic, and Refresh hides
        /// it again when they do not.
        /// </summary>
        private System.Windows.Forms.PictureBox pic_danmu;
        /// <summary>
        /// Shows the overlay demo picture over the preview. It is visible only while ShowDanmu is
        /// true.
        /// </summary>
        private System.Windows.Forms.PictureBox pic_danmDemo;
        private System.Windows.Forms.FlowLayoutPanel panel_bgfoot_left;
        private System.Windows.Forms.Label lbl_copyScreenUrl;

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base class
        /// dispose the child controls still in the tree, including the module links in the panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the module row, tableLayoutPanel5 has nine columns of 11.11% each. panel_ModuleN sits
        /// in column N+1, which leaves the first and last columns empty as margins.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_eventlist = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelBgImg = new System.Windows.Forms.Panel();
            this.tableBgImg = new System.Windows.Forms.TableLayoutPanel();
            this.panel_bgfoot_right = new System.Windows.Forms.FlowLayoutPanel();
            this.pic_corpScreenUrl = new System.Windows.Forms.PictureBox();
            this.lbl_copyScreenUrl = new System.Windows.Forms.Label();
            this.pic_danmDemo = new System.Windows.Forms.PictureBox();
            this.panel_bgfoot_left = new System.Windows.Forms.FlowLayoutPanel();
            this.pic_danmu = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_RoomName = new System.Windows.Forms.Label();
            this.flowPanel_btns = new System.Windows.Forms.FlowLayoutPanel();
            this.picToScreen = new System.Windows.Forms.PictureBox();
            this.picToSetting = new System.Windows.Forms.PictureBox();
            this.horizontalLine1 = new UserRegion.HorizontalLine();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_UserCountTitle = new System.Windows.Forms.Label();
            this.lbl_UserCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_LuckyItemCountTitle = new System.Windows.Forms.Label();
            this.lbl_LuckyItemCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_WinCountTitle = new System.Windows.Forms.Label();
            this.lbl_WinCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.pic_Refresh = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Module3 = new System.Windows.Forms.Panel();
            this.panel_Module4 = new System.Windows.Forms.Panel();
            this.panel_Module2 = new System.Windows.Forms.Panel();
            this.panel_Module5 = new System.Windows.Forms.Panel();
            this.panel_Module1 = new System.Windows.Forms.Panel();
            this.panel_Module6 = new System.Windows.Forms.Panel();
            this.panel_Module0 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panelBgImg.SuspendLayout();
            this.tableBgImg.SuspendLayout();
            this.panel_bgfoot_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_corpScreenUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_danmDemo)).BeginInit();
            this.panel_bgfoot_left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_danmu)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowPanel_btns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToScreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToSetting)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Refresh)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.BackColor = System.Drawing.Color.FromArgb(192, 211, 255);
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.BackgroundImage = Properties.Resources.down_bg1;
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_eventlist, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1024, 74);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbl_eventlist
            // 
            this.lbl_eventlist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_eventlist.AutoSize = true;
            this.lbl_eventlist.BackColor = System.Drawing.Color.Transparent;
            this.lbl_eventlist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_eventlist.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_eventlist.ForeColor = System.Drawing.Color.White;
            this.lbl_eventlist.Location = new System.Drawing.Point(203, 24);
            this.lbl_eventlist.Margin = new System.Windows.Forms.Padding(3, 0, 3, 33);
            this.lbl_eventlist.Name = "lbl_eventlist";
            this.lbl_eventlist.Size = new System.Drawing.Size(64, 17);
            this.lbl_eventlist.TabIndex = 1;
            this.lbl_eventlist.Text = "[返回列表]";
            this.lbl_eventlist.Click += new System.EventHandler(this.lbl_eventlist_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Image = Properties.Resources._31_logo;
            this.pictureBox1.Location = new System.Drawing.Point(20, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.36364F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.63636F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 77);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1018, 394);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(192, 211, 255);
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panelBgImg, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(43, 43);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(349, 348);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // panelBgImg
            // 
            this.panelBgImg.BackColor = System.Drawing.Color.FromArgb(172, 189, 229);
            this.panelBgImg.Controls.Add(this.tableBgImg);
            this.panelBgImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBgImg.Location = new System.Drawing.Point(3, 3);
            this.panelBgImg.Name = "panelBgImg";
            this.panelBgImg.Padding = new System.Windows.Forms.Padding(8);
            this.panelBgImg.Size = new System.Drawing.Size(343, 272);
            this.panelBgImg.TabIndex = 0;
            // 
            // tableBgImg
            // 
            this.tableBgImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableBgImg.ColumnCount = 2;
            this.tableBgImg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableBgImg.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableBgImg.Controls.Add(this.panel_bgfoot_right, 1, 1);
            this.tableBgImg.Controls.Add(this.pic_danmDemo, 0, 0);
            this.tableBgImg.Controls.Add(this.panel_bgfoot_left, 0, 1);
            this.tableBgImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableBgImg.Location = new System.Drawing.Point(8, 8);
            this.tableBgImg.Name = "tableBgImg";
            this.tableBgImg.RowCount = 2;
            this.tableBgImg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableBgImg.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableBgImg.Size = new System.Drawing.Size(327, 256);
            this.tableBgImg.TabIndex = 1;
            // 
            // panel_bgfoot_right
            // 
            this.panel_bgfoot_right.BackColor = System.Drawing.Color.Transparent;
            this.panel_bgfoot_right.Controls.Add(this.pic_corpScreenUrl);
            this.panel_bgfoot_right.Controls.Add(this.lbl_copyScreenUrl);
            this.panel_bgfoot_right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bgfoot_right.Location = new System.Drawing.Point(163, 216);
            this.panel_bgfoot_right.Margin = new System.Windows.Forms.Padding(0);
            this.panel_bgfoot_right.Name = "panel_bgfoot_right";
            this.panel_bgfoot_right.Size = new System.Drawing.Size(164, 40);
            this.panel_bgfoot_right.TabIndex = 1;
            // 
            // pic_corpScreenUrl
            // 
            this.pic_corpScreenUrl.BackColor = System.Drawing.Color.Transparent;
            this.pic_corpScreenUrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_corpScreenUrl.Image = Properties.Resources.copylink;
            this.pic_corpScreenUrl.Location = new System.Drawing.Point(0, 10);
            this.pic_corpScreenUrl.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pic_corpScreenUrl.Name = "pic_corpScreenUrl";
            this.pic_corpScreenUrl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pic_corpScreenUrl.Size = new System.Drawing.Size(92, 23);
            this.pic_corpScreenUrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_corpScreenUrl.TabIndex = 0;
            this.pic_corpScreenUrl.TabStop = false;
            this.pic_corpScreenUrl.Click += new System.EventHandler(this.pic_corpScreenUrl_Click);
            // 
            // lbl_copyScreenUrl
            // 
            this.lbl_copyScreenUrl.AutoSize = true;
            this.lbl_copyScreenUrl.BackColor = System.Drawing.Color.Gray;
            this.lbl_copyScreenUrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_copyScreenUrl.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_copyScreenUrl.ForeColor = System.Drawing.Color.White;
            this.lbl_copyScreenUrl.Image = Properties.Resources.copylink;
            this.lbl_copyScreenUrl.Location = new System.Drawing.Point(92, 10);
            this.lbl_copyScreenUrl.Margin = new System.Windows.Forms.Padding(0, 10, 3, 0);
            this.lbl_copyScreenUrl.Name = "lbl_copyScreenUrl";
            this.lbl_copyScreenUrl.Size = new System.Drawing.Size(65, 20);
            this.lbl_copyScreenUrl.TabIndex = 1;
            this.lbl_copyScreenUrl.Text = "复制链接";
            this.lbl_copyScreenUrl.Visible = false;
            this.lbl_copyScreenUrl.Click += new System.EventHandler(this.lbl_copyScreenUrl_Click);
            // 
            // pic_danmDemo
            // 
            this.pic_danmDemo.BackColor = System.Drawing.Color.Transparent;
            this.tableBgImg.SetColumnSpan(this.pic_danmDemo, 2);
            this.pic_danmDemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_danmDemo.Image = Properties.Resources.danmu_demo;
            this.pic_danmDemo.Location = new System.Drawing.Point(3, 3);
            this.pic_danmDemo.Name = "pic_danmDemo";
            this.pic_danmDemo.Size = new System.Drawing.Size(321, 210);
            this.pic_danmDemo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic_danmDemo.TabIndex = 2;
            this.pic_danmDemo.TabStop = false;
            this.pic_danmDemo.Visible = false;
            // 
            // panel_bgfoot_left
            // 
            this.panel_bgfoot_left.Controls.Add(this.pic_danmu);
            this.panel_bgfoot_left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bgfoot_left.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panel_bgfoot_left.Location = new System.Drawing.Point(0, 216);
            this.panel_bgfoot_left.Margin = new System.Windows.Forms.Padding(0);
            this.panel_bgfoot_left.Name = "panel_bgfoot_left";
            this.panel_bgfoot_left.Size = new System.Drawing.Size(163, 40);
            this.panel_bgfoot_left.TabIndex = 3;
            // 
            // pic_danmu
            // 
            this.pic_danmu.BackColor = System.Drawing.Color.Transparent;
            this.pic_danmu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_danmu.Image = Properties.Resources.danmu_close;
            this.pic_danmu.Location = new System.Drawing.Point(68, 10);
            this.pic_danmu.Margin = new System.Windows.Forms.Padding(0, 10, 15, 0);
            this.pic_danmu.Name = "pic_danmu";
            this.pic_danmu.Size = new System.Drawing.Size(80, 23);
            this.pic_danmu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_danmu.TabIndex = 0;
            this.pic_danmu.TabStop = false;
            this.pic_danmu.Visible = false;
            this.pic_danmu.Click += new System.EventHandler(this.pic_danmu_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 8;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.Controls.Add(this.lbl_RoomName, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.flowPanel_btns, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.horizontalLine1, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.panel2, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel3, 4, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel4, 6, 3);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel1, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel2, 3, 3);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel3, 5, 3);
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel4, 7, 3);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(398, 43);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35.39718F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 64.60282F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(617, 348);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // lbl_RoomName
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lbl_RoomName, 7);
            this.lbl_RoomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_RoomName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_RoomName.Location = new System.Drawing.Point(43, 0);
            this.lbl_RoomName.Name = "lbl_RoomName";
            this.lbl_RoomName.Size = new System.Drawing.Size(571, 50);
            this.lbl_RoomName.TabIndex = 0;
            this.lbl_RoomName.Text = "演示活动中心";
            // 
            // flowPanel_btns
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.flowPanel_btns, 7);
            this.flowPanel_btns.Controls.Add(this.picToScreen);
            this.flowPanel_btns.Controls.Add(this.picToSetting);
            this.flowPanel_btns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanel_btns.Location = new System.Drawing.Point(43, 53);
            this.flowPanel_btns.Name = "flowPanel_btns";
            this.flowPanel_btns.Size = new System.Drawing.Size(571, 88);
            this.flowPanel_btns.TabIndex = 1;
            // 
            // picToScreen
            // 
            this.picToScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picToScreen.Image = Properties.Resources.goto_screen_btn;
            this.picToScreen.Location = new System.Drawing.Point(3, 3);
            this.picToScreen.Name = "picToScreen";
            this.picToScreen.Size = new System.Drawing.Size(184, 74);
            this.picToScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picToScreen.TabIndex = 0;
            this.picToScreen.TabStop = false;
            this.picToScreen.Click += new System.EventHandler(this.picToScreen_Click);
            this.picToScreen.MouseLeave += new System.EventHandler(this.picToScreen_MouseLeave);
            this.picToScreen.MouseHover += new System.EventHandler(this.picToScreen_MouseHover);
            // 
            // picToSetting
            // 
            this.picToSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picToSetting.Image = Properties.Resources.goto_setting_btn;
            this.picToSetting.Location = new System.Drawing.Point(220, 3);
            this.picToSetting.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.picToSetting.Name = "picToSetting";
            this.picToSetting.Size = new System.Drawing.Size(184, 74);
            this.picToSetting.TabIndex = 1;
            this.picToSetting.TabStop = false;
            this.picToSetting.Click += new System.EventHandler(this.picToSetting_Click);
            this.picToSetting.MouseLeave += new System.EventHandler(this.picToSetting_MouseLeave);
            this.picToSetting.MouseHover += new System.EventHandler(this.picToSetting_MouseHover);
            // 
            // horizontalLine1
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.horizontalLine1, 7);
            this.horizontalLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horizontalLine1.Location = new System.Drawing.Point(43, 147);
            this.horizontalLine1.Name = "horizontalLine1";
            this.horizontalLine1.Size = new System.Drawing.Size(571, 24);
            this.horizontalLine1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(172, 189, 229);
            this.panel2.Location = new System.Drawing.Point(179, 177);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 55);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(172, 189, 229);
            this.panel3.Location = new System.Drawing.Point(325, 177);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 55);
            this.panel3.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(172, 189, 229);
            this.panel4.Location = new System.Drawing.Point(471, 177);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 55);
            this.panel4.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lbl_UserCountTitle);
            this.flowLayoutPanel1.Controls.Add(this.lbl_UserCount);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(43, 177);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(130, 168);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // lbl_UserCountTitle
            // 
            this.lbl_UserCountTitle.AutoSize = true;
            this.lbl_UserCountTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_UserCountTitle.ForeColor = System.Drawing.Color.FromArgb(97, 105, 122);
            this.lbl_UserCountTitle.Location = new System.Drawing.Point(3, 0);
            this.lbl_UserCountTitle.Name = "lbl_UserCountTitle";
            this.lbl_UserCountTitle.Size = new System.Drawing.Size(65, 20);
            this.lbl_UserCountTitle.TabIndex = 0;
            this.lbl_UserCountTitle.Text = "本地名单";
            // 
            // lbl_UserCount
            // 
            this.lbl_UserCount.AutoSize = true;
            this.lbl_UserCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_UserCount.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_UserCount.Location = new System.Drawing.Point(0, 20);
            this.lbl_UserCount.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbl_UserCount.Name = "lbl_UserCount";
            this.lbl_UserCount.Size = new System.Drawing.Size(113, 82);
            this.lbl_UserCount.TabIndex = 1;
            this.lbl_UserCount.Text = "358888";
            this.lbl_UserCount.Click += new System.EventHandler(this.lbl_UserCount_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.lbl_LuckyItemCountTitle);
            this.flowLayoutPanel2.Controls.Add(this.lbl_LuckyItemCount);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(189, 177);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(130, 168);
            this.flowLayoutPanel2.TabIndex = 7;
            // 
            // lbl_LuckyItemCountTitle
            // 
            this.lbl_LuckyItemCountTitle.AutoSize = true;
            this.lbl_LuckyItemCountTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_LuckyItemCountTitle.ForeColor = System.Drawing.Color.FromArgb(97, 105, 122);
            this.lbl_LuckyItemCountTitle.Location = new System.Drawing.Point(3, 0);
            this.lbl_LuckyItemCountTitle.Name = "lbl_LuckyItemCountTitle";
            this.lbl_LuckyItemCountTitle.Size = new System.Drawing.Size(65, 20);
            this.lbl_LuckyItemCountTitle.TabIndex = 1;
            this.lbl_LuckyItemCountTitle.Text = "奖项数量";
            // 
            // lbl_LuckyItemCount
            // 
            this.lbl_LuckyItemCount.AutoSize = true;
            this.lbl_LuckyItemCount.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_LuckyItemCount.Location = new System.Drawing.Point(0, 20);
            this.lbl_LuckyItemCount.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbl_LuckyItemCount.Name = "lbl_LuckyItemCount";
            this.lbl_LuckyItemCount.Size = new System.Drawing.Size(37, 41);
            this.lbl_LuckyItemCount.TabIndex = 2;
            this.lbl_LuckyItemCount.Text = "0";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.lbl_WinCountTitle);
            this.flowLayoutPanel3.Controls.Add(this.lbl_WinCount);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(335, 177);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(130, 168);
            this.flowLayoutPanel3.TabIndex = 8;
            // 
            // lbl_WinCountTitle
            // 
            this.lbl_WinCountTitle.AutoSize = true;
            this.lbl_WinCountTitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_WinCountTitle.ForeColor = System.Drawing.Color.FromArgb(97, 105, 122);
            this.lbl_WinCountTitle.Location = new System.Drawing.Point(3, 0);
            this.lbl_WinCountTitle.Name = "lbl_WinCountTitle";
            this.lbl_WinCountTitle.Size = new System.Drawing.Size(65, 20);
            this.lbl_WinCountTitle.TabIndex = 1;
            this.lbl_WinCountTitle.Text = "中奖人数";
            // 
            // lbl_WinCount
            // 
            this.lbl_WinCount.AutoSize = true;
            this.lbl_WinCount.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_WinCount.Location = new System.Drawing.Point(0, 20);
            this.lbl_WinCount.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbl_WinCount.Name = "lbl_WinCount";
            this.lbl_WinCount.Size = new System.Drawing.Size(113, 41);
            this.lbl_WinCount.TabIndex = 2;
            this.lbl_WinCount.Text = "35888";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.pic_Refresh);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(481, 177);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(133, 168);
            this.flowLayoutPanel4.TabIndex = 9;
            // 
            // pic_Refresh
            // 
            this.pic_Refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Refresh.Image = Properties.Resources.Refresh_btn;
            this.pic_Refresh.Location = new System.Drawing.Point(3, 3);
            this.pic_Refresh.Name = "pic_Refresh";
            this.pic_Refresh.Size = new System.Drawing.Size(70, 25);
            this.pic_Refresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Refresh.TabIndex = 0;
            this.pic_Refresh.TabStop = false;
            this.pic_Refresh.Click += new System.EventHandler(this.pic_Refresh_Click);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = Properties.Resources.footer_btns_bg;
            this.panel1.Controls.Add(this.tableLayoutPanel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 474);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 130);
            this.panel1.TabIndex = 3;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.ColumnCount = 9;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel5.Controls.Add(this.panel_Module3, 4, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_Module4, 5, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_Module2, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_Module5, 6, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_Module1, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_Module6, 7, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_Module0, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1024, 130);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // panel_Module3
            // 
            this.panel_Module3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module3.Location = new System.Drawing.Point(452, 20);
            this.panel_Module3.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module3.Name = "panel_Module3";
            this.panel_Module3.Size = new System.Drawing.Size(113, 110);
            this.panel_Module3.TabIndex = 0;
            // 
            // panel_Module4
            // 
            this.panel_Module4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module4.Location = new System.Drawing.Point(565, 20);
            this.panel_Module4.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module4.Name = "panel_Module4";
            this.panel_Module4.Size = new System.Drawing.Size(113, 110);
            this.panel_Module4.TabIndex = 1;
            // 
            // panel_Module2
            // 
            this.panel_Module2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module2.Location = new System.Drawing.Point(339, 20);
            this.panel_Module2.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module2.Name = "panel_Module2";
            this.panel_Module2.Size = new System.Drawing.Size(113, 110);
            this.panel_Module2.TabIndex = 2;
            // 
            // panel_Module5
            // 
            this.panel_Module5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module5.Location = new System.Drawing.Point(678, 20);
            this.panel_Module5.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module5.Name = "panel_Module5";
            this.panel_Module5.Size = new System.Drawing.Size(113, 110);
            this.panel_Module5.TabIndex = 3;
            // 
            // panel_Module1
            // 
            this.panel_Module1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module1.Location = new System.Drawing.Point(226, 20);
            this.panel_Module1.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module1.Name = "panel_Module1";
            this.panel_Module1.Size = new System.Drawing.Size(113, 110);
            this.panel_Module1.TabIndex = 4;
            // 
            // panel_Module6
            // 
            this.panel_Module6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module6.Location = new System.Drawing.Point(791, 20);
            this.panel_Module6.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module6.Name = "panel_Module6";
            this.panel_Module6.Size = new System.Drawing.Size(113, 110);
            this.panel_Module6.TabIndex = 5;
            // 
            // panel_Module0
            // 
            this.panel_Module0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Module0.Location = new System.Drawing.Point(113, 20);
            this.panel_Module0.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Module0.Name = "panel_Module0";
            this.panel_Module0.Size = new System.Drawing.Size(113, 110);
            this.panel_Module0.TabIndex = 6;
            // 
            // UCNewAdminHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Name = "UCNewAdminHome";
            this.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panelBgImg.ResumeLayout(false);
            this.tableBgImg.ResumeLayout(false);
            this.panel_bgfoot_right.ResumeLayout(false);
            this.panel_bgfoot_right.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_corpScreenUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_danmDemo)).EndInit();
            this.panel_bgfoot_left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_danmu)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.flowPanel_btns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picToScreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToSetting)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Refresh)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
