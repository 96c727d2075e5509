/*
 * Turns a batch join-photo import log into per-file failure reports, keyed by the source FileInfo
 * with the reason text as value. Both methods map an upload task back to its file through the join
 * record stored in the task's Tag, finding the matched file whose join has the same uuid. When one
 * file collects several reasons they are appended with no separator. Keys compare by FileInfo
 * instance, so only the same object merges.
 */
using SignIn.Entity;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Framework.Resource;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SignIn.Framework.Extensions
{
    public static class ImportJoinPhotoExt
    {
        /// <summary>
        /// Reports files whose upload completed but whose face check found no face or more than
        /// one. The result is empty when the log, its tasks or its matched files are missing or
        /// empty. Tasks whose Tag is not a join, or whose join matches no file, are skipped.
        /// </summary>
        public static Dictionary<FileInfo, string> GetFaceFailedFiles(this BatchMatchJoinPhotoLog log)
        {
            var result = new Dictionary<FileInfo, string>();
            if (log != null && log.UploadTasks != null && log.UploadTasks.Any() && log.MatchSuccessedFiles != null && log.MatchSuccessedFiles.Any())
            {
                foreach (var task in log.UploadTasks.Where(t => t.Status == TaskStatus.Completed && t is FaceUploadTask && ((FaceUploadTask)t).FaceStatus == FaceStatus.NullOrMultipleFace).Cast<FaceUploadTask>())
                {
                    var join = task.Tag as CLEventUserJoin;
                    if (join != null)
                    {
                        var file = log.MatchSuccessedFiles.FirstOrDefault(t => t.Value != null && t.Value.uuid == join.uuid).Key;
                        if (file != null)
                        {
                            if (result.ContainsKey(file))
                            {
                                result[file] += task.FaceDetectFailMessage;
                            }
                            else
                            {
                                result[file] = task.FaceDetectFailMessage;
                            }
                        }
                    }
                } 
            }
            return result;
        }
        /// <summary>
        /// Builds the full failure list starting from a copy of the verify failures. It then adds
        /// binding failures (the exception message, or a generic text), failed or cancelled uploads
        /// and callback failures, and finally files cancelled before upload.
        /// </summary>
        public static Dictionary<FileInfo, string> GetImportFailedFiles(this BatchMatchJoinPhotoLog log)
        {
            if (log == null)
            {
                return new Dictionary<FileInfo, string>();
            }

            var result = log.VerifyFailedFiles.ToDictionary(t => t.Key, t => t.Value);

            if (log.BindFailedFiles.Any())
            {
                foreach (var file in log.BindFailedFiles)
                {
                    RecordFailedMessage(result, file.File,file.FailedException!=null?file.FailedException.Message:SR.GetResource("绑定失败"));
                }
            }

            if (log.UploadTasks.Any(t=>t.Status==TaskStatus.Canceled || t.Status==TaskStatus.Failed || t.CallbackStatus==TaskStatus.Failed)
                && log.MatchSuccessedFiles.Any())
            {
                foreach (var task in log.UploadTasks.Where(t => t.Status == TaskStatus.Canceled || t.Status == TaskStatus.Failed || t.CallbackStatus == TaskStatus.Failed))
                {
                    var join = task.Tag as CLEventUserJoin;
                    if (join != null)
                    {
                        var file = log.MatchSuccessedFiles.FirstOrDefault(t => t.Value != null && t.Value.uuid == join.uuid).Key;
                        if (file != null)
                        {
                            // Reason precedence: a cancelled task reports a cancel text and a
                            // failed upload reports its own message. Any other task reached here
                            // was admitted by the filter for a callback failure, so it reports the
                            // callback failure message.
                            string failedMessage = task.Status == TaskStatus.Canceled ? SR.GetResource("取消上传") :
                                                   task.Status == TaskStatus.Failed ? task.FailedMessage :
                                                   task.CallbackFailedMessage;
                            RecordFailedMessage(result,file,failedMessage);
                        }
                    }
                }
            }

            if (log.CancelledUploadFiles.Any())
            {
                foreach(var kvp in log.CancelledUploadFiles)
                {
                    string failedR = SR.GetResource("取消上传");
                    RecordFailedMessage(result,kvp.Key,failedR);
                }
            }

            return result;
        }

        private static void RecordFailedMessage(Dictionary<FileInfo,string> dic,FileInfo file,string failedMessage)
        {
            if (dic.ContainsKey(file))
            {
                dic[file] += failedMessage;
            }
            else
            {
                dic[file] = failedMessage;
            }
        }
    }
}
