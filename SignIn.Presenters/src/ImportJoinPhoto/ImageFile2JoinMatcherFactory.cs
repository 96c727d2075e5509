/*
 * Creates the matcher for a photo import and always returns the plain ImageFile2JoinMatcher, which
 * runs no face detection.
 */
using SignIn.Entity;
using System.Collections.Generic;
using System.IO;

namespace SignIn.Presenters.ImportJoinPhoto
{
	public static class ImageFile2JoinMatcherFactory
	{
		public static ImageFile2JoinMatcher GetMatcher(IEnumerable<FileInfo> imgFiles, CLEventUserJoinField field, bool isReplaceOld)
		{
			return new ImageFile2JoinMatcher(imgFiles, field, isReplaceOld);
		}
	}
}
