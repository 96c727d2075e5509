/*
 * Adds a face check to the base matcher: after base validation and matching, each matched image is
 * loaded and passed to FaceCV, and an image with zero faces or more than one face gets a message
 * in a separate dictionary. Those files stay in the matched set, and the face messages are read
 * only through GetFaceDetectFailedFiles.
 */
using SignIn.Entity;
using SignIn.OpenCV;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.ImportJoinPhoto
{
	public class FaceImageFile2JoinMatcher : ImageFile2JoinMatcher
	{
		private readonly Dictionary<FileInfo, string> _faceDetectFailFiles = new Dictionary<FileInfo, string>();

		public FaceImageFile2JoinMatcher(IEnumerable<FileInfo> imgFiles, CLEventUserJoinField field, bool isReplaceOld) : base(imgFiles, field, isReplaceOld)
		{
		}

		public override void VerifyAndMatchJoins()
		{
			base.VerifyAndMatchJoins();
			this.DetectImageFace();
		}

		private void DetectImageFace()
		{
			if (!this._matchedJoins.Any())
			{
				return;
			}
			using (FaceCV faceCV = new FaceCV())
			{
				foreach (KeyValuePair<FileInfo, CLEventUserJoin> matchedJoin in this._matchedJoins)
				{
					using (Image image = Image.FromFile(matchedJoin.Key.FullName))
					{
						List<Rectangle> faces = faceCV.Detect(image);
						// Exactly one detected face records nothing; zero faces and several faces
						// each record their own message.
						if (faces.Count == 0)
						{
							this.RecordFaceDetectFailMessage(matchedJoin.Key, SR.GetResource("图片不存在人脸;"));
						}
						else if (faces.Count > 1)
						{
							this.RecordFaceDetectFailMessage(matchedJoin.Key, SR.GetResource("图片中存在多个人脸;"));
						}
					}
				}
			}
		}

		private void RecordFaceDetectFailMessage(FileInfo file, string msg)
		{
			if (this._faceDetectFailFiles.ContainsKey(file))
			{
				this._faceDetectFailFiles[file] += msg;
			}
			else
			{
				this._faceDetectFailFiles.Add(file, msg);
			}
		}

		public Dictionary<FileInfo, string> GetFaceDetectFailedFiles()
		{
			this.EnsureMatchWorkCompleted();
			// Like the base getters, this throws InvalidOperationException until matching has
			// finished and returns a copy of the dictionary.
			return this._faceDetectFailFiles.ToDictionary((KeyValuePair<FileInfo, string> t) => t.Key, (KeyValuePair<FileInfo, string> t) => t.Value);
		}
	}
}
