/*
 * Matches image files in a chosen folder to event attendees by comparing each file's base name
 * with one attendee field, then saves the matched photos. DoMatchJoinPhoto runs
 * InnerMatchJoinPhoto in the background, which reads attendees page by page and fills the view
 * entity's success and failure lists. SaveMatchResult then reads the success list. It optionally
 * checks each photo for exactly one face and copies it into the event image folder under a new
 * name. It writes the changed fields back in groups, refreshes those attendees and starts their
 * upload. BindImageFile2Join does the same copy-and-save for a single file and attendee, and
 * announces the change to other pages.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SignIn.Presenters
{
    /// <summary>
    /// 批量添加照片Presenter
    /// </summary>
    public class BatchAddJoinPhotoPresenter : AbstractAddOrUpdatePresenter<BatchMatchJoinPhotoLog>
    {
        /// <summary>
        /// 图片压缩帮助类
        /// </summary>
        protected readonly CompressImageHelper _compressImageHelper = new CompressImageHelper();

        /// <summary>
        /// The base presenter gets the batch-match log model, while attendee reads and writes go
        /// through a separate attendee model fetched here.
        /// </summary>
        public BatchAddJoinPhotoPresenter(IBatchAddJoinPhotoView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IBatchMatchJoinPhotoLogModel>())
        {
            this.EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
        }


        /// <summary>
        /// 参会者接口
        /// </summary>
        protected IEventJoinModel EventJoinInterface { get; private set; }

        #region 重载父类方法

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="errMessage">验证时所有未通过验证的错误信息(以换行符(\r\n)分割)</param>
        /// <returns>True表示数据验证合法；否则表示数据非法</returns>
        protected override bool IsVaild(out string errMessage)
        {
            // No check is made, so saving is never blocked by validation.
            errMessage = "";
            return true;
        }
        #endregion

        /// <summary>
        /// 获取目前已经设置了照片的参会者数量
        /// 为了最快的效率，尽量减少内存之间数据替换，减少处理时间
        /// </summary>
        /// <returns>参会者数量</returns>
        public long GetHasPhotoJoinCount()
        {
            // Counts only attendees of the current event whose image field is not an empty string.
            List<FilterCondition> conditions = new List<FilterCondition>()
                {
                    FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId),
                    FilterCondition.CreateFilterCondition("EventUserJoinImage", "", FilterCompareType.NotEqual, FilterLogicType.And)
                };
            return this.EventJoinInterface.GetListCountByFilters(conditions);
        }

        /// <summary>
		/// 执行照片匹配
		/// </summary>
		public void DoMatchJoinPhoto()
        {
            IBatchAddJoinPhotoView currentView = this.CurrentView as IBatchAddJoinPhotoView;
            // Matching starts only when a source folder and a name field are set; otherwise
            // nothing runs and MatchCompleted is not called.
            if (!string.IsNullOrEmpty(currentView.CurrentEntity.SourcePath) && currentView.CurrentEntity.NameField != null)
            {
                WorkExecuter.Process(this.InnerMatchJoinPhoto)
                   .Completed(() =>
                   {
                       currentView.MatchCompleted();
                   }, true)
                   .Run();
            }
        }

        /// <summary>
        /// 执行匹配图片的方法
        /// 分步执行，防止一次性执行所有的参会者，极大降低内存占用
        /// </summary>
        protected virtual void InnerMatchJoinPhoto()
        {
            IBatchAddJoinPhotoView currentView = this.CurrentView as IBatchAddJoinPhotoView;
            // A path that no longer exists is skipped silently, leaving the previous match lists
            // on the entity untouched.
            if (Directory.Exists(currentView.CurrentEntity.SourcePath) && currentView.CurrentEntity.NameField != null)
            {
                //加载文件夹下面的文件信息
                currentView.CurrentEntity.MatchFailedJoins = new List<CLEventUserJoin>();
                // Both lists are replaced on every run, so a second match discards the results of
                // the first.
                currentView.CurrentEntity.MatchSuccessJoins = new List<CLEventUserJoin>();

                //图片只处理.jpg .jpeg .png格式的，其他忽略
                string[] supportImageTypes = new string[] { FileType.JpgFileExtensionUpper, FileType.JpegFileExtensionUpper, FileType.PngFileExtensionUpper };
                DirectoryInfo pathInfo = new DirectoryInfo(currentView.CurrentEntity.SourcePath);
                // Only top-level files are scanned, and extensions are upper-cased before the
                // compare, so ".Jpg" and ".JPG" both pass.
                var files = pathInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly).Where(t => supportImageTypes.Contains(t.Extension.ToUpper())).ToList();
                if (files.Any())
                {
                    //先读取带照片或者不带照片的参会者总数
                    List<FilterCondition> conditions = new List<FilterCondition>()
                    {
                        FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId)
                    };
                    //当前选择是不覆盖照片的处理方式
                    if (!currentView.CurrentEntity.IsReplaceOldPhoto)
                    {
                        // When old photos must be kept, only attendees with an empty image field
                        // are read, so those who already have a photo never appear in either list.
                        conditions.Add(FilterCondition.CreateFilterCondition("EventUserJoinImage", ""));
                    }
                    long joinTotal = this.EventJoinInterface.GetListCountByFilters(conditions);

                    // Ceiling division gives the page count: if the page size were 100, 250
                    // attendees would give 2 + 1 = 3 pages.
                    long loop = joinTotal / Builtin.DefaultReadLocalDataPageSize + (joinTotal % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);
                    // The counter runs across all pages, so the message numbers attendees from the
                    // first page onward rather than restarting on each page.
                    int progress = 0;
                    for (int i = 0; i < loop; i++)
                    {
                        //读取分页数据
                        PagerDto<CLEventUserJoin> pager = this.EventJoinInterface.GetPagerByFilters(conditions, i + 1, Builtin.DefaultReadLocalDataPageSize);
                        if (pager != null && pager.Data != null && pager.Data.Any())
                        {
                            foreach (CLEventUserJoin join in pager.Data)
                            {
                                bool hasMatchJoinPhoto = false;
                                progress++;

                                CurrentView.ShowProgress(0, string.Format(SR.GetResource("正在匹配第{0}个参会者..."), progress), true);
                                // Attendees whose chosen field is null or empty go straight to the
                                // failure list.
                                object fieldVal = join.GetEventJoinFieldValue(currentView.CurrentEntity.NameField, true);
                                if (fieldVal != null && !string.IsNullOrEmpty(fieldVal.ToString()))
                                {
                                    string name = fieldVal.ToString();
                                    // The match ignores case and extension, so a value "abc"
                                    // matches both "ABC.png" and "abc.jpg"; when several files
                                    // match, the first in the list wins.
                                    FileInfo fileInfo = files.FirstOrDefault(t => name.Equals(Path.GetFileNameWithoutExtension(t.FullName), StringComparison.CurrentCultureIgnoreCase));
                                    if (fileInfo != null)
                                    {
                                        hasMatchJoinPhoto = true;
                                        // Only the in-memory attendee gets the full source path
                                        // here; nothing is stored until SaveMatchResult runs.
                                        join.EventUserJoinImage = fileInfo.FullName;
                                    }
                                }

                                if (hasMatchJoinPhoto)
                                {
                                    currentView.CurrentEntity.MatchSuccessJoins.Add(join);
                                }
                                else
                                {
                                    currentView.CurrentEntity.MatchFailedJoins.Add(join);
                                }
                            }
                            // The bar is reset after each page that held data.
                            CurrentView.ShowProgress(100, "", true);
                        }
                    }
                }
                else
                {
                    throw new SignInBaseException(SR.GetResource("当前文件夹中不存在任何图片文件(仅支持.jpg、.JPEG和.PNG格式文件)"), null);
                }
            }
        }

        /// <summary>
        /// 保存匹配到的图片
        /// </summary>
        public void SaveMatchResult()
        {
            IBatchAddJoinPhotoView currentView = this.CurrentView as IBatchAddJoinPhotoView;
            WorkExecuter.Process(() =>
            {
                // With an empty or unset success list the work does nothing, but
                // SaveMatchResultCompleted still runs.
                if (currentView.CurrentEntity.MatchSuccessJoins != null && currentView.CurrentEntity.MatchSuccessJoins.Any())
                {
                    //批量保存结果
                    int i = 0, j = 0, k = 0;
                    List<CLEventUserJoin> newJoins = new List<CLEventUserJoin>();

                    //是否启用人脸识别
                    bool enableFace = ApplicationFramework.EventFaceAuthorzier.IsEnabledFace();
                    foreach (CLEventUserJoin join in currentView.CurrentEntity.MatchSuccessJoins)
                    {
                        i++;
                        // The face check runs only when face recognition is on for the event and
                        // the source file still exists.
                        if (enableFace && !String.IsNullOrWhiteSpace(join.EventUserJoinImage) && File.Exists(join.EventUserJoinImage))
                        {
                            try
                            {
                                currentView.ShowProgress(0, string.Format(SR.GetResource("正在校验第{0}条参会者头像..."), i), true);
                                ////为了避免已关联了人员id,先删除关联关系
                                if (!String.IsNullOrWhiteSpace(join.PersonId))
                                {
                                    // Any person linked to this attendee in the face service is
                                    // removed before the new photo is checked, and the local link
                                    // is cleared.
                                    FaceApiProxy.DelPerson(join.EventId.ToString(), join.PersonId);
                                    join.PersonId = "";
                                }

                                //文件是否上传优图
                                // A clone is passed to detection. Both images are disposed once
                                // detection returns, so the source file is released.
                                WarpedResult<List<FaceInfo>> result;
                                using (Image image = Image.FromFile(join.EventUserJoinImage))
                                using (Bitmap faceImage = (Bitmap)image.Clone())
                                {
                                    result = FaceApiProxy.DetectFaceImg(join.EventId.ToString(), faceImage);
                                }
                                string msg = string.Empty;
                                // On a failed check, the attendee is flagged not to be uploaded
                                // for face recognition, and its status and message record the
                                // reason.
                                if (!ValidateFace(result, out msg))
                                {
                                    k++;
                                    join.EnableNotUpLoadYoutu = true;
                                    join.FaceStatus = HYEnum.FaceStatus.未识别到人脸;
                                    join.FaceMessage = msg;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure in the face step is logged and the attendee still goes
                                // on to the copy step with whatever flags were set.
                                Logger.Error(ex);
                            }
                        }
                        //1、先复制文件到当前照片目录
                        ShowProgress(0, string.Format(SR.GetResource("正在拷贝第{0}条参会者头像..."), i), true);
                        if (!string.IsNullOrEmpty(join.EventUserJoinImage) && File.Exists(join.EventUserJoinImage))
                        {
                            try
                            {
                                // The copy gets a new random name that keeps the original
                                // extension, so files with equal names from different folders
                                // cannot overwrite each other.
                                string newFileName = Guid.NewGuid().ToString("N") + Path.GetExtension(join.EventUserJoinImage);
                                join.EventUserJoinImage = ApplicationFramework.CurrentEvent.SaveFileToImageCatalog(join.EventUserJoinImage, newFileName);
                                // The stored attendee is reloaded by uuid and only the photo and
                                // face fields are copied onto it, so the saved record keeps its
                                // other stored data.
                                CLEventUserJoin newJoin = EventJoinInterface.GetEventJoinByUuid(join.uuid, true);
                                // Only the file name is kept on the saved record, although the
                                // catalog call returned a path.
                                newJoin.EventUserJoinImage = Path.GetFileName(join.EventUserJoinImage);
                                newJoin.EnableNotUpLoadYoutu = join.EnableNotUpLoadYoutu;
                                if (join.EnableNotUpLoadYoutu)
                                {
                                    newJoin.FaceStatus = join.FaceStatus;
                                    newJoin.FaceMessage = join.FaceMessage;
                                }
                                // The PersonId cleared above is copied for every join.
                                newJoin.PersonId = join.PersonId;
                                
                                newJoins.Add(newJoin);
                                j++;
                            }
                            catch (Exception e)
                            {
                                // If copying or reloading throws, the attendee is left out of
                                // newJoins and j, so it is neither saved nor uploaded.
                                Logger.Error(e);
                            }
                        }
                    }

                    #region 匹配关系先保存到本地
                    // The local save runs even when newJoins is empty; UpdateJoinImagePath then
                    // returns at once.
                    this.UpdateJoinImagePath(newJoins);
                    #endregion

                    //2、再上传参会者信息
                    if (newJoins.Any())
                    {
                        this.ShowProgress(0, SR.GetResource("正在刷新参会者头像数据..."), true);
                        // Only the attendees that were copied are refreshed, identified by their
                        // JoinId values.
                        EventJoinInterface.RefreshEventJoinsByIds(ApplicationFramework.CurrentEvent.EventId, newJoins.Select(t => t.JoinId.ToString()).ToList());
                    }

                    currentView.CurrentEntity.SaveSuccessCount = j;
                    currentView.CurrentEntity.SaveNotFaceCount = k;
                    // A presenter is built with no view only to reuse its upload of attendee
                    // images.
                    AddOrUpdateEventJoinPresenter pst = new AddOrUpdateEventJoinPresenter(null);
                    //开始上传匹配成功的照片
                    pst.UploadJoinImages(newJoins);
                }
            })
              .Completed(() =>
              {
                  currentView.SaveMatchResultCompleted();
              }, true)
              .Run();
        }

        /// <summary>
        /// 校验优图
        /// </summary>
        /// <param name="result"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool ValidateFace(WarpedResult<List<FaceInfo>> result, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (!result.IsSuccessed)
            {
                errorMsg = result.ErrorMessage;
                return false;
            }
            else
            {
                // The extra null check in the condition changes nothing: an absent or empty face
                // list counts as no face.
                if (result.Data == null || (result.Data != null && result.Data.Count <= 0))
                {
                    errorMsg = SR.GetResource("头像不存在人脸");
                }
                else if ((result.Data != null && result.Data.Count > 1))
                {
                    // Two or more faces also fail, e.g. a photo with 2 faces gives a message
                    // containing 2 and returns false.
                    errorMsg = string.Format(SR.GetResource("图片包含{0}张人脸"), result.Data.Count);
                }
                else
                {
                    // Only a successful call that finds exactly one face passes.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 更新参会者头像源文件路径地址
        /// </summary>
        /// <param name="newJoins"></param>
        private void UpdateJoinImagePath(List<CLEventUserJoin> newJoins)
        {
            if (newJoins != null && newJoins.Any())
            {
                this.ShowProgress(0, SR.GetResource("正在更新参会者头像信息..."), true);
                CLEvent currentEvent = ApplicationFramework.CurrentEvent;
                // The event's own image field definition is used when it has one; otherwise a bare
                // field with only the name is built so the batch edit can still target it.
                var field = currentEvent.Fields.FirstOrDefault(t => t.FieldName == "EventUserJoinImage");
                if (field == null)
                {
                    field = new CLEventUserJoinField()
                    {
                        FieldName = "EventUserJoinImage"
                    };
                }
                // Attendees are written 200 at a time, e.g. 450 attendees need 2 + 1 = 3 batch
                // edits.
                int groupSize = 200;
                int loops = newJoins.Count / groupSize + (newJoins.Count % groupSize > 0 ? 1 : 0);
                for (int i = 0; i < loops; i++)
                {
                    List<CLEventUserJoin> joins = newJoins.Skip(i * groupSize).Take(groupSize).ToList();
                    //更新文件内地址
                    EventJoinInterface.BatchEditJoinsByFields(currentEvent.EventId, joins, new List<CLEventUserJoinField>() {
                        field,
                        new CLEventUserJoinField() { FieldName = "EnableNotUpLoadYoutu" },
                        new CLEventUserJoinField() { FieldName = "FaceStatus" },
                        new CLEventUserJoinField() { FieldName = "FaceMessage" },
                    }, false);

                    var finishCount = Math.Min((i + 1) * groupSize, newJoins.Count);
                    // The percentage uses the count done so far: after the first batch of 450 it
                    // shows 200 / 450, which is 44%, and after the last it shows 100%.
                    this.ShowProgress((int)(finishCount / (float)newJoins.Count * 100), SR.GetResource("更新成功") + finishCount + "条参会者头像数据...", true);
                }
            }
        }

        /// <summary>
        /// The file and attendee are checked before anything is copied, so a null argument or a
        /// missing file stops the call before the image folder or store changes.
        /// </summary>
        public CLEventUserJoin BindImageFile2Join(FileInfo file, CLEventUserJoin join)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            if (join == null)
            {
                throw new ArgumentNullException("join");
            }
            if (!File.Exists(file.FullName))
            {
                throw new FileNotFoundException();
            }
            //1、修改join.EventUserJoinImage为新文件名；并修改NeedUpload属性=true
            //2、生成缓存图片
            string joinImagePath = Guid.NewGuid().ToString("N") + file.Extension;
            // The return value is ignored; the attendee keeps just the generated file name.
            ApplicationFramework.CurrentEvent.SaveFileToImageCatalog(file.FullName, joinImagePath);
            //读取join，防止有编辑界面上没有的字段数据被丢掉
            CLEventUserJoin updateEntity = this.EventJoinInterface.GetEventJoinByUuid(join.uuid, true);
            // Edits and the save happen inside a lock scoped to this attendee's uuid.
            using (SingleJoinLockScope scope = new SingleJoinLockScope(join.uuid, SR.GetResource("上传绑定头像本地路径")))
            {
                updateEntity.EventUserJoinImage = joinImagePath;
                //不用等优图校验完，再更新面部状态，存在校验头像大小，不符合优图校验要求，产生异步失败情况
                updateEntity.FaceStatus = HYEnum.FaceStatus.未校验;
                updateEntity.FaceMessage = "";
                updateEntity.NeedUpload = true;
                //更改内存变量，防止找不到实例
                IEventJoinModel joinModel = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : this.EventJoinInterface;
                joinModel.AddOrUpdate(updateEntity);
            }
            //消息派发，用于解决多页面数据同步刷新
            AddOrUpdateSuccessedEventArgs args = new AddOrUpdateSuccessedEventArgs(updateEntity);
            // Both notifications carry the same saved attendee, so listeners for either event see
            // the new image and face status.
            ApplicationFramework.Notify("SingleEventJoinChanged", args);
            ApplicationFramework.Notify("EventJoinImageChanged", args);
            return updateEntity;
        }
    }
}
