/*
 * Matches image files to event joins by file name: VerifyAndMatchJoins clears earlier results,
 * runs validation that records messages per file in _errFiles, then matches each file without an
 * error against the join field value and puts unique matches in _matchedJoins. The join list comes
 * from the join model, either all joins of the current event or only those whose field equals a
 * file name, queried in pages of 50. Results can be read only after a completed run, and the
 * getters return copies.
 */
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.Monitors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.ImportJoinPhoto
{
	public class ImageFile2JoinMatcher
	{
		protected readonly List<FileInfo> _imgFiles;

		protected readonly Dictionary<FileInfo, string> _errFiles = new Dictionary<FileInfo, string>();

		protected readonly CLEventUserJoinField _field;

		protected readonly bool _isReplaceOld;

		protected readonly IEventJoinModel _joinModel;

		protected readonly Dictionary<FileInfo, CLEventUserJoin> _matchedJoins = new Dictionary<FileInfo, CLEventUserJoin>();

		/// <summary>
		/// Set only when a run completes, so the getters throw if matching was never run or threw
		/// midway.
		/// </summary>
		protected bool _matched;

		/// <summary>
		/// 1048576 bytes, which is 1 MiB, the limit that ValidFileSize checks.
		/// </summary>
		protected readonly long ImageMaxSize = 1048576L;

		public ImageFile2JoinMatcher(IEnumerable<FileInfo> imgFiles, CLEventUserJoinField field, bool isReplaceOld)
		{
			if (imgFiles == null)
			{
				throw new ArgumentNullException("imgFiles");
			}
			if (field == null)
			{
				throw new ArgumentNullException("field");
			}
			this._imgFiles = imgFiles.ToList<FileInfo>();
			this._field = field;
			this._isReplaceOld = isReplaceOld;
			this._joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
		}

		public virtual void VerifyAndMatchJoins()
		{
			this._errFiles.Clear();
			this._matchedJoins.Clear();
			this._matched = false;
			this.ValidFiles();
			this.MatchJoins();
			this._matched = true;
		}

		protected virtual void ValidFiles()
		{
			this.ValidFileNameRepeat();
		}

		protected void ValidFileNameRepeat()
		{
			// Names are compared without extension and uppercased, so photo.jpg and PHOTO.png both
			// get an error and neither is matched.
			IEnumerable<IGrouping<string, FileInfo>> duplicateNameGroups = from t in this._imgFiles
			group t by Path.GetFileNameWithoutExtension(t.FullName).ToUpper() into t
			where t.Count() > 1
			select t;
			if (duplicateNameGroups.Any())
			{
				foreach (IGrouping<string, FileInfo> current in duplicateNameGroups)
				{
					foreach (FileInfo file in current.ToList())
					{
						this.RecordErrorMessage(file, SR.GetResource("存在名称相同但是扩展名不同的图片文件;"));
					}
				}
			}
		}

		protected void ValidFileSize()
		{
			foreach (FileInfo file in this._imgFiles)
			{
				if (file.Length > this.ImageMaxSize)
				{
					this.RecordErrorMessage(file, SR.GetResource("文件大小超过1MB;"));
				}
			}
		}

		protected virtual void MatchJoins()
		{
			List<CLEventUserJoin> matchedJoins = this.GetMatchedJoins();
			using (List<FileInfo>.Enumerator enumerator = (from t in this._imgFiles
			where !this._errFiles.ContainsKey(t)
			select t).ToList().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					FileInfo file = enumerator.Current;
					// The comparison is case-sensitive, unlike the duplicate-name check, and uses
					// the field value formatted as a string.
					List<CLEventUserJoin> fileJoins = (from t in matchedJoins
					where Path.GetFileNameWithoutExtension(file.Name) == $"{t.GetEventJoinFieldValue(this._field, true)}"
					select t).ToList();
					if (!fileJoins.Any())
					{
						this.RecordErrorMessage(file, SR.GetResource("未匹配到参会人;"));
					}
					else if (fileJoins.Count > 1)
					{
						this.RecordErrorMessage(file, SR.GetResource("匹配到多个参会人;"));
					}
					else
					{
						CLEventUserJoin join = fileJoins[0];
						// When isReplaceOld is false, a join that already has a photo is reported
						// with its sign-in code instead of being matched.
						if (!this._isReplaceOld && !string.IsNullOrWhiteSpace(join.EventUserJoinImage))
						{
							string resource = SR.GetResource("系统已存在头像，不进行覆盖，签到码{0};");
							this.RecordErrorMessage(file, string.Format(resource, join.SignInCode));
						}
						else
						{
							this._matchedJoins.Add(file, join);
						}
					}
				}
			}
		}

		protected List<CLEventUserJoin> GetMatchedJoins()
		{
			List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
			IEnumerable<FileInfo> validFiles = from t in this._imgFiles
			where !this._errFiles.ContainsKey(t)
			select t;
			int fileCount = validFiles.Count();
			long eventId = ApplicationFramework.CurrentEvent.EventId;
			// Loads every event join when the event has fewer joins than
			// Builtin.ImportUploadBatchSize or fewer joins than files; otherwise it queries only
			// joins whose field equals a file name.
			if (EventJoinCountMonitor.DefaultMonitor.EventJoinCount < Builtin.ImportUploadBatchSize || EventJoinCountMonitor.DefaultMonitor.EventJoinCount < fileCount)
			{
				joins.AddRange(this._joinModel.GetEventAllJoins(eventId));
			}
			else
			{
				// Ceiling of fileCount / 50: for 120 files this is 2 + 1 = 3 pages, holding 50, 50
				// and 20 names.
				int pageCount = fileCount / 50 + ((fileCount % 50 <= 0) ? 0 : 1);
				FilterCondition filterCondition = FilterCondition.CreateFilterCondition("EventId", eventId, SignIn.Common.Enums.FilterCompareType.Equal, SignIn.Common.Enums.FilterLogicType.Or, false, null);
				for (int i = 0; i < pageCount; i++)
				{
					// Each page replaces the sub-conditions, so one query carries at most 50 names
					// under the same EventId condition.
					filterCondition.SubFilterConditions = new List<FilterCondition>();
					foreach (FileInfo file in validFiles.Skip(i * 50).Take(50))
					{
						FilterCondition item = FilterCondition.CreateFilterCondition(this._field.FieldName, Path.GetFileNameWithoutExtension(file.Name), SignIn.Common.Enums.FilterCompareType.Equal, SignIn.Common.Enums.FilterLogicType.Or, false, null);
						filterCondition.SubFilterConditions.Add(item);
					}
					IList<CLEventUserJoin> allByFilter = this._joinModel.GetAllByFilter(filterCondition);
					joins.AddRange(allByFilter);
				}
			}
			return joins;
		}

		protected void RecordErrorMessage(FileInfo file, string errorMessage)
		{
			// Messages for one file are concatenated, so a file that fails several checks keeps
			// every message in order.
			if (this._errFiles.ContainsKey(file))
			{
				this._errFiles[file] += errorMessage;
			}
			else
			{
				this._errFiles.Add(file, errorMessage);
			}
		}

		protected void EnsureMatchWorkCompleted()
		{
			if (!this._matched)
			{
				throw new InvalidOperationException();
			}
		}

		public Dictionary<FileInfo, CLEventUserJoin> GetMatchSuccessedFiles()
		{
			this.EnsureMatchWorkCompleted();
			// Returns a new dictionary, so callers cannot change this matcher's results, although
			// the FileInfo and join objects are shared.
			return this._matchedJoins.ToDictionary((KeyValuePair<FileInfo, CLEventUserJoin> t) => t.Key, (KeyValuePair<FileInfo, CLEventUserJoin> t) => t.Value);
		}

		public Dictionary<FileInfo, string> GetVerifyFailedFiles()
		{
			this.EnsureMatchWorkCompleted();
			return this._errFiles.ToDictionary((KeyValuePair<FileInfo, string> t) => t.Key, (KeyValuePair<FileInfo, string> t) => t.Value);
		}
	}
}
