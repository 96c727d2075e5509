// Stand-in for the vendor's cloud API (the real server cannot be had): its data store.
// One JSON document of collections (users, events, spots, joins, scanlogs, files, errorlogs, upgrades). The shipped
// sample is copied once into the working folder; every change is kept in memory and written back to that copy.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignIn.CloudStandIn
{
    public class Store
    {
        readonly JObject _root;
        readonly string _workFile;
        public readonly object Sync = new object();
        public readonly string FilesDir;

        public Store(string sampleFile, string workDir)
        {
            Directory.CreateDirectory(workDir);
            FilesDir = Path.Combine(workDir, "files");
            Directory.CreateDirectory(FilesDir);
            _workFile = Path.Combine(workDir, "data.json");
            if (!File.Exists(_workFile)) File.Copy(sampleFile, _workFile);
            _root = JObject.Parse(File.ReadAllText(_workFile));
        }

        public JArray Col(string name)
        {
            return (JArray)(_root[name] ?? (_root[name] = new JArray()));
        }

        public JObject Obj(string name)
        {
            return (JObject)(_root[name] ?? (_root[name] = new JObject()));
        }

        public JObject Find(string col, string field, long id)
        {
            return Col(col).OfType<JObject>().FirstOrDefault(o => (long?)o[field] == id);
        }

        public long NextId(string col, string field)
        {
            return Col(col).OfType<JObject>().Select(o => (long?)o[field] ?? 0).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>Writes the whole document back to the working copy (callers hold Sync).</summary>
        public void Save()
        {
            File.WriteAllText(_workFile, _root.ToString(Formatting.Indented));
        }
    }
}
