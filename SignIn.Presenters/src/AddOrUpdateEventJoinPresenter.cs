/*
 * Handles adding and editing one event join record (CLEventUserJoin): it loads or creates the
 * entity, validates it, saves it, and queues its local images for upload. A save runs on
 * WorkExecuter inside a per-uuid lock scope, and PreProcess and PostProcess are called around the
 * model save. The handlers set in the constructor first record which images are still local, then
 * queue uploads for them after the save. Each upload's success callback takes the lock for that
 * uuid and reloads the stored record. It places the image file under the attachment store, writes
 * the new URL, saves again, copies the result onto the tagged object and raises change
 * notifications. The two upload flags and the cached image visitor are shared state between these
 * steps.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Monitors;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using SignIn.Framework.ServiceVisitors;
using SignIn.Skin;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.Presenters.FaceIdentify;

namespace SignIn.Presenters
{
    public class AddOrUpdateEventJoinPresenter : AbstractAddOrUpdatePresenter<CLEventUserJoin>
    {
        /// <summary>
        /// Cached visitor for the current event's image store, filled on first use by ImageVisitor.
        /// </summary>
        private IEventImageVisitor _eventImageVisitor;

        protected IEventImageVisitor ImageVisitor
        {
            get
            {
                // Built only once a current event exists; until then the property returns null and
                // the next access tries again. Once built it stays tied to the event id that was
                // current at that moment.
                if (_eventImageVisitor == null && ApplicationFramework.CurrentEvent != null)
                {
                    _eventImageVisitor = EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId);
                }

                return _eventImageVisitor;
            }
        }

        public AddOrUpdateEventJoinPresenter(IAddOrUpdateView<CLEventUserJoin> view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IEventJoinModel>())
        {
            SpotInterface = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            // Recomputes the two upload flags through the view's UiInvoke, so PostHandler reads
            // values from the entity as it was just before saving.
            PreHandler = () => view.UiInvoke.Invoke(new Action(() =>
            {
                CheckIsNeedUploadImage();
            }));

            // Queues uploads only when CheckIsNeedUploadImage found a local photo or card image; a
            // record whose images are all remote or empty queues nothing.
            PostHandler = () => view.UiInvoke.Invoke(new Action(() =>
            {
                if (_needUploadJoinImage || _needUpladCardImage)
                {
                    UploadCurrentJoinImage();
                }
            }));
        }

        public CLEventUserJoin GetEventJoinByUuid(string uuid)
        {
            return ((IEventJoinModel)CurrentModel).GetEventJoinByUuid(uuid, true);
        }

        protected override void InnerSave()
        {
            var current = CurrentView.CurrentEntity;
            // The save runs as a WorkExecuter action, and the view's SaveSuccessed is called only
            // from the Completed callback.
            WorkExecuter.Process(new Action(() =>
            {
                // Holds the try-lock scope for this uuid across PreProcess, the model save and
                // PostProcess, so the upload callbacks' lock scopes on the same uuid are kept
                // apart from it.
                using (var join = new SingleJoinTryLockScope(current.uuid, SR.GetResource("编辑参会者")))
                {
                    PreProcess();
                    CurrentView.ShowProgress(40, SR.GetResource("正在执行保存操作..."), true);
                    // When IsAuto is set a fresh EventJoinModel is used instead of CurrentModel;
                    // every save path in this class chooses the model this way.
                    var model = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (IEventJoinModel)CurrentModel;
                    // Flags the record for sync on every save, whether or not any field changed.
                    current.NeedUpload = true;
                    // Only records with a JoinId of zero or less get FromSite set here; records
                    // with a positive id keep the FromSite they already have.
                    if (current.JoinId <= 0)
                    {
                        current.FromSite = HYEnum.JoinFromSite.普通提交;
                    }
                    model.AddOrUpdate(current);
                    PostProcess();
                }
            })).Completed(new Action(() =>
            {
                CurrentView.SaveSuccessed();
            }), true).Run();
        }

        protected ISpotModel SpotInterface { get; private set; }

        /// <summary>
        /// Checks run in this order and stop at the first failure, which returns false with
        /// errMessage set: channel, ticket type, sign-in code, then unique fields.
        /// </summary>
        protected override bool IsVaild(out string errMessage)
        {
            var entity = CurrentView.CurrentEntity;
            errMessage = "";
            if (entity.JoinCateId <= 0)
            {
                errMessage = SR.GetResource("请选择一个通道！");
                return false;
            }
            if (entity.TicketId <= 0)
            {
                errMessage = SR.GetResource("请选择一个票种！");
                return false;
            }
            // An empty code fails only when LocalId is above 1; a non-empty code is checked for
            // length instead.
            if (string.IsNullOrEmpty(entity.SignInCode))
            {
                if (entity.LocalId > 1)            //全表第一个用户是系统管理员，管理员是不需要填写签到码的
                {
                    errMessage = SR.GetResource("签到码不能为空！");
                    return false;
                }
            }
            else if (entity.SignInCode.Length < DefaultValueConstants.DefaultSignInCodeMinLength
                || entity.SignInCode.Length > DefaultValueConstants.DefaultSignInCodeMaxLength)
            {
                // Both bounds are inclusive. With a minimum of 4 and a maximum of 8, a 3-character
                // code fails here and codes of 4 to 8 characters pass.
                errMessage = string.Format(SR.GetResource("签到码的长度必须在{0}到{1}之间！"), DefaultValueConstants.DefaultSignInCodeMinLength,
                    DefaultValueConstants.DefaultSignInCodeMaxLength);
                return false;
            }
            // The uniqueness check runs last because it makes one model query for each filled
            // unique field.
            if (CheckUniqueFieldHasRepeat(entity, out errMessage))
            {
                return false;
            }

            // The pinyin is written onto the entity only after every check has passed, so an
            // invalid entity is left unchanged.
            entity.SetRealNamePinYin();

            return true;
        }


        /// <summary>
        /// Returns true and sets errMessage for the first unique field whose value already belongs
        /// to another record in the current event. It returns false when the category is not found
        /// or no unique field has a value.
        /// </summary>
        protected bool CheckUniqueFieldHasRepeat(CLEventUserJoin join, out string errMessage)
        {
            errMessage = "";
            var cate = ApplicationFramework.CurrentEvent.JoinCates.FirstOrDefault(t => t.CateId == join.JoinCateId);
            if (cate != null)
            {
                var fields = cate.JoinFields.Where(t => t.IsUnique).ToList();
                var datas = new Dictionary<CLEventUserJoinField, object>();
                foreach (var field in fields)
                {
                    // A value that is null or only whitespace is skipped, so blank unique fields
                    // never count as duplicates.
                    var data = join.GetEventJoinFieldValue(field, true);
                    if (data != null && !string.IsNullOrWhiteSpace(data.ToString()))
                    {
                        datas.Add(field, data);
                    }
                }
                if (datas.Any())
                {
                    foreach (var data in datas)
                    {
                        // Filter: EventId equals the current event, AND the field's column equals
                        // the entered value.
                        var filter = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId,
                            FilterCompareType.Equal, FilterLogicType.AND);

                        filter.SubFilterConditions = new List<FilterCondition>();
                        filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition(data.Key.FieldName, data.Value,
                            FilterCompareType.Equal, FilterLogicType.AND));

                        // Only the first page of up to 10 matches is examined. The record being
                        // edited is excluded by uuid. If a query returns only record "a" while
                        // editing "a", there is no conflict; if it returns "a" and "b", there is.
                        var pager = CurrentModel.GetPagerByFilter(filter, 1, 10);
                        if (pager.Data.Any(t => t.uuid != join.uuid))
                        {
                            errMessage = string.Format("字段[{0}]数据不允许重复", data.Key.DisplayName);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        protected override void DoInitView(params string[] args)
        {
            // args[0] is treated as a uuid. It is read from the local store first (false), and in
            // online mode it is refreshed by JoinId; if the refresh returns nothing, the local
            // copy is kept. An unknown uuid sets CurrentEntity to null.
            if (args != null && args.Length > 0 && !string.IsNullOrEmpty(args[0]))
            {
                var model = CurrentModel as IEventJoinModel;
                var join = model.GetEventJoinByUuid(args[0], false);
                if (ApplicationFramework.CurrentParameter.IsOnline && join != null)
                {
                    var ids = new List<string>() { join.JoinId.ToString() };
                    var list = model.RefreshEventJoinsByIds(join.EventId, ids);
                    if (list != null && list.Any())
                    {
                        join = list.FirstOrDefault();
                    }
                }
                CurrentView.CurrentEntity = join;
            }
            else
            {
                // Without a uuid, a new entity is created and bound to the current event.
                var entity = CurrentModel.Create();
                entity.EventId = ApplicationFramework.CurrentEvent.EventId;
                CurrentView.CurrentEntity = entity;
            }
        }

        #region 照片设置

        /// <summary>
        /// Written by CheckIsNeedUploadImage (before save) and read by PostHandler (after save).
        /// </summary>
        private bool _needUploadJoinImage;
        private bool _needUpladCardImage;

        private void CheckIsNeedUploadImage()
        {
            _needUploadJoinImage = false;
            _needUpladCardImage = false;
            var join = CurrentView.CurrentEntity;

            // A path counts as local when it is non-empty, does not start with
            // RemoteImageFileHeader and is not a web file. needUpload is true if either the photo
            // or the card image is local.
            var needUpload = (!string.IsNullOrEmpty(join.EventUserJoinImage) && !join.EventUserJoinImage.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase) && !join.EventUserJoinImage.IsWebFile())
                    || (!string.IsNullOrEmpty(join.CardImagePath) && !join.CardImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase) && !join.CardImagePath.IsWebFile());
            if (needUpload)
            {
                // For a record with JoinId of zero or less, each flag only tests that its path is
                // non-empty. For example, a new record with a local photo and a remote card URL
                // sets both flags.
                if (join.JoinId <= 0)
                {
                    _needUploadJoinImage = !string.IsNullOrEmpty(join.EventUserJoinImage);
                    _needUpladCardImage = !string.IsNullOrEmpty(join.CardImagePath);
                    return;
                }

                // A record with a positive id also needs the image to be local and its file to
                // exist at the full path.
                _needUploadJoinImage = (!string.IsNullOrEmpty(join.EventUserJoinImage)
                    && !join.EventUserJoinImage.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                    &&
                    !join.EventUserJoinImage.IsWebFile() && File.Exists(join.GetPhotoFullPath())
                    );
                _needUpladCardImage = (!string.IsNullOrEmpty(join.CardImagePath) && !join.CardImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                    && !join.CardImagePath.IsWebFile() && File.Exists(join.GetCardImageFullPath()));
            }
        }

        /// <summary>
        /// The change notification is raised right after the upload tasks are added, not from their
        /// success callbacks.
        /// </summary>
        protected void UploadCurrentJoinImage()
        {
            var join = CurrentView.CurrentEntity;
            UploadJoinImages(new[] { join });
            var arg = new AddOrUpdateSuccessedEventArgs(join);
            ApplicationFramework.Notify("EventJoinImageChanged", arg);
        }

        /// <summary>
        /// 头像上传成功回调（保存新路径）
        /// </summary>
        public void UpdateJoinImagePath(string sourcePath, string imgUrl, object tag)
        {
            UploadJoinPhotoSuccessedSaveNewPath(sourcePath, imgUrl, tag);
        }

        /// <summary>
        /// 证件照上传成功回调（保存新路径）
        /// </summary>
        public void UpdateCardImagePath(string sourcePath, string imgUrl, object tag)
        {
            UploadJoinCardSuccessedSaveNewPath(sourcePath, imgUrl, tag);
        }

        /// <summary>
        /// Success callback for photo uploads; tag is the join object that UploadJoinImages passed
        /// in. Nothing happens when imgUrl is empty or tag is not a CLEventUserJoin.
        /// </summary>
        protected void UploadJoinPhotoSuccessedSaveNewPath(string sourcePath, string imgUrl, object tag)
        {
            var oldJoin = tag as CLEventUserJoin;
            if (!string.IsNullOrEmpty(imgUrl) && oldJoin != null)
            {
                var join = oldJoin;
                using (var joinLock = new SingleJoinLockScope(oldJoin.uuid, SR.GetResource("上传头像完成修改新路径")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (CurrentModel as IEventJoinModel);
                    // Reloads the stored record under the lock, so the save starts from the stored
                    // copy and not from the possibly older tagged object.
                    join = model.GetEventJoinByUuid(oldJoin.uuid, false);
                    var destFile = ImageVisitor.GetFullPath(EventImageType.Attachment, imgUrl);
                    string outputFile = string.Empty;
                    // Writes a compressed JPEG to the attachment path for imgUrl, limited by the
                    // default maximum height. This runs even when the URL is unchanged.
                    new CompressImageHelper().GetCompressImage(destFile, sourcePath, DefaultValueConstants.DefaultDownEventJoinImageMaxHeight, 100, out outputFile, "image/jpeg");
                    if (join.EventUserJoinImage != imgUrl)
                    {
                        // When the URL is new, the source file is then copied over destFile,
                        // replacing what the compression step wrote.
                        File.Copy(sourcePath, destFile, true);
                        // Face registration runs only when the stored record needs it and the
                        // tagged object's EnableNotUpLoadYoutu is false.
                        if (join.NeedUploadPhotoToFaceApi() && !oldJoin.EnableNotUpLoadYoutu)
                        {
                            var faceResult = JoinFaceProcesser.AddJoinFace(join, imgUrl);
                            // Reloaded again after AddJoinFace, so the face result fields are
                            // applied to the latest stored copy before saving.
                            join = model.GetEventJoinByUuid(oldJoin.uuid, false);
                            join.FaceMessage = faceResult.FailedMessage;
                            join.FaceStatus = faceResult.FaceStatus;
                            join.PersonId = faceResult.PersonId;
                        }
                        join.EventUserJoinImage = imgUrl;
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        // Copies the URL, version and sync flag back onto the tagged object, so a
                        // caller holding it sees what was saved.
                        oldJoin.EventUserJoinImage = imgUrl;
                        oldJoin.__v = join.__v;
                        oldJoin.NeedUpload = join.NeedUpload;
                    }
                }

                // Both notifications are raised after the lock is released, even when the URL was
                // already current and nothing was saved.
                var arg = new AddOrUpdateSuccessedEventArgs(join);
                ApplicationFramework.Notify("SingleEventJoinChanged", arg);
                ApplicationFramework.Notify("EventJoinImageChanged", arg);
            }
        }

        /// <summary>
        /// Success callback for card image uploads; it uses the same reload-and-save pattern as the
        /// photo callback but without compression or face registration.
        /// </summary>
        private void UploadJoinCardSuccessedSaveNewPath(string sourcePath, string imgUrl, object tag)
        {
            var oldJoin = tag as CLEventUserJoin;
            if (!string.IsNullOrEmpty(imgUrl) && oldJoin != null)
            {
                var join = oldJoin;
                using (var joinLock = new SingleJoinLockScope(oldJoin.uuid, SR.GetResource("上传名片完成修改新路径")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (CurrentModel as IEventJoinModel);
                    join = model.GetEventJoinByUuid(oldJoin.uuid, false);
                    var destPath = ImageVisitor.GetFullPath(EventImageType.Attachment, imgUrl);
                    // The file is copied only when the destination does not exist yet, creating
                    // its directory first; an existing file is left as it is.
                    if (!File.Exists(destPath))
                    {
                        var destDirectory = Path.GetDirectoryName(destPath);
                        if (!string.IsNullOrEmpty(destDirectory) && !Directory.Exists(destDirectory))
                        {
                            Directory.CreateDirectory(destDirectory);
                        }
                        File.Copy(sourcePath, destPath, true);
                    }
                    if (join.CardImagePath != imgUrl)
                    {
                        join.CardImagePath = imgUrl;
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        oldJoin.CardImagePath = imgUrl;
                        oldJoin.__v = join.__v;
                        oldJoin.NeedUpload = join.NeedUpload;
                    }
                }
                var arg = new AddOrUpdateSuccessedEventArgs(join);
                ApplicationFramework.Notify("SingleEventJoinChanged", arg);
                ApplicationFramework.Notify("EventJoinImageChanged", arg);
            }
        }

        /// <summary>
        /// This check and the three below return false for a null join; otherwise they ask the
        /// image visitor whether that path exists in the attachment store.
        /// </summary>
        private bool JoinImageIsExist(CLEventUserJoin join)
        {
            if (join == null)
            {
                return false;
            }
            return ImageVisitor.Exist(EventImageType.Attachment, join.EventUserJoinImage);
        }

        private bool JoinCardImageIsExist(CLEventUserJoin join)
        {
            if (join == null)
            {
                return false;
            }
            return ImageVisitor.Exist(EventImageType.Attachment, join.CardImagePath);
        }

        private bool JoinSignImageIsExist(CLEventUserJoin join)
        {
            if (join == null)
            {
                return false;
            }
            return ImageVisitor.Exist(EventImageType.Attachment, join.SignImagePath);
        }

        //人脸截取头像
        private bool JoinFaceCutImageIsExist(CLEventUserJoin join)
        {
            if (join == null)
            {
                return false;
            }
            return ImageVisitor.Exist(EventImageType.Attachment, join.FaceCutImagePath);
        }

        /// <summary>
        /// Adds up to four upload tasks per join (photo, card, signature, face cut), each with its
        /// own success callback and the join as tag. Null or empty input does nothing.
        /// </summary>
        public void UploadJoinImages(IList<CLEventUserJoin> joins)
        {
            if (joins != null && joins.Any())
            {
                var imageVisitor = EventImageVisitorFactory.GetEventImageVisitor(joins[0].EventId);
                foreach (var join in joins)
                {
                    #region 参会者头像
                    // A task is added only when the entity reports that the image needs uploading
                    // and its file exists in the attachment store.
                    if (join.NeedUploadJoinImage() && JoinImageIsExist(join))
                    {
                        EventUploadImageManager.Instance.AddNewUploadTask(join.GetPhotoFullPath(), new UploadFileSuccessedHandler(UploadJoinPhotoSuccessedSaveNewPath), null, join);
                    }
                    #endregion

                    #region  参会者名片
                    if (join.NeedUploadJoinCardImage() && JoinCardImageIsExist(join))
                    {
                        EventUploadImageManager.Instance.AddNewUploadTask(join.GetCardImageFullPath(), new UploadFileSuccessedHandler(UploadJoinCardSuccessedSaveNewPath),
                            null, join);
                    }
                    #endregion
                    #region  参会者签名
                    if (join.NeedUploadJoinSignImage() && JoinSignImageIsExist(join))
                    {
                        EventUploadImageManager.Instance.AddNewUploadTask(join.GetSignImageFullPath(), new UploadFileSuccessedHandler(UploadJoinSignImageSuccessedSaveNewPath),
                           null, join);
                    }
                    #endregion
                    #region 参会者人脸截取头像
                    // The face cut image has no entity predicate; the local-path test from
                    // CheckIsNeedUploadImage is done inline instead.
                    if (!string.IsNullOrEmpty(join.FaceCutImagePath)
                        && !join.FaceCutImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                        && !join.FaceCutImagePath.IsWebFile() && JoinFaceCutImageIsExist(join))
                    {
                        EventUploadImageManager.Instance.AddNewUploadTask(join.GetFaceCutImageFullPath(), new UploadFileSuccessedHandler(UploadJoinFaceCutImageSuccessedSaveNewPath), null, join);
                    }
                    #endregion
                }
            }
        }

        #endregion

        /// <summary>
        ///     在线模式和平板模式需要检测当前版本是否可以被保存
        /// </summary>
        /// <returns></returns>
        public bool CheckJoinVersionCanEdit(string uuid)
        {
            // Returns false only when the server version for this JoinId is strictly greater than
            // the local __v. For example, local 3 and server 4 gives false; server 3 or no entry
            // gives true. An unknown uuid or any exception also gives true.
            try
            {
                var model = CurrentModel as IEventJoinModel;
                var join = model.GetEventJoinByUuid(uuid, true);
                if (join != null)
                {
                    var versions = model.GetEventJoinVersions(ApplicationFramework.CurrentEvent.EventId, new long[] { join.JoinId });
                    return versions == null || !versions.ContainsKey(join.JoinId) || !(versions[join.JoinId] > join.__v);
                }
            }
            catch (Exception err)
            {
                Logger.Error(err);
            }

            return true;
        }

        public event EventHandler SetOfflinePaySuccessed;

        public void SetJoinOfflinePayCompleted(long joinId, string remark)
        {
            // SetOfflinePaySuccessed is raised in the same background action, and only after the
            // model call has returned.
            WorkExecuter.Process(new Action(() =>
            {
                (CurrentModel as IEventJoinModel).SetJoinOfflinePayCompleted(joinId, remark);
                if (SetOfflinePaySuccessed != null)
                {
                    SetOfflinePaySuccessed(this, new System.EventArgs());
                }
            })).Run();
        }


        public CLEventUserJoin RefreshJoin(CLEventUserJoin join)
        {
            // Refreshes from the model only for a positive JoinId, and only when online or in auto
            // mode with extranet access; otherwise, or when nothing comes back, the input is
            // returned unchanged, including null.
            if (join != null && join.JoinId > 0)
            {
                if (ApplicationFramework.CurrentParameter.IsOnline ||
                    (ApplicationFramework.CurrentParameter.IsAuto && NetworkStatusMonitor.DefaultMonitor.HasExtranet))
                {
                    var list = ((IEventJoinModel)CurrentModel).RefreshEventJoinsByIds(join.EventId,
                        new List<string>() { join.JoinId.ToString() });
                    if (list != null && list.Any())
                    {
                        return list[0];
                    }
                }
            }
            return join;
        }

        //保存人脸识别截取头像
        public void SaveFaceCutImage(string uuid, string faceCutImage)
        {
            // Only a non-blank path is stored, and only when the record has no face cut image yet,
            // so the first saved path is the one kept.
            if (!string.IsNullOrWhiteSpace(faceCutImage))
            {
                var join = GetEventJoinByUuid(uuid);
                if (join != null && string.IsNullOrEmpty(join.FaceCutImagePath))
                {
                    using (var lockJoin = new SingleJoinTryLockScope(join.uuid, SR.GetResource("上传人脸截取头像")))
                    {
                        // The model is chosen by IsAuto in the same way as in InnerSave, and new
                        // records get the same FromSite.
                        var model = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (IEventJoinModel)CurrentModel;
                        join.NeedUpload = true;
                        join.FaceCutImagePath = faceCutImage;  //保存确认用的照片路径         
                        if (join.JoinId <= 0)
                        {
                            join.FromSite = HYEnum.JoinFromSite.普通提交;
                        }
                        model.AddOrUpdate(join);
                    }
                    // Uploads and notifications run after the lock scope has been released.
                    UploadJoinImages(new[] { join });
                    var arg = new AddOrUpdateSuccessedEventArgs(join);
                    ApplicationFramework.Notify("SingleEventJoinChanged", arg);
                    ApplicationFramework.Notify("EventJoinImageChanged", arg);
                }

            }
        }

        /// <summary>
        /// Success callback for signature uploads: no compression, and only SingleEventJoinChanged
        /// is raised.
        /// </summary>
        protected void UploadJoinSignImageSuccessedSaveNewPath(string sourcePath, string imgUrl, object tag)
        {
            var oldJoin = tag as CLEventUserJoin;
            if (!string.IsNullOrEmpty(imgUrl) && oldJoin != null)
            {
                var join = oldJoin;
                using (var joinLock = new SingleJoinLockScope(oldJoin.uuid, SR.GetResource("上传签名修改为新签名路径")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (CurrentModel as IEventJoinModel);
                    join = model.GetEventJoinByUuid(oldJoin.uuid, false);
                    var destFile = ImageVisitor.GetFullPath(EventImageType.Attachment, imgUrl);
                    if (join.SignImagePath != imgUrl)
                    {
                        // The file is copied and the record saved only when the stored signature
                        // path differs from imgUrl.
                        File.Copy(sourcePath, destFile, true);
                        join.SignImagePath = imgUrl;
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                        oldJoin.SignImagePath = imgUrl;
                        oldJoin.__v = join.__v;
                        oldJoin.NeedUpload = join.NeedUpload;
                    }
                }

                var arg = new AddOrUpdateSuccessedEventArgs(join);
                ApplicationFramework.Notify("SingleEventJoinChanged", arg);
            }
        }

        /// <summary>
        /// Success callback for face cut uploads: it compresses like the photo callback but does no
        /// face registration and does not update the tagged object.
        /// </summary>
        private void UploadJoinFaceCutImageSuccessedSaveNewPath(string sourcePath, string imgUrl, object tag)
        {
            var oldJoin = tag as CLEventUserJoin;
            if (!string.IsNullOrEmpty(imgUrl) && oldJoin != null)
            {
                var join = oldJoin;
                using (var joinLock = new SingleJoinLockScope(oldJoin.uuid, SR.GetResource("上传人脸截取头像完成修改新路径")))
                {
                    var model = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (CurrentModel as IEventJoinModel);
                    join = model.GetEventJoinByUuid(oldJoin.uuid, false);
                    var destFile = ImageVisitor.GetFullPath(EventImageType.Attachment, imgUrl);
                    string outputFile = string.Empty;
                    new CompressImageHelper().GetCompressImage(destFile, sourcePath, DefaultValueConstants.DefaultDownEventJoinImageMaxHeight, 100, out outputFile, "image/jpeg");
                    if (join.FaceCutImagePath != imgUrl)
                    {
                        File.Copy(sourcePath, destFile, true);
                        join.FaceCutImagePath = imgUrl;
                        join.NeedUpload = true;
                        model.AddOrUpdate(join);
                    }
                    // Unlike the other callbacks, the notifications here are raised while the lock
                    // scope is still held.
                    var arg = new AddOrUpdateSuccessedEventArgs(join);
                    ApplicationFramework.Notify("SingleEventJoinChanged", arg);
                    ApplicationFramework.Notify("EventJoinImageChanged", arg);
                }
            }
        }
    }
}
