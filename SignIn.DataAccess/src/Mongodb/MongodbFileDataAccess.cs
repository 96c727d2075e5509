/*
 * Moves files between the local disk and MongoDB GridFS, using the database handle of a
 * MongoRepository built in the constructor. Download creates the target folder before fetching,
 * Upload stores the local file under a given or derived name, and Exist checks GridFS by stored
 * name.
 */
using System.IO;
using SignIn.MongoDb.Repository;
using SignIn.Entity;
using SignIn.Framework.Interface;

namespace SignIn.DataAccess.Mongodb
{
    public class MongodbFileDataAccess:IDbFileRepository
    {
        /// <summary>
        /// Within this class only its MongoDatabase is used; the DbImageInfo type plays no part in
        /// the file calls.
        /// </summary>
        private readonly MongoRepository<DbImageInfo> _repository;
        public MongodbFileDataAccess()
        {
            _repository=new MongoRepository<DbImageInfo>();
        }

        /// <summary>
        /// 下载指定路径文件
        /// </summary>
        public void Download(string localPath, string fileName)
        {
            string folder = Path.GetDirectoryName(localPath);
            // A bare name such as "a.png" has an empty directory part, so nothing is downloaded at
            // all.
            if (!string.IsNullOrWhiteSpace(folder))
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                _repository.MongoDatabase.GridFS.Download(localPath, fileName);
            }
        }

        /// <summary>
        /// 上传指定本地文件
        /// </summary>
        public void Upload(string filePath, string fileName = "")
        {
            // A blank path or a file not found on disk is skipped without an error.
            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
            {
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    // A blank name falls back to the local name, so "C:\tmp\a.png" is stored as
                    // "a.png".
                    fileName = new FileInfo(filePath).Name;
                }
                _repository.MongoDatabase.GridFS.Upload(filePath, fileName);
            }
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        public bool Exist(string fileName)
        {
            return _repository.MongoDatabase.GridFS.Exists(fileName);
        }

    }
}
