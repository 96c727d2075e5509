// Part of the face-cloud stand-ins (stubs/TencentCloudSDK, linked into stubs/Microsoft.ProjectOxford.Face): no face
// cloud can be had here. The cloud's person groups are kept in a small JSON file beside the program
// (FaceCloud/<name>.json), so that the program that registers faces and the one that identifies them meet. A picture is
// one face; its feature is a 16x16 grey thumbnail, and two features compare by correlation (1 = the same picture).
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;

namespace FaceCloudStandIn
{
    internal class FaceStore
    {
        private const int Side = 16;
        private static readonly object Sync = new object();
        private readonly string _path;

        public FaceStore(string name)
        {
            _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceCloud", name + ".json");
        }

        public class Group
        {
            public string Name, UserData;
            public bool Trained;
            public Dictionary<string, Person> Persons = new Dictionary<string, Person>();
        }

        public class Person
        {
            public string Name, UserData;
            public Dictionary<string, float[]> Faces = new Dictionary<string, float[]>();
        }

        /// <summary>Runs work on the stored groups (by id) under a lock, and writes them back when asked.</summary>
        public T Use<T>(Func<Dictionary<string, Group>, T> work, bool save = true)
        {
            lock (Sync)
            {
                var groups = File.Exists(_path) ? JsonConvert.DeserializeObject<Dictionary<string, Group>>(File.ReadAllText(_path)) : new Dictionary<string, Group>();
                var result = work(groups);
                if (save)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    File.WriteAllText(_path, JsonConvert.SerializeObject(groups));
                }
                return result;
            }
        }

        /// <summary>The image bytes of a request: the base64 data, else what the url gives.</summary>
        public static byte[] Load(string url, string base64)
        {
            if (!string.IsNullOrEmpty(base64)) return Convert.FromBase64String(base64);
            using (var client = new WebClient()) return client.DownloadData(url);
        }

        /// <summary>The feature of the one face (the whole picture); throws ArgumentException when the bytes are no picture.</summary>
        public static float[] Feature(byte[] image, out Size size)
        {
            using (var ms = new MemoryStream(image))
            using (var bitmap = new Bitmap(ms))
            using (var thumb = new Bitmap(bitmap, Side, Side))
            {
                size = bitmap.Size;
                var f = new float[Side * Side];
                float mean = 0, norm = 0;
                for (int i = 0; i < f.Length; i++)
                {
                    var c = thumb.GetPixel(i % Side, i / Side);
                    f[i] = c.R * .30f + c.G * .59f + c.B * .11f;
                    mean += f[i] / f.Length;
                }
                for (int i = 0; i < f.Length; i++) { f[i] -= mean; norm += f[i] * f[i]; }
                norm = (float)Math.Sqrt(norm);
                for (int i = 0; i < f.Length; i++) f[i] = norm > 0 ? f[i] / norm : 0;
                return f;
            }
        }

        /// <summary>Correlation of two features, 0 (unlike) to 1 (the same picture).</summary>
        public static float Similarity(float[] a, float[] b)
        {
            float dot = 0;
            for (int i = 0; i < a.Length && i < b.Length; i++) dot += a[i] * b[i];
            return Math.Max(0, Math.Min(1, dot));
        }
    }
}
