/*
 * Validates and saves chest card designs for the current event. Saving runs as one WorkExecuter
 * job with progress reports. The job first moves each side's background and layer images to remote
 * paths, uploading local files. It then regenerates, uploads and locally copies the cover
 * thumbnail, saves the design and refreshes EventCardDesignCenter. Path handling relies on the
 * event's card design base directory and on DefaultConstant.RemoteImageFileHeader. Further helpers
 * look up designs and spots, apply the edited design to chosen spots and print test cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource.EventImages;
using SignIn.ViewInterfaces;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.Constants;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Presenters.Print.CardDesign;

namespace SignIn.Presenters
{
    /// <summary>
    /// 新增或修改胸卡设计抽象完成器
    /// </summary>
    public class AddOrUpdateChestCardDesignPresenter : AbstractAddOrUpdatePresenter<ChestCardDesign>
    {
        /// <summary>
        /// 初始化一个新增或修改胸卡设计抽象完成器的新实例
        /// </summary>
        /// <param name="view"></param>
        public AddOrUpdateChestCardDesignPresenter(IAddOrUpdateChestCardDesignView view)
            :base(view, BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>())
        {
            
        }

        /// <summary>
        /// 具体完成器有效性判断方法。
        /// </summary>
        /// <param name="errMessage">返回错误提示信息。</param>
        /// <returns>true表示当前实体对象有效，false表示无效。</returns>
        protected override bool IsVaild(out string errMessage)
        {
            // The checks run in order and the first failure wins. Example: a design with a title,
            // a front, no back and IsOpenDuplexPrint set fails only the duplex check.
            errMessage = "";
            ChestCardDesign design = ((IAddOrUpdateChestCardDesignView)CurrentView).CurrentEntity;
            if (string.IsNullOrEmpty(design.Title))
            {
                errMessage = SR.GetResource("胸卡名称不能为空！");
                return false;
            }
            // A design with only a back side passes this check.
            if (design.FrontStyle == null && design.SideStyle == null)
            {
                errMessage = SR.GetResource("无效的胸卡！");
                return false;
            }
            if (design.IsOpenDuplexPrint && design.SideStyle == null)
            {
                errMessage = SR.GetResource("胸卡反面没有任何内容！");
                return false;
            }

            return true;
        }

        protected override void InnerSave()
        {
            IAddOrUpdateChestCardDesignView view = (IAddOrUpdateChestCardDesignView)this.CurrentView;
            ChestCardDesign design = view.CurrentEntity;

            // Uploads rewrite image paths on the design in place before AddOrUpdate, so the saved
            // record holds remote paths rather than local files.
            WorkExecuter.Process(() =>
            {
                CLEvent eventJoin = ApplicationFramework.CurrentEvent;
                // Both sides upload into the same event directory.
                string destDir = this.GetEventCardDesignImageBaseDirectory(eventJoin.EventId);

                if (design.FrontStyle != null)
                {
                    //处理正面图片上传
                    this.DoUploadCanvasImage(design.FrontStyle, destDir, 20);
                }

                if (design.SideStyle != null)
                {
                    //处理反面图片上传
                    this.DoUploadCanvasImage(design.SideStyle, destDir, 50);
                }

                //处理封面
                this.UpdateDesignCoverImage(design, destDir);

                this.ShowProgress(60, SR.GetResource("正在保存数据..."));

                //执行保存
                this.CurrentModel.AddOrUpdate(design);

                //刷新打印器
                EventCardDesignCenter.Instance.Refresh(design);

                this.ShowProgress(100);

            }).Completed(() =>
            {
                //保存成功
                view.SaveSuccessed();
            }).Run();
            
        }

        /// <summary>
        /// 获取某活动中胸卡设计图片存储的根目录。
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        private string GetEventCardDesignImageBaseDirectory(long eid)
        {
            return EventImageVisitorFactory.GetEventImageVisitor(eid).CardDesignBasePath;
        }

        /// <summary>
        /// Turns a local path under the event's mirror of the remote image folder back into a
        /// remote path. That folder is the base directory joined with the header, minus the
        /// header's leading slash and with backslashes for slashes. A path under it, compared
        /// without case, becomes the header plus the rest of the path with forward slashes. An
        /// empty path, a null event or a path outside that folder comes back unchanged.
        /// </summary>
        private string RestoreImageRemotePath(string path,CLEvent eventJoin)
        {
            if (!string.IsNullOrEmpty(path) && eventJoin!=null)
            {
                string rootPath = Path.Combine(GetEventCardDesignImageBaseDirectory(eventJoin.EventId), DefaultConstant.RemoteImageFileHeader.TrimStart('/').Replace('/', '\\'));
                if (path.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                {
                    int startIndex = rootPath.Length;
                    string afterPath = path.Substring(startIndex).Replace('\\', '/');

                    return DefaultConstant.RemoteImageFileHeader + afterPath;

                }
            }

            return path;
        }

        /// <summary>
        /// 处理某个面胸卡的上传
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="destDir"></param>
        protected void DoUploadCanvasImage(ChestCardCanvas canvas, string destDir,int startProgress)
        {
            // A null canvas does nothing.
            if (canvas != null)
            {
                CLEvent eventJoin = ApplicationFramework.CurrentEvent;
                //如果背景图片存在，且不是活动目录下的，则上传
                if (!string.IsNullOrEmpty(canvas.LocalBackgroundImagePath))
                {
                    // The path is restored before the upload check, so an image already under the
                    // event's local mirror is treated as remote and not uploaded again.
                    canvas.LocalBackgroundImagePath = this.RestoreImageRemotePath(canvas.LocalBackgroundImagePath, eventJoin);
                }

                if (this.IsNeedUpload(canvas.LocalBackgroundImagePath))
                {
                    this.ShowProgress(10, SR.GetResource("正在上传背景图片..."));
                    // The local path is replaced by the remote path the upload returns.
                    canvas.LocalBackgroundImagePath = EventUploadImageManager.UploadLocalFileToRemote(canvas.LocalBackgroundImagePath, destDir);

                }

                //获取需要处理的自定义图层
                List<ChestCardLayer> imageLayers = canvas.Layers.Where(t => !string.IsNullOrEmpty(t.ImagePath)).ToList();

                //获取所有文件都存在某活动下的图层
                if (imageLayers.Any())
                {
                    // Every layer that has an image is normalised first, so the upload filter
                    // below sees restored paths.
                    foreach (ChestCardLayer layer in imageLayers)
                    {
                        layer.ImagePath = this.RestoreImageRemotePath(layer.ImagePath, eventJoin);
                    }
                    //获取需要上传的图层
                    List<ChestCardLayer> uploadImageLayers = canvas.Layers.Where(t => this.IsNeedUpload(t.ImagePath)).ToList();

                    //处理图层的上传
                    if (uploadImageLayers.Any())
                    {
                        // Progress is startProgress plus the uploaded share of 30. Example: start
                        // 20 with three layers reports 30, 40, 50.
                        for (int i = 0; i < uploadImageLayers.Count; i++)
                        {
                            this.ShowProgress(startProgress + (int)((float)(i + 1) / uploadImageLayers.Count * 30), SR.GetResource("正在上传自定义图片..."));
                            ChestCardLayer layer = uploadImageLayers[i];
                            // Each layer keeps the remote path the upload returned.
                            layer.ImagePath = EventUploadImageManager.UploadLocalFileToRemote(layer.ImagePath, destDir);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新设计的封面图片
        /// </summary>
        /// <param name="design"></param>
        /// <param name="destDir"></param>
        protected void UpdateDesignCoverImage(ChestCardDesign design, string destDir)
        {
            this.ShowProgress(45, SR.GetResource("正在生成缩略图..."));
            // The old cover is removed first, so the cover image read next reflects the current
            // design.
            ChestCardCoverGenerator.DefaultGenerator.RemoveDesignCoverImage(design);

            if (design.GetDesignCoverImage() != null)
            {
                string coverLocalFilePath = design.GetDesignCoverImageFilePath();
                // Nothing is uploaded or copied unless the cover exists as a local file.
                if (!string.IsNullOrEmpty(coverLocalFilePath) && File.Exists(coverLocalFilePath))
                {
                    this.ShowProgress(65, SR.GetResource("正在上传缩略图..."));
                    //上传封面
                    design.CoverPath = EventUploadImageManager.UploadLocalFileToRemote(coverLocalFilePath, destDir);

                    //此处立即复制文件到对应的目录，保证立即生效。
                    // Only the end of the base is trimmed: its leading '/' roots the path on Linux.
                    string destFile = this.GetEventCardDesignImageBaseDirectory(design.EventId).TrimEnd('/', '\\') + "/" + design.CoverPath.Trim('/', '\\').GetPhotoRealPath();
                    // Example: a base of "/data/cards/" and a CoverPath of "/a/b.jpg" give
                    // "/data/cards/" plus "a/b.jpg" after GetPhotoRealPath.
                    destFile = destFile.Replace("\\", "/");
                    string mkdir = Path.GetDirectoryName(destFile);

                    // Either the missing folder is created, or an existing file of the same name
                    // is deleted. File.Copy without overwrite throws when the target already
                    // exists.
                    if (!Directory.Exists(mkdir))
                    {
                        Directory.CreateDirectory(mkdir);
                    }
                    else if (File.Exists(destFile))
                    {
                        File.Delete(destFile);
                    }

                    File.Copy(coverLocalFilePath, destFile);
                }
            }
        }

        /// <summary>
        /// 判断某个路径的图片是否需要上传
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool IsNeedUpload(string path)
        {
            // True only for a non-empty path that meets three conditions. It does not start with
            // the remote header, it is not in the event's web file directory, and it is not under
            // the event's local mirror of the remote image folder. A null or empty path gives
            // false.
            if (!string.IsNullOrEmpty(path))
            {
                //自己服务器的图片（图片存储在自己定义的http路径下）
                if (!path.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase))
                {
                    CLEvent eventJoin = ApplicationFramework.CurrentEvent;
                    if (!eventJoin.IsThisEventWebFileDirectory(path))
                    {
                        string rootPath = Path.Combine(GetEventCardDesignImageBaseDirectory(eventJoin.EventId), DefaultConstant.RemoteImageFileHeader.TrimStart('/').Replace('/', '\\'));
                        if (!path.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 根据标题获取已经存在的胸卡设计。
        /// </summary>
        /// <param name="title">要查询的标题。</param>
        /// <returns>如果不存在，则返回null。</returns>
        public ChestCardDesign GetDesignByTitle(string title)
        {
            // The lookup is limited to the current event.
            return ((IChestCardDesignModel)this.CurrentModel).GetDesignByTitle(ApplicationFramework.CurrentEvent.EventId, title);
        }

        /// <summary>
        /// 获取所有签到点列表
        /// </summary>
        /// <returns></returns>
        public IList<CLSpot> GetEventAllSpots()
        {
            // Returns the spots of the current event only.
            return BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetEventSpots(ApplicationFramework.CurrentEvent.EventId);
        }

        /// <summary>
        /// 应用当前设计到签到点。
        /// </summary>
        /// <param name="spots"></param>
        public void ApplyToSpots(IList<CLSpot> spots)
        {
            // A null or empty list does nothing and shows no message.
            if (spots != null && spots.Any())
            {
                // The design is read from the view before the job, so each spot gets the DesignId
                // it holds at this moment.
                ChestCardDesign design = ((IAddOrUpdateChestCardDesignView)this.CurrentView).CurrentEntity;
                WorkExecuter.Process(() =>
                { 
                    ISpotModel spotModel = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
                    for (int i = 0; i < spots.Count; i++)
                    {
                        CLSpot spot = spots[i];
                        // Example: four spots report 25, 50, 75 and 100.
                        float progress = ((float)(i+1) / spots.Count) * 100;
                        this.ShowProgress((int)progress, string.Format(SR.GetResource("正在应用到模板签到点[{0}]..."), spot.Title));
                        spot.DesignId = design.DesignId;
                        // Each spot is saved on its own, so spots processed before a failure keep
                        // the new design.
                        spotModel.AddOrUpdate(spot);
                    }

                }).Completed(() =>
                {
                    // The spot in use is replaced by its saved copy, so that check-in prints the applied design.
                    var activedSpot = ApplicationFramework.ActivedSpot == null ? null : spots.FirstOrDefault(t => t.SpotId == ApplicationFramework.ActivedSpot.SpotId);
                    if (activedSpot != null)
                    {
                        ApplicationFramework.ChangeActivedSpot(activedSpot);
                    }
                    // The message shows after every spot has been processed.
                    this.CurrentView.ShowMessage(SR.GetResource("应用成功！"), "提示");
                }).Run();
            }
        }

        /// <summary>
        /// 获取所有胸卡设计
        /// </summary>
        /// <returns></returns>
        public IList<ChestCardDesign> GetEventAllDesigns()
        {
            // Returns the designs of the current event only.
            return ((IChestCardDesignModel)this.CurrentModel).GetEventAllDesigns(ApplicationFramework.CurrentEvent.EventId);
        }

        /// <summary>
        /// 测试打印
        /// </summary>
        /// <param name="join"></param>
        public void PrintTest(CLEventUserJoin join, ChestCardDesign design)
        {
            // The printer is built straight from the passed design, so a test print can use
            // unsaved edits; ShowPreview is set before printing so the result can be checked.
            // Mono's print preview cannot print (its print button does nothing): there the test prints at once.
            IDesignPrinter printer = DesignPrinterFactory.GetDesignPrinter(design, null);
            printer.ShowPreview = Type.GetType("Mono.Runtime") == null;
            // The join supplies the attendee data printed on the card.
            printer.PrintToPrinter(join);

        }

    }
}
