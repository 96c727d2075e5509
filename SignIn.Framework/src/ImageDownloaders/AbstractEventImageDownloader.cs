/*
 * Turns attendee join records and chest-card design images into download tasks and queues them on
 * a dispatch engine, whose handler is the abstract Download that subclasses implement for LAN or
 * web transport. Each join yields at most one task holding up to three details: photo, card and
 * sign image. Joins needing none of these are skipped. Enqueueing returns without waiting for any
 * download to finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;

namespace SignIn.Framework.ImageDownloaders
{
    abstract class AbstractEventImageDownloader:IEventImageDownloader
    {
        /// <summary>
        /// Each instance owns one engine, and the factory keeps one instance per transport, so all
        /// callers of a given transport share this queue.
        /// </summary>
        private readonly DispatchEngine<DownloadTask> _engine;

        protected AbstractEventImageDownloader()
        {
            // Registers the subclass's Download override as the handler the engine invokes for
            // each queued task.
            _engine = new DispatchEngine<DownloadTask>(Download, 5, 10);
            
        }


        /// <summary>
        /// Null or empty lists are ignored, and every task queued by one call carries the same
        /// batchNo.
        /// </summary>
        public void DownloadJoinImages(IList<CLEventUserJoin> joins, string batchNo = "")
        {
            if (joins != null && joins.Any())
            {
                foreach (var join in joins)
                {                    
                    var details = new List<DownloadDetail>();
                    if (join.NeedDownloadPhoto())
                    {
                        details.Add(new DownloadDetail
                        {
                            EventId = join.EventId,
                            LocalPath = join.GetPhotoFullPath(),
                            Url = join.EventUserJoinImage.GetRemoteFromPart()
                        });
                    }
                    if (join.NeedDownloadCard())
                    {
                        details.Add(new DownloadDetail
                        {
                            EventId = join.EventId,
                            LocalPath = join.GetCardImageFullPath(),
                            Url = join.CardImagePath.GetRemoteFromPart()
                        });
                    }
                    if (join.NeedDownloadSignImage())
                    {
                        details.Add(new DownloadDetail
                        {
                            EventId = join.EventId,
                            LocalPath = join.GetSignImageFullPath(),
                            Url = join.SignImagePath.GetRemoteFromPart()
                        });
                    }
                    // A join with nothing to fetch creates no task, so the engine never receives
                    // an empty one.
                    if (details.Any())
                    {
                        var task = new DownloadTask
                        {
                            BatchNo = batchNo,
                            Tag = join
                        };
                        task.Details.AddRange(details);
                        _engine.AddNewTask(task);
                    }
                }
            }
        }

       

        /// <summary>
        /// A call passing only the list binds here rather than to the optional-parameter overload,
        /// so each such call gets a fresh GUID as its batch number.
        /// </summary>
        public void DownloadJoinImages(IList<CLEventUserJoin> joins)
        {
            DownloadJoinImages(joins, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// A null design or a blank image path throws ArgumentNullException before anything is
        /// queued.
        /// </summary>
        public void DownloadDesignImages(SignIn.Entity.ChestCardDesign.ChestCardDesign design,string image)
        {
            if (design == null)
            {
                throw new ArgumentNullException("design");
            }
            if (string.IsNullOrWhiteSpace(image))
            {
                throw new ArgumentNullException("image");
            }
            var url = image.GetRemoteFromPart();
            var localPath = ChestCardDesignExt.GetDesignImage(design.EventId, image);
            // Creating the folder now means it exists even before the engine picks up the task.
            var dir = Path.GetDirectoryName(localPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Design tasks leave BatchNo unset (null), unlike tasks queued from joins.
            var task=new DownloadTask
            {
                Tag = design
            };
           task.Details.Add(new DownloadDetail(){EventId = design.EventId,LocalPath=localPath,Url=url});
           _engine.AddNewTask(task);
        }

        protected abstract void Download(DownloadTask task);        
    }
}
