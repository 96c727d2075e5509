/*
 * Holds the state of one batch run that matches photo files from SourcePath to event attendees and
 * uploads them. The constructor gives each batch a GUID number and empty collections, which
 * callers fill with scanned, format-failed, matched, face-detect-failed, bind-failed and cancelled
 * files. GetNeedUploadFiles derives the upload set from the matched and face-failed sets, and
 * CompletedTaskCount measures progress over UploadTasks. The file collections are ignored by the
 * JSON, SQLite and MongoDB mappings, so only the scalar members and the name field's JSON text are
 * stored.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace SignIn.Entity
{
    public class BatchMatchJoinPhotoLog:EntityObjectBase
    {
        public BatchMatchJoinPhotoLog()
        {
            // Each log gets a fresh lower-case GUID batch number. The collections start empty
            // rather than null, and their setters are private, so these instances stay in place
            // for the object's whole life.
            this.BatchNo = Guid.NewGuid().ToString();
            // FileInfo does not override Equals, so dictionaries keyed by FileInfo compare keys by
            // reference. Two FileInfo objects for the same path count as different keys.
            this.CancelledUploadFiles = new Dictionary<FileInfo, CLEventUserJoin>();
            this.UploadTasks = new List<UploadTask>();
            this.MatchSuccessedFiles = new Dictionary<FileInfo, CLEventUserJoin>();
            this.FaceDetectFailedFiles = new Dictionary<FileInfo, string>();
            this.VerifyFailedFiles = new Dictionary<FileInfo, string>();
            this.BindFailedFiles = new List<JoinPhotoFileBinding>();
            this.AllFiles = new List<FileInfo>();
        }

        public string SourcePath
        {
            get;
            set;
        }

        /// <summary>
        /// NameField and SqliteNameField are two views of one value: the object here, and its JSON
        /// text, which SQLite stores because this property is ignored.
        /// </summary>
        [SQLite.Ignore]
        public CLEventUserJoinField NameField
        {
            get
            {
                if(_nameField==null&&!string.IsNullOrEmpty(_sqliteNameField))
                {
                    try
                    {
                        // The text is parsed on first read. Invalid JSON is swallowed and null is
                        // returned, so parsing is tried again on the next read.
                        _nameField = Newtonsoft.Json.JsonConvert.DeserializeObject<CLEventUserJoinField>(_sqliteNameField);
                    }
                    catch(Exception ex)
                    {
                    }
                }
                return _nameField;
            }
            set
            {
                // The setter re-serializes at once to keep both fields in step. Assigning null
                // stores the JSON text "null", which reads back as null.
                _nameField = value;
                try
                {
                    _sqliteNameField = Newtonsoft.Json.JsonConvert.SerializeObject(_nameField);
                }
                catch (Exception ex)
                {
                }
            }
        }

        private CLEventUserJoinField _nameField;

        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [Obsolete("Sqlite存储用，请用NameField属性")]
        public string SqliteNameField
        {
            get
            {
                // If the text is empty but an object is held, for example because serializing in
                // the NameField setter failed, the text is rebuilt from the object.
                if(string.IsNullOrEmpty(_sqliteNameField)&&_nameField!=null)
                {
                    _sqliteNameField = Newtonsoft.Json.JsonConvert.SerializeObject(_nameField);
                }
                return _sqliteNameField;
            }
            set
            {
                // Assigning the text drops the cached object, so the next NameField read parses
                // the new text instead of returning the old object.
                _sqliteNameField = value;
                _nameField = null;
            }
        }

        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        private string _sqliteNameField;

        public bool IsReplaceOldPhoto
        {
            get;
            set;
        }

        /// <summary>
        /// 匹配成功参会人（匹配到参会人且文件有效的照片）
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [Obsolete("v6.4.4版本以后停用此属性")]
        public IList<CLEventUserJoin> MatchSuccessJoins { get;set; }
        /// <summary>
        /// 匹配成功参会人员数量（匹配到参会人且文件有效的照片）
        /// </summary>
        public int MatchSuccessJoinCount
        {
            // Returns 0 while the obsolete list is null; the constructor never assigns it.
            get
            {
                if(MatchSuccessJoins!=null)
                {
                    return MatchSuccessJoins.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// 匹配失败照片关联的参会人列表（没有匹配到参会人或者文件无效的照片）
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [Obsolete("v6.4.4版本以后停用此属性")]
        public IList<CLEventUserJoin> MatchFailedJoins { get; set; }
        /// <summary>
        /// 匹配失败参会人员数量（没有匹配到参会人或者文件无效的照片）
        /// </summary>
        public int MatchFailedJoinCount
        {
            get
            {
                if (MatchFailedJoins != null)
                {
                    return MatchFailedJoins.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// 匹配成功中照片未检测到人脸的参会人列表
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [Obsolete("v6.4.4版本以后停用此属性")]
        public IList<CLEventUserJoin> MatchNotFaceJoins
        {
            get
            {
                if (MatchSuccessJoins != null)
                {
                    // Builds a new filtered list on every read, so each access repeats the scan
                    // and changes made to the result are not kept. An empty list, not null, is
                    // returned when MatchSuccessJoins is null.
                    return MatchSuccessJoins.Where(t => t.EnableNotUpLoadYoutu).ToList();
                }
                return new List<CLEventUserJoin>();
            }
        }

        /// <summary>
        /// 匹配成功中照片无法检测到脸的参会人数量
        /// </summary>
        public int MatchNotFaceJoinsCount
        {
            get
            {
                if (MatchNotFaceJoins != null)
                {
                    return MatchNotFaceJoins.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// 成功上传的照片数量
        /// </summary>
        public int SaveSuccessCount
        {
            get;set;
        }

        /// <summary>
        /// 保存上传失败的文件数量【人脸检测失败】
        /// </summary>
        public int SaveNotFaceCount
        {
            get; set;
        }

        /// <summary>
        /// 扫描到的所有文件列表
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public List<FileInfo> AllFiles
        {
            get; private set;
        }

        /// <summary>
        /// 验证文件格式失败照片
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public Dictionary<FileInfo,string> VerifyFailedFiles
        {
            get;private set;
        }

        /// <summary>
        /// 匹配成功的文件列表
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public Dictionary<FileInfo, CLEventUserJoin> MatchSuccessedFiles
        {
            get;private set;
        }

        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public List<JoinPhotoFileBinding> BindFailedFiles
        {
            get;private set;
        }

        /// <summary>
        /// 终端自动匹配未检测到人脸的照片
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public Dictionary<FileInfo, string> FaceDetectFailedFiles
        {
            get;private set;
        }

        /// <summary>
        /// 是否强制上传允许人脸下载的照片【示例：上传成功有人员Id，但是未检测到人脸成功或者异常】
        /// </summary>
        public bool IsSaveFaceDetectFailedFiles
        {
            get;set;
        }

        /// <summary>
        /// 已取消上传任务的照片
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public Dictionary<FileInfo,CLEventUserJoin> CancelledUploadFiles
        {
            get;private set;
        }
        /// <summary>
        /// 任务列表
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public List<UploadTask> UploadTasks
        {
            get; private set;
        }

        /// <summary>
        /// 返回当前需要上传的照片列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<FileInfo, CLEventUserJoin> GetNeedUploadFiles()
        {
            // Works on a copy, so removals leave MatchSuccessedFiles intact. Unless
            // IsSaveFaceDetectFailedFiles is set, matched files that also failed face detection
            // are dropped. For example, with 5 matched files of which 2 are face-failed, 3 are
            // returned, or all 5 with the flag set. Files found only in FaceDetectFailedFiles are
            // never added.
            var allUpLoadFiles = this.MatchSuccessedFiles != null ? this.MatchSuccessedFiles.ToDictionary(t => t.Key, t => t.Value) : new Dictionary<FileInfo, CLEventUserJoin>();
            if (!this.IsSaveFaceDetectFailedFiles && this.FaceDetectFailedFiles != null)
            {
                foreach (var item in this.FaceDetectFailedFiles)
                {
                    // Keys match by FileInfo reference, so a face-failed entry removes a matched
                    // file only when both dictionaries hold the same FileInfo instance.
                    if (allUpLoadFiles.ContainsKey(item.Key))
                    {
                        allUpLoadFiles.Remove(item.Key);
                    }
                }
            }
            return allUpLoadFiles;
        }
        /// <summary>
        /// 已经执行完的任务
        /// </summary>
        public int CompletedTaskCount
        {
            // Pending or running tasks are not counted. For example, 10 tasks with 4 callbacks
            // succeeded, 1 failed upload and 1 cancellation give 6.
            get
            {
                // Counts tasks whose callback has failed or succeeded, whose upload failed (no callback
                // follows), or that were cancelled; Distinct removes repeated references to the same task.
                return this.UploadTasks.ToList().Distinct().Count(x => x.CallbackStatus == TaskStatus.Failed || x.CallbackStatus == TaskStatus.Successed || x.Status == TaskStatus.Failed || x.Status == TaskStatus.Cancelled);
            }
        }

        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }
    }
}
