// Files in the GridFS layout (fs.files + fs.chunks), written on MongoDB.Driver 2.x: the driver's own GridFS
// package is not served at this version.
using System;
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;

namespace SignIn.MongoDb.Repository
{
    /// <summary>
    /// Uploads, downloads and finds files by name; each upload adds a new version and a download
    /// reads the newest one.
    /// </summary>
    public class MongoGridFS
    {
        private const int ChunkSize = 255 * 1024;
        private readonly IMongoCollection<BsonDocument> _files;
        private readonly IMongoCollection<BsonDocument> _chunks;

        public MongoGridFS(IMongoDatabase database)
        {
            _files = database.GetCollection<BsonDocument>("fs.files");
            _chunks = database.GetCollection<BsonDocument>("fs.chunks");
        }

        public void Upload(string localFileName, string remoteFileName)
        {
            var data = File.ReadAllBytes(localFileName);
            var id = ObjectId.GenerateNewId();
            for (int n = 0, offset = 0; offset < data.Length; n++, offset += ChunkSize)
            {
                var chunk = new byte[Math.Min(ChunkSize, data.Length - offset)];
                Array.Copy(data, offset, chunk, 0, chunk.Length);
                _chunks.InsertOne(new BsonDocument { { "files_id", id }, { "n", n }, { "data", new BsonBinaryData(chunk) } });
            }
            // The file document goes in last, so a file is never found before all its chunks are stored.
            _files.InsertOne(new BsonDocument
            {
                { "_id", id }, { "length", (long)data.Length }, { "chunkSize", ChunkSize },
                { "uploadDate", DateTime.UtcNow }, { "filename", remoteFileName }
            });
        }

        public void Download(string localFileName, string remoteFileName)
        {
            var file = _files.Find(Builders<BsonDocument>.Filter.Eq("filename", remoteFileName))
                .Sort(Builders<BsonDocument>.Sort.Descending("uploadDate")).FirstOrDefault();
            if (file == null)
            {
                throw new FileNotFoundException("GridFS file not found", remoteFileName);
            }
            var chunks = _chunks.Find(Builders<BsonDocument>.Filter.Eq("files_id", file["_id"]))
                .Sort(Builders<BsonDocument>.Sort.Ascending("n")).ToList();
            using (var stream = File.Create(localFileName))
            {
                foreach (var chunk in chunks)
                {
                    var bytes = chunk["data"].AsBsonBinaryData.Bytes;
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        public bool Exists(string remoteFileName)
        {
            return _files.Find(Builders<BsonDocument>.Filter.Eq("filename", remoteFileName)).Any();
        }
    }
}
