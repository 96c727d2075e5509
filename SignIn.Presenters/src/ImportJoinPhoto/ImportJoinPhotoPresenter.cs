/*
 * Builds the batch photo import result for the view: it lists the top-level files of the chosen
 * folder, marks files without a .jpg, .jpeg or .png extension as failed, and runs the matcher on
 * the rest, copying its verify failures and matched joins into the view's current entity. Progress
 * goes to 10, 30 and 90, and then to 100 whether the run succeeds or throws.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.ImportJoinPhoto
{
	public class ImportJoinPhotoPresenter : BatchAddJoinPhotoPresenter
	{
		private readonly string[] _supportImageTypes = new string[3]
		{
			FileType.JpgFileExtensionUpper,
			FileType.JpegFileExtensionUpper,
			FileType.PngFileExtensionUpper
		};

		public ImportJoinPhotoPresenter(IBatchAddJoinPhotoView view)
			: base(view)
		{
		}

		protected override void InnerMatchJoinPhoto()
		{
			BatchMatchJoinPhotoLog currentEntity = ((IBatchAddJoinPhotoView)base.CurrentView).CurrentEntity;
			// Results from an earlier run are cleared first, even when the folder or the name
			// field is missing and nothing else happens.
			currentEntity.AllFiles.Clear();
			currentEntity.VerifyFailedFiles.Clear();
			currentEntity.MatchSuccessedFiles.Clear();
			currentEntity.FaceDetectFailedFiles.Clear();
			if (Directory.Exists(currentEntity.SourcePath) && currentEntity.NameField != null)
			{
				try
				{
					base.ShowProgress(10, SR.GetResource("正在读取文件信息..."), true);
					IEnumerable<FileInfo> imageInfos = this.GetImageInfos(currentEntity.SourcePath);
					currentEntity.AllFiles.AddRange(imageInfos);
					// Extensions are compared uppercased, so .JPG and .jpg are both supported.
					foreach (FileInfo item in (from t in imageInfos
					where !this._supportImageTypes.Contains(t.Extension.ToUpper())
					select t).ToList())
					{
						currentEntity.VerifyFailedFiles.Add(item, SR.GetResource("不支持的文件格式(仅支持.jpg、.jpeg和.png格式文件)"));
					}
					// This query is lazy but reads the same fixed file array, so it always holds
					// exactly the files not marked unsupported above.
					IEnumerable<FileInfo> supportedFiles = from t in imageInfos
					where this._supportImageTypes.Contains(t.Extension.ToUpper())
					select t;
					if (supportedFiles.Any())
					{
						base.ShowProgress(30, SR.GetResource("正在验证并匹配头像..."), true);
						ImageFile2JoinMatcher matcher = ImageFile2JoinMatcherFactory.GetMatcher(supportedFiles, currentEntity.NameField, currentEntity.IsReplaceOldPhoto);
						matcher.VerifyAndMatchJoins();
						base.ShowProgress(90, SR.GetResource("正在处理匹配结果...."), true);
						foreach (KeyValuePair<FileInfo, string> verifyFailedFile in matcher.GetVerifyFailedFiles())
						{
							currentEntity.VerifyFailedFiles.Add(verifyFailedFile.Key, verifyFailedFile.Value);
						}
						foreach (KeyValuePair<FileInfo, CLEventUserJoin> matchSuccessedFile in matcher.GetMatchSuccessedFiles())
						{
							currentEntity.MatchSuccessedFiles.Add(matchSuccessedFile.Key, matchSuccessedFile.Value);
						}
					}
					else
					{
						// A folder that has files but none in a supported format still fails the
						// run, after those files were listed as unsupported.
						throw new SignInBaseException(SR.GetResource("当前文件夹中不存在任何图片文件(仅支持.jpg、.jpeg和.png格式文件)"), null);
					}
				}
				finally
				{
					// Runs on the exception path too, so the progress display always finishes.
					base.ShowProgress(100, "", true);
				}
			}
		}

		private IEnumerable<FileInfo> GetImageInfos(string dirPath)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
			return directoryInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly);
		}
	}
}
